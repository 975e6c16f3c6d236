/*
 * Shapes the AddStream reply, whose inner info adds nothing to RInfoBase.
 */
namespace DALMELIO.Model.MDNSDK
{
    public class AddStreamRelay : RelayBase
    {
        public AddStreamRInfo AddStream { get; set; }
    }

    public class AddStreamRInfo : RInfoBase
    {
    }
}
