/*
 * Window-count response, kept as a dictionary from channel-number string to count, with a lookup
 * helper. A separate info type reads ten fixed numeric slots.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DALMELIO.Model.MDNSDK
{
    public class GetWindowCountRelay : RelayBase
    {
        public Dictionary<string, int> GetWindowCount { get; set; }

        /// <summary>
        /// Returns the count stored under channelId.ToString(). With {"0":4,"1":9}, channel 1 gives
        /// 9 and channel 5 gives -1. A null dictionary also gives -1.
        /// </summary>
        public int GetWindowCountWithChannel(int channelId)
        {
            if (GetWindowCount != null)
            {
                int winCount;
                if (GetWindowCount.TryGetValue(channelId.ToString(), out winCount))
                {
                    return winCount;
                }
                return -1;
            }
            return -1;
        }

    }

    [DataContract]
    public class GetWindowCountRInfo : RInfoBase
    {
        /// <summary>
        /// These names map the JSON keys "0" to "9" onto win0 to win9, because a property name
        /// cannot be a bare digit.
        /// </summary>
        [DataMember(Name = "0")]
        public int win0 { get; set; }

        [DataMember(Name = "1")]
        public int win1 { get; set; }

        [DataMember(Name = "2")]
        public int win2 { get; set; }

        [DataMember(Name = "3")]
        public int win3 { get; set; }

        [DataMember(Name = "4")]
        public int win4 { get; set; }

        [DataMember(Name = "5")]
        public int win5 { get; set; }

        [DataMember(Name = "6")]
        public int win6 { get; set; }

        [DataMember(Name = "7")]
        public int win7 { get; set; }

        [DataMember(Name = "8")]
        public int win8 { get; set; }

        [DataMember(Name = "9")]
        public int win9 { get; set; }

        private Dictionary<string, int> _result = null;

        /// <summary>
        /// Every read rebuilds a fresh dictionary through Arrange, so edits to a dictionary
        /// returned earlier are lost on the next read.
        /// </summary>
        public Dictionary<string, int> Result
        {
            get
            {
                Arrange();
                return _result;
            }
        }

        private void Arrange()
        {
            // Keys here are "win0" to "win9", not the numeric JSON keys. Slots that were never set
            // read as 0.
            Dictionary<string, int> temp = new Dictionary<string, int>();
            temp.Add("win0", win0);
            temp.Add("win1", win1);
            temp.Add("win2", win2);
            temp.Add("win3", win3);
            temp.Add("win4", win4);
            temp.Add("win5", win5);
            temp.Add("win6", win6);
            temp.Add("win7", win7);
            temp.Add("win8", win8);
            temp.Add("win9", win9);
            _result = temp;
        }
    }
}
