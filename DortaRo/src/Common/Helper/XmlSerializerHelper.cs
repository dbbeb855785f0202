/*
 * Turns an XML string into an object of type T: the text is encoded with the given encoding,
 * wrapped in a memory stream and read by XmlSerializer through an XmlReader.
 */
using System.Text;
using System.Xml.Serialization;

namespace DortaRo.Common.Helper
{
    public class XmlSerializerHelper
    {
        /// <summary>
        /// 反序列化
        /// </summary> 
        /// <typeparam name="T"></typeparam>
        /// <param name="xmlString"></param> 
        /// <returns></returns>
        public static T Deserialize<T>(string xmlString, Encoding encoding)
        {
            T obj = default(T);
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (System.IO.Stream stream = new System.IO.MemoryStream(encoding.GetBytes(xmlString)))
            {
                using (System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(stream))
                {
                    // Malformed XML or a wrong root element makes Deserialize throw, and nothing
                    // here catches it.
                    object objResult = serializer.Deserialize(xmlReader);
                    obj = (T)objResult;
                }
            }
            return obj;
        }
    }
}
