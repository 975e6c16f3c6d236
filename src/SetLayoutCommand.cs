/*
 * Sets a screen's layout by GET to /api/SetLayout. The POST branch would send a SetLayout JSON
 * object instead.
 */
using System;

namespace DALMELIO.Model.MDNSDK
{
    public class SetLayoutCommand : CommandBase<SetLayoutRelay>
    {
        public SetLayoutCommand(string screen, string layout)
            : base(false)
        {
            _cmdString = GenerationJsonString(screen, layout);
        }

        public override SetLayoutRelay ExCommand(MDHttpResponse mdResponse)
        {
            return base.ExCommand(mdResponse);
        }

        protected override string GenerationJsonString(params object[] param)
        {
            if (_isUsePost)
            {
                var cmd = new { SetLayout = new { screen = param[0], layout = param[1] } };
                return GenerationJsonString(cmd);
            }
            else
            {
                // Screen "0" with layout "2x2" gives /api/SetLayout?screen=0&layout=2x2, since
                // digits and letters pass through escaping unchanged.
                return string.Format("/api/SetLayout?screen={0}&layout={1}",
                    Uri.EscapeDataString(Convert.ToString(param[0])),
                    Uri.EscapeDataString(Convert.ToString(param[1])));
            }
        }
    }
}
