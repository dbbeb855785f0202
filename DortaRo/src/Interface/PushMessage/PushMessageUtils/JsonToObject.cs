/*
 * Deserializes a JSON string into T with Json.NET; any parse or conversion error is swallowed and
 * default(T) is returned, which is null for reference types.
 */
using System;
using Newtonsoft.Json;

namespace DortaRo.Interface.PushMessage.PushMessageUtils
{
    /// <summary>
    /// 将json字符串转化为对象
    /// </summary>
    public class JsonToObject
    {
        public static T GetJsonToObject<T>(string response)
        {
            T entity = default(T);
            try
            {
                entity = JsonConvert.DeserializeObject<T>(response);
            }
            catch (Exception)
            {
               
            }
            return entity;
        }
    }
}
