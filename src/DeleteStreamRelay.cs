/*
 * Stream deletion response; its DeleteStream part holds only the inherited code and msg.
 */
namespace DALMELIO.Model.MDNSDK
{
    public class DeleteStreamRelay : RInfoBase
    {
        public DeleteStreamRInfo DeleteStream { get; set; }
    }

    public class DeleteStreamRInfo : RInfoBase
    {
    }
}
