namespace DALMELIO.Model.PVGSDK.MutipleDecodeSDK
{
    /// <summary>
    /// What the decoder needs to log in to a recording's server and find the recording.
    /// </summary>
    public class MMDLoginInfo
    {
        public string PVGIPAddress { get; set; }

        public int PVGPort { get; set; }

        public string PVGUid { get; set; }

        public string PVGPassWord { get; set; }

        public string AvName { get; set; }

        public string Description { get; set; }

        public int VodType { get; set; }

        public int StreamType { get; set; }
    }
}
