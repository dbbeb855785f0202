/*
 * Persists a fixed set of six sound settings to an XML file under the configuration folder's YH
 * subfolder and reads them back. XmlWrite maps path[0] through path[5] onto six named child
 * elements of the root, and creates the file with those elements when it does not exist. XmlRead
 * returns the values in the same index order, so the two methods must keep the same
 * element-to-index mapping. Both report failure by return value rather than by exception: false
 * from the writer, null from the reader.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;
using TALVENO.Helper;

namespace PelnoTix.Helper
{
    class XMLConfigFileOperation
    {
        /// <summary>
        /// Static, so a file name set through the instance property also changes the file that both
        /// static methods use.
        /// </summary>
        private static string xmlFileName = "SoundConfigFile.xml";

        public string XmlFileName
        {
            get { return XMLConfigFileOperation.xmlFileName; }
            set { XMLConfigFileOperation.xmlFileName = value; }
        }
        //-------------------------------------------------------------
        //Action:  XmlWrite 写入xml
        //Return:  成功返回true，失败返回false
        //-------------------------------------------------------------
        public static bool XmlWrite(string[] path)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // The config path and the combined "YH" part are joined by plain string
                // concatenation, so no separator is added between them.
                string strFileName = ZendazoPublic.GetConfigPath() + Path.Combine("YH", XMLConfigFileOperation.xmlFileName);
                if (!File.Exists(strFileName))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                    sb.AppendLine("<自定义声音>");
                    sb.AppendLine("</自定义声音>");
                    // The declaration and an empty root are parsed from text; the six children are
                    // then appended empty and filled by name below.
                    doc.LoadXml(sb.ToString());
                    System.Xml.XmlElement childRoot = doc.DocumentElement;
                    childRoot.AppendChild(doc.CreateElement("单品通过"));
                    childRoot.AppendChild(doc.CreateElement("单品未通过"));
                    childRoot.AppendChild(doc.CreateElement("验货完成"));
                    childRoot.AppendChild(doc.CreateElement("找到快递单"));
                    childRoot.AppendChild(doc.CreateElement("提交失败"));
                    childRoot.AppendChild(doc.CreateElement("声音类型"));
                    // path needs at least six entries; with fewer, the index throws before Save,
                    // the catch returns false and no file is written.
                    childRoot.SelectSingleNode("单品通过").InnerText = path[0];
                    childRoot.SelectSingleNode("单品未通过").InnerText = path[1];
                    childRoot.SelectSingleNode("验货完成").InnerText = path[2];
                    childRoot.SelectSingleNode("找到快递单").InnerText = path[3];
                    childRoot.SelectSingleNode("提交失败").InnerText = path[4];
                    childRoot.SelectSingleNode("声音类型").InnerText = path[5];
                    doc.Save(strFileName);

                }
                else
                {
                    doc.Load(strFileName);
                    XmlElement root = doc.DocumentElement;
                    // An existing file must already hold all six elements, since SelectSingleNode
                    // returns null for a missing one and the resulting exception makes the method
                    // return false without saving.
                    root.SelectSingleNode("单品通过").InnerText = path[0];
                    root.SelectSingleNode("单品未通过").InnerText = path[1];
                    root.SelectSingleNode("验货完成").InnerText = path[2];
                    root.SelectSingleNode("找到快递单").InnerText = path[3];
                    root.SelectSingleNode("提交失败").InnerText = path[4];
                    root.SelectSingleNode("声音类型").InnerText = path[5];
                    doc.Save(strFileName);
                }
                
                return true;
            }
            catch(Exception ex)
            {
                return false;
            }

 
        }
        //-------------------------------------------------------------
        //Action:  XmlRead 读取xml
        //Return:  返回读取的声音配置，失败返回null
        //-------------------------------------------------------------
        public static string[] XmlRead()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                string strFileName = ZendazoPublic.GetConfigPath() + Path.Combine("YH", XMLConfigFileOperation.xmlFileName);
                if (!File.Exists(strFileName))
                {
                    return null;
                }
                else
                {
                    doc.Load(strFileName);
                    XmlElement root = doc.DocumentElement;
                    // Index order matches XmlWrite, so newXmlMsg[i] is the value that was written
                    // from path[i].
                    string[] newXmlMsg = new string[6];
                    newXmlMsg[0] = root.SelectSingleNode("单品通过").InnerText;
                    newXmlMsg[1] = root.SelectSingleNode("单品未通过").InnerText;
                    newXmlMsg[2] = root.SelectSingleNode("验货完成").InnerText;
                    newXmlMsg[3] = root.SelectSingleNode("找到快递单").InnerText;
                    newXmlMsg[4] = root.SelectSingleNode("提交失败").InnerText;
                    newXmlMsg[5] = root.SelectSingleNode("声音类型").InnerText;
                    return newXmlMsg;
                }

            }
            catch(Exception ex)
            {
                return null;
            }
            
        }
    }
}
