/*
 * Controls a live stream in one video cell through a device client. Stopping clears the cell and
 * asks the device to delete the stream, taking success from the relay code. Capture and PausePlay
 * do nothing, and only the effect control is created.
 */
using System;
using DALMELIO.Model.ISDK;

namespace DALMELIO.Model.MDNSDK
{
    public class MRealTimeControl : MIRealTimeControl
    {

        private readonly VideoCell _videoCell;
        private readonly MDClient _tvWallControl;
        public DateTime? OpenStreamTime { get; set; }

        public MRealTimeControl(VideoCell videoCell, MDClient tvWallControl)
        {
            _videoCell = videoCell;
            _tvWallControl = tvWallControl;

            InitControls();
        }

        private void InitControls()
        {
            VideoEffectCtrl = new MVideoEffectControl(_videoCell, _tvWallControl);
        }
        public MIVideoEffectControl VideoEffectCtrl { get; set; }

        public MIVideoVolumeControl VideoVolumeCtrl { get; set; }

        public MIStreamInfoControl StreamInfoCtrl { get; set; }

        public MIOSD OSD { get; set; }

        public MIDGZoom DGZoom { get; set; }

        public MIServerOSDControl ServerOSD { get; set; }

        public bool Capture(string filename)
        {
            return false;
        }

        /// <summary>
        /// 停止回放
        /// </summary>
        /// <returns></returns>
        public bool StopPlay()
        {
            if (_tvWallControl == null)
                return false;
            // The cell is marked stopped before the request, so it stays stopped even when the
            // delete fails or throws.
            _videoCell.OperType = VideoCell.VideoOperType.Stop;
            _videoCell.AvObjectList = null;
            bool connectState = true;
            try
            {
                // The decoder index and cell index are sent as strings to identify which stream to
                // delete.
                DeleteStreamCommand delCmd = new DeleteStreamCommand(_videoCell.DecodreIndex.ToString(), _videoCell.CellIndex.ToString());
                DeleteStreamRelay delCmdOutCome = _tvWallControl.Execute<DeleteStreamRelay>(delCmd);
                if (delCmdOutCome == null)
                {
                    connectState = false;
                }
                else
                {
                    // A code of "0" or a missing code counts as success: code "0" gives true, code
                    // "1" gives false, and a null relay gives false.
                    connectState = delCmdOutCome.code == "0" || delCmdOutCome.code == null;
                }
                return connectState;
            }
            catch { return false; }
        }

        public void PausePlay(bool p)
        {
        }

        public event EventHandler RobbedEvent;
        protected void OnRobbedEvent(object msg)
        {
            // The message is the sender, and the event args are null.
            RobbedEvent?.Invoke(msg, null);
        }

        public event EventHandler StreamStopEvent;

        protected void OnStreamStopEvent(object msg)
        {
            StreamStopEvent?.Invoke(msg, null);
        }
    }
}
