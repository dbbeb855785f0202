/*
 * Converts JSON text to an XML string with Json.NET; the input is wrapped as the value of a single
 * "response" property so the resulting document has one root element named response.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DortaRo.Common.Helper
{
    /// <summary>
    /// JSON帮助类
    /// </summary>
    public class JsonHelper
    {
        /// <summary>
        /// 将json转化为XML
        /// </summary>
        /// <param name="strJson">json格式字符串</param>
        /// <returns>返回xml格式数据</returns>
        public static string ConvertToXml(string strJson)
        {
            string convertString = "{\"response\":" + strJson + "}";
            string xml = JsonConvert.DeserializeXmlNode(convertString).OuterXml;
            return xml;
        }

    }


}
