namespace DALMELIO.Model.MDNSDK
{
    /// <summary>
    /// All building happens in the base constructor. "DeleteStreamGroup" is the command name passed
    /// to it.
    /// </summary>
    public class DeleteStreamGroupCommand:CommandBase<DeleteStreamGroupRelay>
    {
        public DeleteStreamGroupCommand(string cmd)
            : base(cmd, "DeleteStreamGroup")
        {
        }
    }
}
