/*
 * Logout response shapes, carrying only inherited status fields.
 */
namespace DALMELIO.Model.MDNSDK
{
    public class LogoutRelay : RelayBase
    {
        public LoginRInfo Logout { get; set; }
    }

    public class LogoutRInfo : RInfoBase
    {
    }
}
