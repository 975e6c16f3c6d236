/*
 * Controls recorded-video playback for one video cell through a device client. The constructor
 * wires an effect control and a time-play control to the same cell and client, and SetPlaybacked
 * starts playback through the time-play control. StopPlay marks the cell stopped and sends a stop
 * record command. Capture and PausePlay do nothing, and the other control properties stay null
 * unless a caller sets them.
 */
using System;
using DALMELIO.Model.ISDK;

namespace DALMELIO.Model.MDNSDK
{
    /// <summary>
    /// 控制类
    /// </summary>
    public class MPlaybackControl : MIPlaybackControl, MIRealTimeControl
    {
        private readonly VideoCell _videoCell;
        private readonly MDClient _tvWallControl;
        private readonly VideoScreenInfo _screenInfo;

        public DateTime? OpenStreamTime { get; set; }

        public MPlaybackControl(VideoCell videoCell, VideoScreenInfo screenInfo, MDClient tvWallControl)
        {
            _videoCell = videoCell;
            _screenInfo = screenInfo;
            _tvWallControl = tvWallControl;

            // Both child controls receive this cell and client, so settings made through them act
            // on the same cell.
            InitControls();
        }

        private void InitControls()
        {
            VideoEffectCtrl = new MVideoEffectControl(_videoCell, _tvWallControl);
            TimePlayCtrl = new MTimePlayControl(_videoCell, _screenInfo, _tvWallControl);
        }

        public MIEntity RelationEncoder { get; set; }
        public PlaybackTypes PlaybackType { get; set; }
        public MManageServerRecordInfo ServerRecordInfo { get; set; }

        public MITimePlayControl TimePlayCtrl { get; set; }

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
            // The cell is marked stopped and its AV list is cleared before the command is sent, so
            // both stay that way even if the command fails.
            _videoCell.OperType = VideoCell.VideoOperType.Stop;
            _videoCell.AvObjectList = null;
            try
            {
                SetRecordCommand recordCmd = new SetRecordCommand(_videoCell.DecodreIndex.ToString(), _videoCell.CellIndex.ToString(), "stop", null);
                _tvWallControl.Execute<SetRecordRelay>(recordCmd);

                // True means only that the command ran without an exception; the relay's code is
                // not checked.
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// 设置回放
        /// </summary>
        /// <param name="playbackType"></param>
        internal void SetPlaybacked(PlaybackTypes playbackType)
        {
            // Setting IsPlay to true on the time-play control sends a "play" record command
            // straight away.
            PlaybackType = playbackType;
            ((MTimePlayControl)TimePlayCtrl).PlaybackType = playbackType;
            TimePlayCtrl.IsPlay = true;
        }

        public event EventHandler RobbedEvent;
        protected void OnRobbedEvent(object msg)
        {
            // The message is passed as the sender, and the event args are null.
            RobbedEvent?.Invoke(msg, null);
        }

        public event EventHandler StreamStopEvent;

        protected void OnStreamStopEvent(object msg)
        {
            StreamStopEvent?.Invoke(msg, null);
        }

        public void PausePlay(bool p)
        {
        }
    }
}
