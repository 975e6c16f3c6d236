/*
 * SetRecord response carrying only inherited status fields.
 */
namespace DALMELIO.Model.MDNSDK
{
    public class SetRecordRelay : RelayBase
    {
        public SetRecordRInfo SetRecord { get; set; }
    }

    public class SetRecordRInfo : RInfoBase
    {
    }
}
