using System.Windows;
using System.Windows.Threading;

namespace DALMELIO.Model.MDNSDK
{
    public sealed class ClientFactory
    {
        private static MDClient _retClient;
        /// <summary>
        /// Logs in at once and stores the outcome on the client, so the caller gets a client whose
        /// IsConnected is already set. Returns null only when no dispatcher is given and no WPF
        /// application is running.
        /// </summary>
        public static MDClient CreateClientAndConnect(string address, int port, string username, string password, Dispatcher appDispatcher = null)
        {
            bool connectState = true;
            // The client is bound to the given dispatcher, else the application's UI dispatcher, so
            // without either there is nothing to bind to.
            if (appDispatcher == null && Application.Current == null)
            {
                return null;
            }
            LoginCommand loginCmd = new LoginCommand(username, password);
            MDClient client = new MDClient(address, port, appDispatcher ?? Application.Current.Dispatcher);
            // A null relay means no reply could be read. It counts as not connected, the same as a
            // non-zero code.
            LoginRelay loginCmdOutCome = client.Execute<LoginRelay>(loginCmd);
            if (loginCmdOutCome == null)
            {
                connectState = false;
            }
            else
            {
                // Only the string "0" counts as a successful login. Any other code, including
                // null, leaves the client disconnected.
                if (loginCmdOutCome.code == "0")
                {
                    connectState = true;
                }
                else
                    connectState = false;
            }
            client.IsConnected = connectState;
            // Credentials are kept on the client so that TestConnection can log in again later
            // without asking the caller.
            client.UserName = username;
            client.Password = password;
            _retClient = client;
            return _retClient;
        }

        /// <summary>
        /// Builds a client without logging in. IsConnected stays false and UserName and Password
        /// stay null until they are set.
        /// </summary>
        public static MDClient CreateClientNotConnect(string address, int port, Dispatcher appDispatcher = null)
        {
            return new MDClient(address, port, appDispatcher);
        }
        /// <summary>
        /// 测试连接
        /// </summary>
        /// <param name="client"></param>
        public static void TestConnection(MDClient client)
        {
            bool connectState = true;
            LoginCommand loginCmd = new LoginCommand(client.UserName, client.Password);
            LoginRelay loginCmdOutCome = client.Execute<LoginRelay>(loginCmd);
            if (loginCmdOutCome == null)
            {
                connectState = false;
            }
            else
            {
                if (loginCmdOutCome.code == "0")
                    connectState = true;
                else
                    connectState = false;
            }
            client.IsConnected = connectState;
        }
    }
}
