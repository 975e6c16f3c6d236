/*
 * Response shapes for stream groups. GetStreamGroup returns an array of entries, each giving a
 * stream's address, port, credentials, channel and substream. ListStreamGroup returns a plain
 * string array.
 */
using System;
namespace DALMELIO.Model.MDNSDK
{
    public class GetStreamGroupRelay : RelayBase
    {
        public GetStreamGroupRInfo GetStreamGroup { get; set; }
    }

    public class GetStreamGroupRInfo : RInfoBase
    {
        public GroupInfo[] group { get; set; }
    }

    public class ListStreamGroupRelay : RelayBase
    {
        public String[] ListStreamGroup { get; set; }
    }

    public class GroupInfo
    {
        public int stream { get; set; }

        public string ip { get; set; }

        public int port { get; set; }

        public string username { get; set; }

        public string password { get; set; }

        public string channel { get; set; }

        public string substream { get; set; }
    }
}
