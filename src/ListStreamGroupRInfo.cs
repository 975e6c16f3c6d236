/*
 * Empty info type for stream-group listing, carrying only inherited code and msg.
 */
namespace DALMELIO.Model.MDNSDK
{
    public class ListStreamGroupRInfo : RInfoBase
    {
    }
}
