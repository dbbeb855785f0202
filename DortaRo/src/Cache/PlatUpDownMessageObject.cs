/*
 * Defines XmlSerializer shapes for a <result> document: repeated <messages> elements, each with a
 * platType string and repeated <message> elements holding isExist and msg strings.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DortaRo.Cache
{
    [Serializable]
    [XmlRoot("result")]
    public class PlatUpDownMessageObject
    {
        List<Messages> _messages;

        /// <summary>
        /// XmlElement puts each list item directly under &lt;result&gt; as a &lt;messages&gt;
        /// element, with no wrapping list element.
        /// </summary>
        [XmlElement("messages")]
        public List<Messages> messages
        {
            set { _messages = value; }
            get { return _messages; }
        }
    }
    public class Messages
    {
        string _platType;
        List<Message> _message;

        public string platType
        {
            set { _platType = value; }
            get { return _platType; }
        }
        [XmlElement("message")]
        public List<Message> message
        {
            set { _message = value; }
            get { return _message; }
        }
    }

    public class Message
    {
        string _isExist;
        string _msg;

        public string isExist
        {
            set { _isExist = value; }
            get { return _isExist; }
        }
        public string msg
        {
            set { _msg = value; }
            get { return _msg; }
        }
    }
}
