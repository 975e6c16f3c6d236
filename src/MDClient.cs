/*
 * Sends commands to a device over HTTP and keeps the session cookies between commands. Each
 * Execute builds a fresh MDHttpResponse from the current cookie string and hands it to the
 * command. After a login command, the cookies from that response replace the stored ones and are
 * joined into the string the next request will parse.
 */
using System.Net;
using System.Security.Cryptography;
using System.Windows.Threading;

namespace DALMELIO.Model.MDNSDK
{
    /// <summary>
    /// MD通信客户端
    /// </summary>
    public class MDClient
    {
        /// <summary>
        /// Client连接的Cookies
        /// </summary>
        private string _cookies;
        /// <summary>
        /// Md通信Http
        /// </summary>
        private MDHttpResponse _mdHttpResponse;
        /// <summary>
        /// 应用程序主线程ui管理器
        /// </summary>
        private Dispatcher _mainAppDispatcher;
        /// <summary>
        /// 通信地址IP
        /// </summary>
        private string _ipAddr;
        /// <summary>
        /// 通信端口
        /// </summary>
        private int _port;

        private CookieCollection _nvrCookiesCollection;
        /// <summary>
        /// 用户名
        /// </summary>
        private string _userName;
        private string password;

        #region Properties

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            internal set { _userName = value; }
        }
        /// <summary>
        /// Kept so the same credentials can be sent again in a later login, as
        /// ClientFactory.TestConnection does.
        /// </summary>
        public string Password
        {
            get { return password; }
            internal set { password = value; }
        }

        /// <summary>
        /// 是否已经初始化
        /// </summary>
        private bool _isConnected;
        /// <summary>
        /// 是否Connected
        /// </summary>
        public bool IsConnected
        {
            get { return _isConnected; }
            internal set { _isConnected = value; }
        }
        #endregion


        public MDClient(string ipAddr, int port = 80, Dispatcher appDispatcher = null)
        {
            _nvrCookiesCollection = new CookieCollection();
            // With no dispatcher given, the dispatcher of the thread that builds the client is
            // used.
            _mainAppDispatcher = appDispatcher == null ? Dispatcher.CurrentDispatcher : appDispatcher;
            _ipAddr = ipAddr;
            _port = port;
            _cookies = "";
        }

        /// <summary>
        /// 初始化通信HTTP
        /// </summary>
        private void InitHttpResponse()
        {
            _mdHttpResponse = new MDHttpResponse(_ipAddr, _port, _cookies);
        }
        /// <summary>
        /// 开始执行命令
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public T Execute<T>(CommandBase<T> cmd) where T : class
        {
            // A new response object per command, so result fields from one command never carry
            // into the next.
            InitHttpResponse();
            T commandResult = cmd.ExCommand(_mdHttpResponse);
            if (cmd is LoginCommand)
            {
                // Only a login replaces the cookies. A login whose response carried no cookies
                // leaves an empty collection, which turns _cookies into an empty string and drops
                // the session for later commands.
                _nvrCookiesCollection = _mdHttpResponse.ResponseInfo.NvrCookiesCollection;
                GetCookies();
            }
            return commandResult;
        }


        /// <summary>
        /// 获取Cookies
        /// </summary>
        /// <returns></returns>
        private string GetCookies()
        {
            _cookies = "";
            if (_nvrCookiesCollection != null)
            {
                if (_nvrCookiesCollection.Count > 0)
                {
                    // Cookies are joined with ";" and no space, so cookies a=1 and b=2 become
                    // "a=1;b=2", the form MDHttpResponse.GetCookies splits apart again.
                    _cookies = _nvrCookiesCollection[0].ToString();
                }
                for (int i = 1; i < _nvrCookiesCollection.Count; i++)
                {
                    _cookies = _cookies + ";" + _nvrCookiesCollection[i];
                }
            }
            return _cookies;
        }
    }
}
