/*
 * Placeholder for setting outputs. It stores the command text and the name SetOutput; ExCommand
 * and GenerationJsonString only throw NotSupportedException.
 */
using System;

namespace DALMELIO.Model.MDNSDK
{
    public class SetOutputCommand : CommandBase<SetOutputRelay>
    {
        public SetOutputCommand(string cmd)
            : base(cmd, "SetOutput")
        {
        }

        public override SetOutputRelay ExCommand(MDHttpResponse mdResponse)
        {
            throw new NotSupportedException();
        }

        protected override string GenerationJsonString(params object[] param)
        {
            throw new NotSupportedException();
        }
    }
}
