/*
 * Stream status list with one entry per screen and window, plus a filter that returns the entries
 * for one screen.
 */
using System.Collections.Generic;
using System.Linq;

namespace DALMELIO.Model.MDNSDK
{
    public class ListStreamStatusRelay : RelayBase
    {
        public ListStreamStatusRInfo[] ListStreamStatus { get; set; }

        /// <summary>
        /// Filters the same way as GetChannelStream: it matches on screen, keeps the original
        /// order, and returns an empty list when nothing matches.
        /// </summary>
        public List<ListStreamStatusRInfo> GetChannelStreamStatus(int channelID)
        {
            List<ListStreamStatusRInfo> iStreamList = this.ListStreamStatus.ToList<ListStreamStatusRInfo>();
            return iStreamList.FindAll(x => x.screen == channelID);
        }

    }

    public class ListStreamStatusRInfo : RInfoBase
    {
        public int screen { get; set; }

        public int window { get; set; }

        public int status { get; set; }

        public int speed { get; set; }

        public string attime { get; set; }

        public long postime { get; set; }

        public int scan { get; set; }
    }
}
