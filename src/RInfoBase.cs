/*
 * Status fields shared by every info type: the device's code and msg strings, both marked as data
 * members.
 */
using System.Runtime.Serialization;

namespace DALMELIO.Model.MDNSDK
{
    /// <summary>
    /// Info类的基类
    /// </summary>
    [DataContract]
    public abstract class RInfoBase
    {
        [DataMember]
        public string code { get; set; }

        [DataMember]
        public string msg { get; set; }
    }
}
