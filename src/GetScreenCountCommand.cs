/*
 * Requests the screen count. This command is built for POST, so it sends a JSON body containing an
 * empty GetScreenCount object.
 */
namespace DALMELIO.Model.MDNSDK
{
    public class GetScreenCountCommand : CommandBase<GetScreenCountRelay>
    {
        public GetScreenCountCommand()
            : base(true)
        {
            // Neither branch reads param, so the null argument is never indexed.
            _cmdString = GenerationJsonString(null);
        }

        public override GetScreenCountRelay ExCommand(MDHttpResponse mdResponse)
        {
            return base.ExCommand(mdResponse);
        }

        protected override string GenerationJsonString(params object[] param)
        {
            if (_isUsePost)
            {
                var cmd = new { GetScreenCount = new { } };
                return GenerationJsonString(cmd);
            }
            else
            {
                return string.Format("/api/GetScreenCount");
            }
        }
    }
}
