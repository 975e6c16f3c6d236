/*
 * Placeholder for a stream-group query. It records only the command text and the name
 * GetStreamGroup; both executing and building the request throw NotSupportedException.
 */
using System;

namespace DALMELIO.Model.MDNSDK
{
    public class GetStreamGroupCommand : CommandBase<GetStreamGroupRelay>
    {
        public GetStreamGroupCommand(string cmd)
            : base(cmd, "GetStreamGroup")
        {

        }

        public override GetStreamGroupRelay ExCommand(MDHttpResponse mdResponse)
        {
            throw new NotSupportedException();
        }

        protected override string GenerationJsonString(params object[] param)
        {
            throw new NotSupportedException();
        }
    }
}
