/*
 * Top-level GetRecord response; its GetRecord property holds the details.
 */
namespace DALMELIO.Model.MDNSDK
{
    public class GetRecordRelay : RelayBase
    {
        public GetRecordRInfo GetRecord { get; set; }
    }
}
