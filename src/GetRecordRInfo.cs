/*
 * Record details from GetRecord: speed, status and attime, plus inherited code and msg.
 */
namespace DALMELIO.Model.MDNSDK
{
    public class GetRecordRInfo : RInfoBase
    {
        public int speed { get; set; }

        public int status { get; set; }

        public string attime { get; set; }
    }
}
