/*
 * Screen-count response; GetScreenCount.count holds the number the device reports.
 */
namespace DALMELIO.Model.MDNSDK
{
    public class GetScreenCountRelay : RelayBase
    {
        public GetScreenCountRInfo GetScreenCount { get; set; }
    }

    public class GetScreenCountRInfo : RInfoBase
    {
        public int count { get; set; }
    }
}
