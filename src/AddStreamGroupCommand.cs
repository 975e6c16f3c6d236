using DALMELIO.Model.ISDK;

namespace DALMELIO.Model.MDNSDK
{
    /// <summary>
    /// All building happens in the base constructor from the cmd text. "AddStreamGroup" is the
    /// command name passed to it.
    /// </summary>
    public class AddStreamGroupCommand:CommandBase<AddStreamGroupRelay>
    {
        public AddStreamGroupCommand(string cmd)
            : base(cmd, "AddStreamGroup")
        {
        }
    }
}
