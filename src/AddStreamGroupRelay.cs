/*
 * Shapes the AddStreamGroup reply: the group's name and its GroupInfo array, added to the
 * RelayBase fields.
 */
namespace DALMELIO.Model.MDNSDK
{
    public class AddStreamGroupRelay : RelayBase
    {
        public AddStreamGroupRInfo AddStreamGroup { get; set; }
    }

    public class AddStreamGroupRInfo : RInfoBase
    {
        public string name { get; set; }
        public GroupInfo[] group { get; set; }
    }
}
