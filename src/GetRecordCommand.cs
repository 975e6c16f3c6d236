/*
 * Builds a GetRecord query for one screen and window. This constructor selects GET, so the request
 * targets /api/GetRecord.
 */
using System;

namespace DALMELIO.Model.MDNSDK
{
    public class GetRecordCommand : CommandBase<GetRecordRelay>
    {
        public GetRecordCommand(string screen, string window)
            : base(false)
        {
            _cmdString = GenerationJsonString(screen, window);
        }

        public override GetRecordRelay ExCommand(MDHttpResponse mdResponse)
        {
            return base.ExCommand(mdResponse);
        }

        protected override string GenerationJsonString(params object[] param)
        {
            if (_isUsePost)
            {
                var cmd = new { GetRecord = new { screen = param[0], window = param[1] } };
                return GenerationJsonString(cmd);
            }
            else
            {
                // Each value is URI-escaped, so screen "1" and window "a b" give
                // /api/GetRecord?screen=1&window=a%20b.
                return string.Format("/api/GetRecord?screen={0}&window={1}",
                    Uri.EscapeDataString(Convert.ToString(param[0])),
                    Uri.EscapeDataString(Convert.ToString(param[1])));
            }
        }
    }
}
