/*
 * Stream list response with a per-screen filter. Each entry describes what one window of a screen
 * plays: source address and credentials, time range, group and interval.
 */
using System.Collections.Generic;
using System.Linq;

namespace DALMELIO.Model.MDNSDK
{
    public class ListStreamRelay : RelayBase
    {
        public ListStreamRInfo[] ListStream { get; set; }

        /// <summary>
        /// Copies the array into a list and keeps the entries whose screen equals channelID, in
        /// their original order. No match gives an empty list. ListStream must be set, since ToList
        /// throws on null.
        /// </summary>
        public List<ListStreamRInfo> GetChannelStream(int channelID)
        {
            List<ListStreamRInfo> iStreamList = this.ListStream.ToList<ListStreamRInfo>();
            return iStreamList.FindAll(x => x.screen == channelID);
        }

    }

    public class ListStreamRInfo : RInfoBase
    {
        /// <summary>
        /// 频道
        /// </summary>
        public int screen { get; set; }

        public int window { get; set; }

        public string stream { get; set; }

        public string url { get; set; }

        public int timeout { get; set; }

        public string ip { get; set; }

        public int port { get; set; }

        public string username { get; set; }

        public string password { get; set; }

        public string channel { get; set; }

        public string substream { get; set; }

        public string title { get; set; }

        public string begintime { get; set; }

        public string endtime { get; set; }

        public string group { get; set; }

        public int interval { get; set; }
    }
}
