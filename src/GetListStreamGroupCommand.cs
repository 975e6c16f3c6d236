namespace DALMELIO.Model.MDNSDK
{
    /// <summary>
    /// All building happens in the base constructor. "ListStreamGroup" is the command name passed
    /// to it.
    /// </summary>
    public class GetListStreamGroupCommand:CommandBase<ListStreamGroupRelay>
    {
        public GetListStreamGroupCommand(string cmd)
            : base(cmd, "ListStreamGroup")
        {
        }
    }
}
