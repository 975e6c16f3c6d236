/*
 * Empty response shapes for deleting a stream group, holding only inherited status fields.
 */
namespace DALMELIO.Model.MDNSDK
{
    public class DeleteStreamGroupRelay : RelayBase
    {
    }

    public class DeleteStreamGroupRInfo : RInfoBase
    {
    }
}
