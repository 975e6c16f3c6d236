/*
 * Base class for device commands. A subclass builds its request into _cmdString in its
 * constructor. ExCommand sends that request through MDHttpResponse by POST or GET, as _isUsePost
 * selects. SendOrPostCallback then turns the returned response info into the relay type T: a null
 * deserialization result comes back as null, and exceptions are logged and rethrown.
 */
using System;
using log4net;

namespace DALMELIO.Model.MDNSDK
{
    /// <summary>
    /// 所有Commands的抽象基类
    /// </summary>
    /// <typeparam name="T">Relay响应类型</typeparam>
    public abstract class CommandBase<T> where T : class
    {
        /// <summary>
        /// There is one logger per closed type, such as CommandBase&lt;LoginRelay&gt;, because
        /// static fields of a generic class exist once for each type argument.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(CommandBase<T>));
        public string CommandName;

        public string Cmd;
        protected string _cmdString;

        /// <summary>
        /// true=post方式请求，false=get方式请求
        /// </summary>
        protected bool _isUsePost;

        public Action<T, string> CmdCallBack;

        protected abstract string GenerationJsonString(params object[] param);

        /// <summary>
        /// This runs before the subclass constructor body. That lets a subclass call
        /// GenerationJsonString from its own constructor and already see the chosen transport.
        /// </summary>
        public CommandBase(bool isUsePost)
        {
            _isUsePost = isUsePost;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="cmd">内部命令 如：Channel:1:Screen_Menu:Stream_Info_List:192.168.1.250:8091:Router</param>
        /// <param name="cmdName">命令相应名称 如：ListStreamGroup</param>
        public CommandBase(string cmd, string cmdName)
        {
            CommandName = cmdName;
            Cmd = cmd;
        }

        public virtual T ExCommand(MDHttpResponse mdResponse)
        {
            if (_isUsePost)
            {
                mdResponse.ExecuteResponseWithPost(_cmdString);
            }
            else
            {
                mdResponse.ExecuteResponseWithGet(_cmdString);
            }
            return SendOrPostCallback(mdResponse.ResponseInfo);
        }

        /// <summary>
        /// Calls like GenerationJsonString(cmd) with a single anonymous object bind here, not to
        /// the abstract params overload, because C# prefers a normal-form match over a params
        /// expansion. So the subclass builders serialize here instead of calling themselves.
        /// </summary>
        protected string GenerationJsonString(object obj)
        {
            return CmdSerializer.SerializeObject(obj);
        }

        /// <summary>
        /// 反序列化从设备返回的信息
        /// </summary>
        /// <param name="obj"></param>
        protected T SendOrPostCallback(object obj)
        {
            //子类要返回你的结果类型
            T relay = null;
            //防止出错
            try
            {
                log.Info(obj);
                // Anything that is not an MDHttpResponseInfo, null included, skips deserialization
                // and returns null.
                MDHttpResponseInfo response = obj as MDHttpResponseInfo;

                if (response != null)
                {
                    string msg;
                    // The deserializer's message is discarded. A null result from the deserializer
                    // also ends in the null return.
                    if ((relay = CmdSerializer.Deserializer<T>(response.Result, out msg)) != null)
                    {
                        return relay;
                    }
                }

                return null;
            }
            catch (Exception e)
            {
                log.Error(e);
                // The exception is rethrown after logging, so callers still see the failure.
                throw;
            }
        }

        protected virtual void CleanData()
        {

        }
    }
}
