/*
 * Holds the colour settings of one video cell. Brightness, contrast, saturation and hue start at
 * 127 with a maximum of 255. Setting any of them copies all four onto the cell and marks the
 * cell's operation as a client colour change, and no device command is sent from here.
 */
using DALMELIO.Model.ISDK;

namespace DALMELIO.Model.MDNSDK
{
    public class MVideoEffectControl : MIVideoEffectControl
    {
        private readonly VideoCell _videoCell;
        private readonly MDClient _tvWallControl;

        protected int _bright;
        protected int _constrast;
        protected int _saturation;
        protected int _hue;
        protected int _effectDefault;
        protected int _effectMax;
        protected bool _isFrontEnd;

        public MVideoEffectControl(VideoCell videoCell, MDClient tvWallControl)
        {
            _videoCell = videoCell;
            _tvWallControl = tvWallControl;
            // EffectDefault and EffectMax are only stored and reported; the setters below do not
            // apply them to incoming values.
            _effectDefault = 127;
            _effectMax = 255;
            _bright = 127;
            _constrast = 127;
            _saturation = 127;
            _hue = 127;
            _isFrontEnd = false;
        }

        public int Bright
        {
            get { return _bright; }
            set
            {
                // If only brightness has changed, setting Bright to 200 writes 200 for brightness
                // and 127 for each of the other three.
                _bright = value;
                SetVideoEffect();
            }
        }

        public int Constrast
        {
            get { return _constrast; }
            set
            {
                _constrast = value;
                SetVideoEffect();
            }
        }

        public int Saturation
        {
            get { return _saturation; }
            set
            {
                _saturation = value;
                SetVideoEffect();
            }
        }

        public int Hue
        {
            get { return _hue; }
            set
            {
                _hue = value;
                SetVideoEffect();
            }
        }

        public int EffectDefault
        {
            get { return _effectDefault; }
            set { _effectDefault = value; }
        }

        public int EffectMax
        {
            get { return _effectMax; }
            set { _effectMax = value; }
        }

        public bool IsFrontEnd
        {
            get { return _isFrontEnd; }
            set
            {
                _isFrontEnd = value;
                GetVideoEffect();
            }
        }
        protected void GetVideoEffect()
        {
            
        }

        protected void SetVideoEffect()
        {
            // All four values are written together, so changing one still leaves the cell with the
            // current value of every setting.
            _videoCell.OperType = VideoCell.VideoOperType.SetClientColor;
            _videoCell.brightness = _bright;
            _videoCell.contrast = _constrast;
            _videoCell.saturation = _saturation;
            _videoCell.hue = _hue;
        }
    }
}
