namespace DALMELIO.Model.MDNSDK
{
    /// <summary>
    /// All building happens in the base constructor. "ListOutput" is the command name passed to it.
    /// </summary>
    public class GetListOutputCommand:CommandBase<ListOutputRelay>
    {
        public GetListOutputCommand(string cmd)
            : base(cmd, "ListOutput")
        {
        }
    }
}
