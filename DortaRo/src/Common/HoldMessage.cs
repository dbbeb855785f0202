/*
 * Data shapes for service replies: HoldMessage and HoldMessageList bind through XmlSerializer to
 * the XML roots platResponse and errRespnse, while BackHoldMessage carries the same five fields as
 * ErrMsg with no XML mapping.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DortaRo.Common
{
    [Serializable]
    [XmlRoot("platResponse")]
    public class HoldMessage
    {
        [XmlElement("platCode")]
        public string platCode { get; set; }
        [XmlElement("platMessage")]
        public string platMessage { get; set; }
    }
    [Serializable]
    [XmlRoot("errRespnse")]
    public class HoldMessageList
    {
        /// <summary>
        /// XmlArray names the wrapping errResult element and XmlArrayItem names each errMsg child
        /// inside it; the initializer leaves an empty list when the reply has no entries.
        /// </summary>
        [XmlArrayItem("errMsg")]
        [XmlArray("errResult")]
        public List<ErrMsg> errMsg { get; set; } = new List<ErrMsg>();
    }
    public class ErrMsg
    {
        /// <summary>
        /// 类型编号
        /// </summary>
        [XmlElement("funtionType")]
        public string funtionType { get; set; }
        /// <summary>
        /// 错误编号
        /// </summary>
        [XmlElement("errCode")]
        public string errCode { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        [XmlElement("errMessage")]
        public string errMessage { get; set; }
        /// <summary>
        /// 是否停止线程
        /// </summary>
        [XmlElement("isStopThread")]
        public string isStopThread { get; set; }
        /// <summary>
        /// 0失败
        /// </summary>
        [XmlElement("isSuccess")]
        public string  isSuccess { get; set; }

    }

    public class BackHoldMessage
    {
        /// <summary>
        /// Named functionType, unlike funtionType in ErrMsg, so the two types' property names
        /// differ at this field.
        /// </summary>
        public string functionType { get; set; }
        public string errCode { get; set; }
        public string errMessage { get; set; }
        public string isStopThread { get; set; }
        public string isSuccess { get; set; }
    }
}
