/*
 * Placeholder for record queries. It keeps the command text under the name QueryRecord, while
 * ExCommand and GenerationJsonString throw NotSupportedException.
 */
using System;

namespace DALMELIO.Model.MDNSDK
{
    public class QueryRecordCommand : CommandBase<QueryRecordRelay>
    {
        public QueryRecordCommand(string cmd)
            : base(cmd, "QueryRecord")
        {
        }

        public override QueryRecordRelay ExCommand(MDHttpResponse mdResponse)
        {
            throw new NotSupportedException();
        }

        protected override string GenerationJsonString(params object[] param)
        {
            throw new NotSupportedException();
        }
    }
}
