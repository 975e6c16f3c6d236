/*
 * Builds the layout request, which takes no arguments, and parses its reply as GetLayoutRelay
 * through the base class.
 */
namespace DALMELIO.Model.MDNSDK
{
    public class GetLayoutCommand:CommandBase<GetLayoutRelay>
    {
        public GetLayoutCommand()
            : base(false)
        {
            _cmdString = GenerationJsonString();
        }

        public override GetLayoutRelay ExCommand(MDHttpResponse mdResponse)
        {
            return base.ExCommand(mdResponse);
        }

        protected override string GenerationJsonString(params object[] param)
        {
            // POST sends an empty GetLayout object as the body; otherwise only the fixed path is
            // sent.
            if (_isUsePost)
            {
                var r = new { GetLayout = new { } };
                return GenerationJsonString(r);
            }

            return string.Format("/api/GetLayout");
        }
    }
}
