using System;

namespace DALMELIO.Model.MDNSDK
{
    /// <summary>
    /// Holds only CommandName "ListOutput" and the inner Cmd. Executing it or building its
    /// string throws NotSupportedException.
    /// </summary>
    public class GetListOutputCommand:CommandBase<ListOutputRelay>
    {
        public GetListOutputCommand(string cmd)
            : base(cmd, "ListOutput")
        {
        }

        public override ListOutputRelay ExCommand(MDHttpResponse mdResponse)
        {
            throw new NotSupportedException();
        }

        protected override string GenerationJsonString(params object[] param)
        {
            throw new NotSupportedException();
        }
    }
}
