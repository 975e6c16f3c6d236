using System;
using DALMELIO.Model.ISDK;

namespace DALMELIO.Model.MDNSDK
{
    /// <summary>
    /// Holds only CommandName "AddStreamGroup" and the inner Cmd. Executing it or building its
    /// string throws NotSupportedException.
    /// </summary>
    public class AddStreamGroupCommand:CommandBase<AddStreamGroupRelay>
    {
        public AddStreamGroupCommand(string cmd)
            : base(cmd, "AddStreamGroup")
        {
        }

        public override AddStreamGroupRelay ExCommand(MDHttpResponse mdResponse)
        {
            throw new NotSupportedException();
        }

        protected override string GenerationJsonString(params object[] param)
        {
            throw new NotSupportedException();
        }
    }
}
