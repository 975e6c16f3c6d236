/*
 * Drives playback of one video cell by sending record commands through the device client. Play,
 * pause, seek, speed and stop each become a SetRecordCommand carrying the decoder and cell index,
 * an operation name and an optional parameter, and the action succeeds when the reply code is "0"
 * or absent. Two properties have side effects: setting IsPlay sends play or pause, and
 * CurrentPlayTime seeks when set and queries the device on every read.
 */
using System;
using DALMELIO.Model.ISDK;

namespace DALMELIO.Model.MDNSDK
{
    public class MTimePlayControl : MITimePlayControl, MIRecordBaseInfo
    {
        private readonly VideoCell _videoCell;
        private readonly VideoScreenInfo _screenInfo;
        private readonly MDClient _tvWallControl;


        protected bool _isPlay;
        protected DateTime _currentPlayTime;

        public MTimePlayControl(VideoCell videoCell, VideoScreenInfo screenInfo, MDClient tvWallControl)
        {
            _videoCell = videoCell;
            _screenInfo = screenInfo;
            _tvWallControl = tvWallControl;

            // Normal speed, which is sent to the device as 128.
            PlaySpeed = 1.0;
        }
        public PlaybackTypes PlaybackType { get; set; }

        #region 回放BaseInfo

        /// <summary>
        /// 开始播放时间
        /// </summary>
        public DateTime BeginDateTime { get; set; }

        /// <summary>
        /// 结束播放时间
        /// </summary>
        public DateTime EndDateTime { get; set; }

        /// <summary>
        /// 时间索引ID
        /// </summary>
        public int LevelID { get; set; }

        #endregion

        /// <summary>
        /// 开始播放时间
        /// </summary>
        public DateTime BeginPlayTime { get; set; }

        /// <summary>
        /// 结束播放时间
        /// </summary>
        public DateTime EndPlayTime { get; set; }

        /// <summary>
        /// 当前播放速度
        /// </summary>
        public double PlaySpeed { get; set; }

        public bool IsEnd { get; set; }

        /// <summary>
        /// 是否播放到最后启动了重放
        /// </summary>
        public bool IsReverse { get; private set; }

        /// <summary>
        /// 逆向播放模式
        /// </summary>
        public bool ReversePlayMode { get; set; }

        /// <summary>
        /// 是否播放
        /// </summary>
        public bool IsPlay
        {
            get { return _isPlay; }
            set
            {
                _isPlay = value;
                // Every assignment sends a command, even when the value is unchanged.
                IsPlayChanged();
            }
        }
        /// <summary>
        /// 当前播放时间
        /// </summary>
        public DateTime CurrentPlayTime
        {
            get { GetPlayTime(); return _currentPlayTime; }
            set { _currentPlayTime = value; SetPlayTime(); }
        }

        public bool IsInFinish { get; set; }

        /// <summary>
        /// fast
        /// </summary>
        /// <returns></returns>
        public bool PlayFast()
        {
            IsEnd = false;
            // Sets the field rather than IsPlay, so no separate play command goes out with the
            // speed change.
            _isPlay = true;
            // Doubles the speed with no upper limit: 1 becomes 2, sent as 256, then 4, sent as
            // 512.
            PlaySpeed = PlaySpeed + PlaySpeed;
            int speed = (int)(PlaySpeed * 128);
            return PlaybackControl("speed", speed.ToString());
        }
        /// <summary>
        /// normal
        /// </summary>
        /// <returns></returns>
        public bool PlayNormal()
        {
            IsEnd = false;
            _isPlay = true;
            PlaySpeed = 1;
            int speed = (int)(PlaySpeed * 128);
            return PlaybackControl("speed", speed.ToString());
        }
        /// <summary>
        /// slow
        /// </summary>
        /// <returns></returns>
        public bool PlaySlow()
        {
            IsEnd = false;
            _isPlay = true;
            // Each call halves the speed. For example, 1 becomes 0.5, then 0.25, sent as 64 and
            // then 32. It stops at 1/128, sent as 1, since 0 would step one frame.
            PlaySpeed = Math.Max(PlaySpeed / 2, 1.0 / 128);
            int speed = (int)(PlaySpeed * 128);
            return PlaybackControl("speed", speed.ToString());
        }

        /// <summary>
        /// frame +1
        /// </summary>
        /// <returns></returns>
        public bool PlayFrame()
        {
            IsEnd = false;
            // Steps one frame with speed 0 and leaves PlaySpeed and IsPlay unchanged, so a later
            // PlayFast or PlaySlow starts from the previous factor.
            return PlaybackControl("speed", "0");
        }

        /// <summary>
        /// 逆向播放
        /// </summary>
        /// <param name="isRevert"></param>
        /// <returns></returns>
        public bool PlayBackward(bool isRevert)
        {
            IsEnd = false;
            _isPlay = true;

            // Sends nothing to the device; it only resets the flags and reports true.
            return true;
        }

        /// <summary>
        /// 播放
        /// </summary>
        protected void PlayVideo()
        {
            IsEnd = false;
            PlaybackControl("play", null);
        }

        /// <summary>
        /// 暂停
        /// </summary>
        protected void PauseVideo()
        {
            PlaybackControl("pause", null);
        }

        /// <summary>
        /// 设置当前时间
        /// </summary>
        protected void SetPlayTime()
        {
            // Stores the offset from BeginPlayTime in milliseconds: a begin time of 10:00:00 and a
            // current time of 10:01:30 give 90000.
            _videoCell.Play_SetTime = (int)(_currentPlayTime - BeginPlayTime).TotalMilliseconds;
            // The seek time is sent as DateTime.ToString() text, which follows the current
            // culture's format.
            PlaybackControl("seek", _currentPlayTime.ToString());
        }

        /// <summary>
        /// 获取当前时间
        /// </summary>
        protected void GetPlayTime()
        {
            // Starts from the offset the screen info reports, so this value stands when the device
            // gives no usable answer.
            _currentPlayTime = BeginPlayTime.AddMilliseconds(_screenInfo.Postime);
            GetRecordCommand grecordCmd = new GetRecordCommand(_videoCell.DecodreIndex.ToString(), _videoCell.CellIndex.ToString());
            GetRecordRelay grecordCmdOutCome = _tvWallControl.Execute<GetRecordRelay>(grecordCmd);
            if (grecordCmdOutCome == null)
                return;
            DateTime dt;
            // The device time is used only when the reply code is "0" or missing and attime parses
            // to a date other than DateTime.MinValue; otherwise the computed time is kept.
            _currentPlayTime = grecordCmdOutCome.GetRecord.code == "0" || grecordCmdOutCome.GetRecord.code == null ? DateTime.TryParse(grecordCmdOutCome.GetRecord.attime, out dt) && dt != DateTime.MinValue ? dt : _currentPlayTime : _currentPlayTime;

        }

        public bool Stop(bool delay)
        {
            // The delay argument is ignored, and the result is true whatever the device replies.
            PlaybackControl("stop", null);
            return true;
        }

        /// <summary>
        /// 是否播放值更新
        /// </summary>
        private void IsPlayChanged()
        {
            if (_isPlay) PlayVideo();
            else PauseVideo();
        }

        private bool PlaybackControl(string opType, string param)
        {
            if (_tvWallControl == null)
                return false;
            bool connectState = false;
            SetRecordCommand recordCmd = new SetRecordCommand(_videoCell.DecodreIndex.ToString(), _videoCell.CellIndex.ToString(), opType, param);
            SetRecordRelay recordCmdOutCome = _tvWallControl.Execute<SetRecordRelay>(recordCmd);
            if (recordCmdOutCome == null)
            {
                connectState = false;
            }
            else
            {
                connectState = recordCmdOutCome.code == "0" || recordCmdOutCome.code == null;
            }

            return connectState;
        }
    }
}
