using System.Net;

namespace DALMELIO.Model.MDNSDK
{
    /// <summary>
    /// Md响应消息
    /// </summary>
    internal class MDHttpResponseInfo
    {
        /// <summary>
        /// 指令名
        /// </summary>
        public string CommandName;
        /// <summary>
        /// 指令值
        /// </summary>
        public string Command;
        /// <summary>
        /// 指令返回Cookies
        /// </summary>
        public CookieCollection NvrCookiesCollection;
        /// <summary>
        /// 指令执行状态码
        /// </summary>
        public HttpStatusCode StatusCode;
        /// <summary>
        /// 指令执行Json
        /// </summary>
        public string Result;
        /// <summary>
        /// 初始化Md响应消息
        /// </summary>
        public MDHttpResponseInfo()
        {
            NvrCookiesCollection = new CookieCollection();
            Command = "";
            CommandName = "";
            StatusCode = HttpStatusCode.NotImplemented;
            Result = "";
        }
    }
}
