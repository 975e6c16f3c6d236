/*
 * Record query response: an array of entries, each naming a file with its begin time, end time and
 * a type string.
 */
namespace DALMELIO.Model.MDNSDK
{
    public class QueryRecordRelay : RelayBase
    {
        public QueryRecordRInfo[] QueryRecord { get; set; }
    }

    public class QueryRecordRInfo : RInfoBase
    {
        public string file { get; set; }

        public string begintime { get; set; }

        public string endtime { get; set; }

        public string type { get; set; }
    }
}
