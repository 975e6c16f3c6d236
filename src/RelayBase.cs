using System.Runtime.Serialization;

namespace DALMELIO.Model.MDNSDK
{
    /// <summary>
    /// Relay类的基类
    /// 响应信息TO POST  to 客户端
    /// 格式 {"command":"GetWindowCount","code":"OK","GetWindowCount":{"screen":0,"count":2}}
    /// </summary>
    [DataContract]
    public abstract class RelayBase
    {
        [DataMember(Name = "code")]
        public string code { get; set; }
    }
}
