/*
 * Per-cell playback settings: the decoder and cell indexes, the cell's AvObject list, picture
 * adjustment values, the operation to perform, and start, end and loop time values. Every property
 * simply exposes its backing field.
 */
using System.Collections.Generic;
namespace DALMELIO.Model.MDNSDK
{
    public class VideoCell
    {
        /// <summary>
        /// Operations a cell can be asked to perform; a new cell starts with Play.
        /// </summary>
        public enum VideoOperType
        {
            Play,
            Stop,
            Playback,
            StopPlayback,
            PLAY_Pause,
            PLAY_Step,
            PLAY_Slow,
            PLAY_Normal,
            PLAY_Fast,
            PLAY_Play,
            PLAY_SetTime,
            PLAY_GetTime,
            SetClientColor
        }

        /// <summary>
        /// This field is public and is also exposed through DecodreIndex, so writes through either
        /// path change the same value.
        /// </summary>
        public int _decodreIndex;
        private List<AvObject> _avObjectList;
        private int _brightness;
        private int _cellIndex;
        private int _contrast;
        private string _endTime;
        private int _hue;
        private int _loopTime;
        private VideoOperType _operType;
        private int _play_SetTime;
        private int _play_SetTime1;
        private int _saturation;
        private string _startTime;

        /// <summary>
        /// Brightness, contrast, hue and saturation all start at 127. The indexes and time fields
        /// keep their type defaults, and AvObjectList stays null until it is assigned.
        /// </summary>
        public VideoCell()
        {
            _brightness = 127;
            _contrast = 127;
            _hue = 127;
            _operType = VideoOperType.Play;
            _saturation = 127;
        }

        /// <summary>
        /// The list is passed by reference, so a caller that gets or sets it shares the same list
        /// object with the cell.
        /// </summary>
        public List<AvObject> AvObjectList
        {
            get { return _avObjectList; }
            set { _avObjectList = value; }
        }

        public int brightness
        {
            get { return _brightness; }
            set { _brightness = value; }
        }

        public int CellIndex
        {
            get { return _cellIndex; }
            set { _cellIndex = value; }
        }

        public int contrast
        {
            get { return _contrast; }
            set { _contrast = value; }
        }

        public int DecodreIndex
        {
            get { return _decodreIndex; }
            set { _decodreIndex = value; }
        }

        public string EndTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        public int hue
        {
            get { return _hue; }
            set { _hue = value; }
        }

        public int LoopTime
        {
            get { return _loopTime; }
            set { _loopTime = value; }
        }

        public VideoOperType OperType
        {
            get { return _operType; }
            set { _operType = value; }
        }

        public int Play_SetTime
        {
            get { return _play_SetTime; }
            set { _play_SetTime = value; }
        }

        public int Play_SetTime1
        {
            get { return _play_SetTime1; }
            set { _play_SetTime1 = value; }
        }

        public int saturation
        {
            get { return _saturation; }
            set { _saturation = value; }
        }

        public string StartTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }
    }
}
