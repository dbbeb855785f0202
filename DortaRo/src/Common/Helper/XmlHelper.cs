using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace DortaRo.Common.Helper
{
    /// <summary>
    /// xml配置文件序列化、反序列化
    /// </summary>
    public class XmlHelper
    {
        /// <summary>
        /// 传入文件路径 反序列化获取object 使用案例：List<User> list = XmlHelper.DeserializeXml<List<User>("c:\user.xml")
        /// </summary>
        /// <typeparam name="T">对象</typeparam>
        /// <param name="filePath">xml文件路径</param>
        /// <returns>反序列化后的对象</returns>
        public static T DeserializeXml<T>(string filePath)
        {
            var t = default(T);//声明一个null对象
            // A missing file returns default(T), which is null for reference types, instead of
            // throwing. A malformed file still throws from Deserialize.
            if (File.Exists(filePath))
            {
                using (var reader = new StreamReader(filePath, Encoding.UTF8))
                {
                    var serializer = new XmlSerializer(typeof(T));
                    var obj = serializer.Deserialize(reader);//反序列化获得对象
                    t = (T)obj;//转换为泛型
                }
            }
            return t;//返回对象集合
        }

        /// <summary>
        /// 传入路径和对象 序列化对象保持xml 使用案例：XmlHelper.SerializeXml<List<User>>(file,list);
        /// </summary>
        /// <typeparam name="T">对象</typeparam>
        /// <param name="filePath">xml文件路径</param>
        /// <param name="t">对象参数</param>
        public static void SerializeXml<T>(string filePath, T t)
        {
            // An existing file is truncated, not appended to. Encoding.UTF8 writes a byte-order
            // mark at the start.
            using (var writer = new StreamWriter(filePath, false, Encoding.UTF8))
            {
                var serializer = new XmlSerializer(typeof(T));
                serializer.Serialize(writer, t);//将对象序例化为Xml
            }
        }
    }
}
