/*
 * Logs in by GET to /api/Login, passing the user name and password as escaped query values. The
 * POST branch would wrap them in a Login JSON object.
 */
using System;

namespace DALMELIO.Model.MDNSDK
{
    public class LoginCommand : CommandBase<LoginRelay>
    {
        public LoginCommand(string userName, string password)
            : base(false)
        {
            _cmdString = GenerationJsonString(userName, password);
        }

        public override LoginRelay ExCommand(MDHttpResponse mdResponse)
        {
            return base.ExCommand(mdResponse);
        }

        protected override string GenerationJsonString(params object[] param)
        {
            if (_isUsePost)
            {
                var cmd = new { Login = new { username = param[0], password = param[1] } };
                return GenerationJsonString(cmd);
            }
            else
            {
                // For a user name "a&b", escaping gives username=a%26b, so the ampersand cannot
                // split the query.
                return string.Format("/api/Login?username={0}&password={1}",
                    Uri.EscapeDataString(Convert.ToString(param[0])),
                    Uri.EscapeDataString(Convert.ToString(param[1])));
            }
        }
    }
}
