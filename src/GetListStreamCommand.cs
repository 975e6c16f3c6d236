/*
 * Builds the request that lists streams, which takes no arguments, and parses the reply as
 * ListStreamRelay through the base class.
 */
namespace DALMELIO.Model.MDNSDK
{
    public class GetListStreamCommand:CommandBase<ListStreamRelay>
    {
        public GetListStreamCommand()
            : base(false)
        {
            _cmdString = GenerationJsonString();
        }


        public override ListStreamRelay ExCommand(MDHttpResponse mdResponse)
        {
            return base.ExCommand(mdResponse);
        }

        protected override string GenerationJsonString(params object[] param)
        {
            // POST sends the empty ListStream object; otherwise the fixed /api/ListStream path
            // goes out.
            if (_isUsePost)
            {
                var r = new { ListStream = new { } };
                return GenerationJsonString(r);
            }

            return string.Format("/api/ListStream");
        }
    }
}
