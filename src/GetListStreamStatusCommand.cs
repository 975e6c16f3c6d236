/*
 * Builds the request for the status of every listed stream, which takes no arguments, and parses
 * the reply as ListStreamStatusRelay through the base class.
 */
namespace DALMELIO.Model.MDNSDK
{
    public class GetListStreamStatusCommand : CommandBase<ListStreamStatusRelay>
    {
        public GetListStreamStatusCommand():base(false)
        {
            _cmdString = GenerationJsonString();
        }
        public override ListStreamStatusRelay ExCommand(MDHttpResponse mdResponse)
        {
            return base.ExCommand(mdResponse);
        }


        protected override string GenerationJsonString(params object[] param)
        {
            // POST sends an empty ListStreamStatus object; otherwise only the fixed path is
            // returned.
            if (_isUsePost)
            {
                var r = new { ListStreamStatus = new { } };
                return GenerationJsonString(r);
            }

            return string.Format("/api/ListStreamStatus");
        }
    }
}
