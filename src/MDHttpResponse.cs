/*
 * Performs one HTTP exchange with the device, by GET or POST, and records the outcome in an
 * MDHttpResponseInfo rather than returning it. The constructor parses a "name=value;name=value"
 * string into a cookie list, and each request turns that list into cookies scoped to the device's
 * base address. Both request methods return 1 whatever happens, and callers read ResponseInfo for
 * the status code, the body text and, on success, the cookies the device sent back. Errors are
 * caught and stored as a status code plus the exception message.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Threading;

namespace DALMELIO.Model.MDNSDK
{
    /// <summary>
    /// MD长连接响应请求
    /// </summary>
    public class MDHttpResponse
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(MDHttpResponse));
        /// <summary>
        /// Cookie结构
        /// </summary>
        private struct CgiCookieInfo
        {
            public string Key;
            public string Value;
        }

        /// <summary>
        /// 通信地址
        /// </summary>
        private string _ipAddr;
        /// <summary>
        /// 通信端口
        /// </summary>
        private int _port;

        /// <summary>
        /// 实例化界面应用线程
        /// </summary>
        private Dispatcher _mainAppDispatcher;


        private string _htmlCookies;

        /// <summary>
        /// Cookies集合
        /// </summary>
        private List<CgiCookieInfo> _cookieList;
        /// <summary>
        /// 响应消息结果集
        /// </summary>
        private MDHttpResponseInfo _responseInfo;
        /// <summary>
        /// 回调函数
        /// </summary>
        private SendOrPostCallback _funcCallback;
        /// <summary>
        /// 响应请求
        /// </summary>
        private string _postCmd;
        /// <summary>
        /// 响应命令
        /// </summary>
        private string _postCmdName;

        /// <summary>
        /// 发起请求
        /// </summary>
        public HttpWebRequest _request;

        /// <summary>
        /// 通信响应消息
        /// </summary>
        internal MDHttpResponseInfo ResponseInfo
        {
            get { return _responseInfo; }
        }

        public string RequestCmd { get; set; }


        /// <summary>
        /// 长连接构造初始化
        /// </summary>
        /// <param name="ipAddr">通信地址</param>
        /// <param name="port">通信端口</param>
        /// <param name="cookies">Cookies</param>
        public MDHttpResponse(string ipAddr, int port, string cookies)
        {
            _ipAddr = ipAddr;
            _port = port;
            _cookieList = new List<CgiCookieInfo>();
            _responseInfo = new MDHttpResponseInfo();
            _htmlCookies = cookies;
            GetCookies();
        }

        public int ExecuteResponseWithGet(string json)
        {
            HttpWebRequest request = null;
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.Append("http://");
                sb.Append(_ipAddr);
                if (_port != 80)
                {
                    sb.AppendFormat(":{0}", _port);
                }

                // Built before the command text is appended, so the cookies are scoped to the site
                // root rather than the command path.
                Uri uriCookie = new Uri(sb.ToString(), UriKind.RelativeOrAbsolute);
                // The json argument becomes path and query text of the URL; no body is sent.
                sb.Append(json);
                string logs = sb.ToString() + "cookies:";
                Uri uri = new Uri(sb.ToString(), UriKind.RelativeOrAbsolute);

                request = WebRequest.Create(uri) as HttpWebRequest;
                // Allows 5000 ms for the response; on timeout GetResponse throws and the catch
                // block records it.
                request.Timeout = 5000;
                request.Method = "GET";
                request.KeepAlive = true;
                request.Proxy = null;
                request.CookieContainer = new CookieContainer();
                CookieCollection cCollection = new CookieCollection();
                foreach (CgiCookieInfo cookie in _cookieList)
                {
                    // Names are trimmed because a piece that follows ";" in the cookie string may
                    // start with a space.
                    cCollection.Add(new Cookie(cookie.Key.Trim(), cookie.Value));
                    // Only cookie names go into the log, and values are masked as "***".
                    logs = logs + cookie.Key + "=***,";
                }
                log.Info("md request:" + logs);
                request.CookieContainer.Add(uriCookie, cCollection);
                request.ContentType = "application/json";
                string postResult = string.Empty;

                HttpWebResponse webResponse = request.GetResponse() as HttpWebResponse;
                if (webResponse != null)
                {
                    // A non-OK status still records the body as Result but keeps the default empty
                    // cookie collection, so a login answered this way gives the client no cookies.
                    if (webResponse.StatusCode != HttpStatusCode.OK)
                    {
                        _responseInfo.CommandName = _postCmdName;
                        _responseInfo.Command = sb.ToString();
                        _responseInfo.StatusCode = webResponse.StatusCode;
                        using (StreamReader sr = new StreamReader(webResponse.GetResponseStream(), Encoding.UTF8))
                        {
                            _responseInfo.Result = sr.ReadToEnd();
                        }
                    }
                    else
                    {
                        _responseInfo.CommandName = _postCmdName;
                        // Only a 200 response supplies the cookies MDClient keeps after a login.
                        _responseInfo.NvrCookiesCollection = webResponse.Cookies;
                        _responseInfo.Command = sb.ToString();
                        _responseInfo.StatusCode = webResponse.StatusCode;
                        using (StreamReader sr = new StreamReader(webResponse.GetResponseStream(), Encoding.UTF8))
                        {
                            _responseInfo.Result = sr.ReadToEnd();
                        }
                    }
                    webResponse.Close();
                }
                else
                {
                    _responseInfo.CommandName = _postCmdName;
                    _responseInfo.Command = sb.ToString();
                    _responseInfo.StatusCode = HttpStatusCode.NotFound;
                    _responseInfo.Result = postResult;
                }

                log.Info(string.Format("Md response:cmd={0},cmdName={1},state={2},result={3}", _responseInfo?.Command, _responseInfo?.CommandName, _responseInfo?.StatusCode, _responseInfo?.Result));
            }
            catch (Exception ex)
            {
                // Any exception, a timeout included, is recorded as NotFound with the exception
                // message as Result, so every transport failure shows the same status.
                _responseInfo.CommandName = _postCmdName;
                _responseInfo.Command = sb.ToString();
                _responseInfo.StatusCode = HttpStatusCode.NotFound;
                _responseInfo.Result = ex.Message;
                log.Info(string.Format("Md response:cmd={0},cmdName={1},state={2},result={3}", _responseInfo?.Command, _responseInfo?.CommandName, _responseInfo?.StatusCode, _responseInfo?.Result));
            }
            finally
            {
                log.Info(string.Format("start abort request,request is null?{0}", request == null));
                // Aborting in finally releases the request on every path, including after a
                // failure.
                if (request != null)
                    request.Abort();
                log.Info(string.Format("request aborted"));
                request = null;
            }

            return 1;
        }
        /// <summary>
        /// 执行消息响应
        /// </summary>
        /// <param name="json">json命令</param>
        /// <returns></returns>
        public int ExecuteResponseWithPost(string json)
        {
            try
            {
                // Unlike the GET path, the port is always written, and the request always goes to
                // "/api/" with json as the body.
                string szUrl = string.Format(@"http://{0}:{1}", _ipAddr, _port);
                Uri uriCookie = new Uri(szUrl, UriKind.RelativeOrAbsolute);
                HttpWebRequest webRequest = WebRequest.Create(string.Format(@"{0}/api/", szUrl)) as HttpWebRequest;
                // With KeepAlive and Expect100Continue both false, each POST uses its own
                // connection and sends the body without waiting for a 100 Continue reply.
                webRequest.KeepAlive = false;
                webRequest.ReadWriteTimeout = 5 * 1000;
                webRequest.ServicePoint.Expect100Continue = false;
                webRequest.Timeout = 5 * 1000;
                // This sets the process-wide limit on connections per host, not a setting of this
                // one request.
                System.Net.ServicePointManager.DefaultConnectionLimit = 20;
                webRequest.Method = "POST";
                webRequest.Proxy = null;
                webRequest.CookieContainer = new CookieContainer();
                CookieCollection cCollection = new CookieCollection();
                foreach (var cookie in _cookieList)
                {
                    cCollection.Add(new Cookie(cookie.Key.Trim(), cookie.Value));
                }
                webRequest.CookieContainer.Add(uriCookie, cCollection);

                using (StreamWriter streamWriter = new StreamWriter(webRequest.GetRequestStream()))
                {
                    streamWriter.Write(json);
                    streamWriter.Flush();
                    // The request stream is closed before GetResponse so the body is complete when
                    // the response is requested.
                    streamWriter.Close();
                    HttpWebResponse httpResponse = (HttpWebResponse)webRequest.GetResponse();
                    using (StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        _responseInfo.Result = streamReader.ReadToEnd();
                    }
                    _responseInfo.StatusCode = httpResponse.StatusCode;
                    _responseInfo.CommandName= _postCmdName;
                    _responseInfo.NvrCookiesCollection = httpResponse.Cookies;
                }

                webRequest.Abort();
                webRequest = null;
            }
            catch (Exception ex)
            {
                _responseInfo.CommandName = _postCmdName;
                _responseInfo.Result = ex.Message;
                // POST failures are recorded as ExpectationFailed rather than NotFound as in the
                // GET path, and Command stays empty.
                _responseInfo.StatusCode = HttpStatusCode.ExpectationFailed;
            }
            return 1;
        }

        /// <summary>
        /// 获取Cookies
        /// </summary>
        public void GetCookies()
        {
            // Clears the list first so a repeated call re-parses _htmlCookies without duplicating
            // entries.
            _cookieList.Clear();
            // An empty string splits into one empty piece, which has no "=" and is dropped, giving
            // an empty list.
            string[] cookies = _htmlCookies.Split(';');
            foreach (string cookie in cookies)
            {
                string[] cookieValues = cookie.Split('=');
                // Pieces without "=" split into a single part and are skipped.
                if (cookieValues.Length == 2)
                {
                    CgiCookieInfo cgiCookie;
                    cgiCookie.Key = cookieValues[0];
                    cgiCookie.Value = cookieValues[1];
                    _cookieList.Add(cgiCookie);
                }
                else if (cookieValues.Length > 2)
                {
                    CgiCookieInfo cgiCookie;
                    cgiCookie.Key = cookieValues[0];
                    // When a piece has more than one "=", the name ends at the first one and the
                    // value keeps the rest: "sid=ab==" gives name "sid" and value "ab==".
                    cgiCookie.Value = cookie.Substring(cgiCookie.Key.Length + 1);
                    _cookieList.Add(cgiCookie);
                }
            }
        }
    }
}
