/*
 * Sends a record control request for one screen and window by GET to /api/SetRecord, together with
 * a command string and its parameter. Both branches keep the four values in the same order, as
 * screen, window, command, param.
 */
using System;

namespace DALMELIO.Model.MDNSDK
{
    public class SetRecordCommand : CommandBase<SetRecordRelay>
    {
        public SetRecordCommand(string screen, string window, string command, string param)
            : base(false)
        {
            _cmdString = GenerationJsonString(screen, window, command, param);
        }

        public override SetRecordRelay ExCommand(MDHttpResponse mdResponse)
        {
            return base.ExCommand(mdResponse);
        }

        protected override string GenerationJsonString(params object[] param)
        {
            if (_isUsePost)
            {
                var cmd = new { SetRecord = new { screen = param[0], window = param[1], command = param[2], param = param[3] } };
                return GenerationJsonString(cmd);
            }
            else
            {
                // All four values are escaped. Screen "1", window "2", command "x" and param "a=b"
                // give /api/SetRecord?screen=1&window=2&command=x&param=a%3Db, so an equals sign
                // inside a value cannot break the pairs.
                return string.Format("/api/SetRecord?screen={0}&window={1}&command={2}&param={3}",
                    Uri.EscapeDataString(Convert.ToString(param[0])),
                    Uri.EscapeDataString(Convert.ToString(param[1])),
                    Uri.EscapeDataString(Convert.ToString(param[2])),
                    Uri.EscapeDataString(Convert.ToString(param[3])));
            }
        }
    }
}
