using System;

namespace DALMELIO.Model.MDNSDK
{
    /// <summary>
    /// Holds only CommandName "DeleteStreamGroup" and the inner Cmd. Executing it or building its
    /// string throws NotSupportedException.
    /// </summary>
    public class DeleteStreamGroupCommand:CommandBase<DeleteStreamGroupRelay>
    {
        public DeleteStreamGroupCommand(string cmd)
            : base(cmd, "DeleteStreamGroup")
        {
        }

        public override DeleteStreamGroupRelay ExCommand(MDHttpResponse mdResponse)
        {
            throw new NotSupportedException();
        }

        protected override string GenerationJsonString(params object[] param)
        {
            throw new NotSupportedException();
        }
    }
}
