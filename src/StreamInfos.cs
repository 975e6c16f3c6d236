/*
 * Mutable holder that pairs one screen and window with its stream entry from ListStream, its
 * status entry from ListStreamStatus, and an ISDK.StreamType. Each property reads and writes its
 * backing field directly, with no checks.
 */
namespace DALMELIO.Model.MDNSDK
{
    public class StreamInfos
    {
        private int _screen;
        private int _window;
        private ListStreamRInfo _sInfos;
        private ListStreamStatusRInfo _sStatus;
        private ISDK.StreamType _stream;

        public int Screen
        {
            get { return _screen; }
            set { _screen = value; }
        }

        public int Window
        {
            get { return _window; }
            set { _window = value; }
        }

        public ListStreamRInfo SInfos
        {
            get { return _sInfos; }
            set { _sInfos = value; }
        }

        public ListStreamStatusRInfo SStatus
        {
            get { return _sStatus; }
            set { _sStatus = value; }
        }

        public ISDK.StreamType Stream
        {
            get { return _stream; }
            set { _stream = value; }
        }
    }
}
