using System;
using System.Xml.Serialization;

namespace DortaRo.ZENDAZOEncryption
{
    /// <summary>
    /// 加密序列化实体
    /// </summary>
    [Serializable]
    [XmlRoot("result")]
    public class ZendazoEncryptionField
    {
        /// <summary>
        /// 加密集合
        /// </summary>		
        public string fields { get; set; }
    }
}
