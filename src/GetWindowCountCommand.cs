/*
 * Requests window counts. This constructor selects GET, so the request goes to
 * /api/GetWindowCount; the POST branch would send an empty GetWindowCount object instead.
 */
namespace DALMELIO.Model.MDNSDK
{
    public class GetWindowCountCommand : CommandBase<GetWindowCountRelay>
    {
        public GetWindowCountCommand()
            : base(false)
        {
            // Neither branch reads param, so the null argument is never indexed.
            _cmdString = GenerationJsonString(null);
        }

        public override GetWindowCountRelay ExCommand(MDHttpResponse mdResponse)
        {
            return base.ExCommand(mdResponse);
        }

        protected override string GenerationJsonString(params object[] param)
        {
            if (_isUsePost)
            {
                var cmd = new { GetWindowCount = new { } };
                return GenerationJsonString(cmd);
            }
            else
            {
                return string.Format("/api/GetWindowCount");
            }
        }
    }
}
