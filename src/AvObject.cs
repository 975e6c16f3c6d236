/*
 * Holds one stream source as mutable properties: the server's address, port and login, the av
 * name, a numeric stream type, a title, a description and a vod type. The full constructor fills
 * all of these except vodType, while the empty one leaves strings null and numbers zero.
 */
namespace DALMELIO.Model.MDNSDK
{
    public class AvObject
    {
        public AvObject( )
        {
        }

        /// <summary>
        /// Sets every backing field except vodType, which stays 0 until it is assigned.
        /// </summary>
        public AvObject( string pvgIpAddress, int pvgPort, string pvgUid, string pvgPassWord, string avName, int streamType, string description, string title )
        {
            _pvgIpAddress = pvgIpAddress;
            _pvgPort = pvgPort;
            _pvgUid = pvgUid;
            _pvgPassWord = pvgPassWord;
            _avName = avName;
            _streamType = streamType;
            _description = description;
            _title = title;
        }

        public string AvName
        {
            get { return _avName; }
            set { _avName = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string PvgIpAddress
        {
            get { return _pvgIpAddress; }
            set { _pvgIpAddress = value; }
        }

        public string PvgPassWord
        {
            get { return _pvgPassWord; }
            set { _pvgPassWord = value; }
        }

        public int PvgPort
        {
            get { return _pvgPort; }
            set { _pvgPort = value; }
        }

        public string PvgUid
        {
            get { return _pvgUid; }
            set { _pvgUid = value; }
        }

        /// <summary>
        /// Kept as a plain int, not as the StreamType enum that AddStreamCommand switches on.
        /// </summary>
        public int StreamType
        {
            get { return _streamType; }
            set { _streamType = value; }
        }

        /// <summary>
        /// Unlike the other properties, this one is auto-implemented and has no constructor
        /// parameter.
        /// </summary>
        public int vodType { get; set; }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        private string _avName;
        private string _description;
        private string _pvgIpAddress;
        private string _pvgPassWord;
        private int _pvgPort;
        private string _pvgUid;
        private int _streamType;
        private string _title;
    }
}
