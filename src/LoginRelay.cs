/*
 * Login response; Login holds only inherited code and msg.
 */
namespace DALMELIO.Model.MDNSDK
{
    public class LoginRelay : RelayBase
    {
        public LoginRInfo Login { get; set; }
    }

    public class LoginRInfo : RInfoBase
    {
    }
}
