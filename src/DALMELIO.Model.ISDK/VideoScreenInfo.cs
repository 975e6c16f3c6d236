namespace DALMELIO.Model.ISDK
{
    /// <summary>
    /// What a wall window shows, as last read from the device.
    /// </summary>
    public class VideoScreenInfo
    {
        public bool IsError { get; set; }

        public string ErrorMsg { get; set; }

        public StreamType StreamT { get; set; }

        public string ChannelName { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// Playback position in milliseconds from the stream's begin time.
        /// </summary>
        public long Postime { get; set; }

        /// <summary>
        /// Resets every value, for a window that has no stream.
        /// </summary>
        public void CleanData()
        {
            IsError = false;
            ErrorMsg = null;
            StreamT = default(StreamType);
            ChannelName = null;
            Title = null;
            Postime = 0;
        }
    }
}
