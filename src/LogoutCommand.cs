/*
 * Placeholder logout command. The cmd argument is ignored, no request string is built, and both
 * ExCommand and GenerationJsonString throw NotSupportedException.
 */
using System;

namespace DALMELIO.Model.MDNSDK
{
    public class LogoutCommand : CommandBase<LogoutRelay>
    {
        public LogoutCommand(string cmd)
            : base(false)
        {
        }

        public override LogoutRelay ExCommand(MDHttpResponse mdResponse)
        {
            throw new NotSupportedException();
        }

        protected override string GenerationJsonString(params object[] param)
        {
            throw new NotSupportedException();
        }
    }
}
