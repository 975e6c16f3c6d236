using System;

namespace DALMELIO.Model.MDNSDK
{
    /// <summary>
    /// Holds only CommandName "ListStreamGroup" and the inner Cmd. Executing it or building its
    /// string throws NotSupportedException.
    /// </summary>
    public class GetListStreamGroupCommand:CommandBase<ListStreamGroupRelay>
    {
        public GetListStreamGroupCommand(string cmd)
            : base(cmd, "ListStreamGroup")
        {
        }

        public override ListStreamGroupRelay ExCommand(MDHttpResponse mdResponse)
        {
            throw new NotSupportedException();
        }

        protected override string GenerationJsonString(params object[] param)
        {
            throw new NotSupportedException();
        }
    }
}
