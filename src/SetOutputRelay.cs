/*
 * SetOutput response carrying only inherited status fields.
 */
namespace DALMELIO.Model.MDNSDK
{
    public class SetOutputRelay : RelayBase
    {
        public SetOutputRInfo SetOutput { get; set; }
    }

    public class SetOutputRInfo : RInfoBase
    {
    }
}
