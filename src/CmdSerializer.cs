/*
 * Converts objects to JSON text and back using three different serializers: the data contract
 * serializer for Serializer, the JavaScript serializer for Deserializer and Json.NET for
 * SerializeObject. Member naming and attribute handling can therefore differ between the three
 * paths. The first two methods report failure through their results and do not throw.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Web.Script.Serialization;
using Newtonsoft.Json;

namespace DALMELIO.Model.MDNSDK
{
    internal class CmdSerializer
    {

        /// <summary>
        /// 将一个对象序列化为JSON字符串
        /// </summary>
        /// <typeparam name="T">需要序列化对象的类型</typeparam>
        /// <param name="cls">需要序列化的对象</param>
        /// <returns>JSON字符串</returns>
        public static string Serializer<T>(T cls)
        {
            // Stays empty when serialization throws, so an empty string is the failure result.
            string jsonString = string.Empty;
            try
            {
                DataContractJsonSerializer ds = new DataContractJsonSerializer(typeof(T));
                using (MemoryStream mStream = new MemoryStream())
                {
                    ds.WriteObject(mStream, cls);
                    // The serializer writes UTF-8 bytes into the stream, and they are decoded with
                    // the same encoding.
                    jsonString = Encoding.UTF8.GetString(mStream.ToArray());
                }
            }
            catch (Exception)
            {
            }
            return jsonString;
        }

        /// <summary>
        /// 将JSON字符串反序列化
        /// </summary>
        /// <typeparam name="T">需要反序列化的类型</typeparam>
        /// <param name="jsonString">JSON字符串</param>
        /// <returns>反序列化后的类型</returns>
        public static T Deserializer<T>(string jsonString, out string error) where T : class
        {
            // Null on success; on failure it holds the exception message while the method returns
            // null.
            error = null;
            try
            {
                System.Web.Script.Serialization.JavaScriptSerializer serializer = new JavaScriptSerializer();
                return serializer.Deserialize<T>(jsonString);
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return null;
            }
        }


        /// <summary>
        /// 将对象转换为字符串
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public static string SerializeObject(object result)
        {
            return JsonConvert.SerializeObject(result);
        }
    }
}
