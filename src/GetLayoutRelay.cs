/*
 * Response that maps channel-number strings to layout names. A helper turns a channel's layout
 * into its window count.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DALMELIO.Model.MDNSDK
{
    [DataContract]
    public class GetLayoutRelay : RelayBase
    {
        [DataMember(Name = "GetLayout")]
        public Dictionary<string, object> GetLayout { get; set; }

        /// <summary>
        /// Looks up the key channelId.ToString(), so channel 2 reads key "2", and a value of "3x3"
        /// gives 9. A null dictionary, a missing key, a null value, or any layout other than the
        /// four listed gives -1.
        /// </summary>
        public int GetMaxWindowCountWithChannel(int channelId)
        {
            if (GetLayout != null)
            {
                object layoutValue;
                if (GetLayout.TryGetValue(channelId.ToString(), out layoutValue) && layoutValue != null)
                {
                    string layout = layoutValue.ToString();
                    switch (layout)
                    {
                        case "1x1":
                            return 1;
                        case "2x2":
                            return 4;
                        case "3x3":
                            return 9;
                        case "4x4":
                            return 16;
                    }
                }
            }
            return -1;
        }
    }

    [DataContract]
    public class GetLayoutRInfo : RInfoBase
    {
        public string[] win { get; set; }

        private Dictionary<string, string> _result = null;

        public Dictionary<string, string> Result
        {
            get { return _result; }
        }
    }
}
