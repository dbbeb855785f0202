/*
 * Stores settings as XML on disk: a root element holds segment elements, each segment holds key
 * elements, and a key's text is its value. The read, write and remove paths load the file into the
 * one shared XmlDocument, change it and save it back. The private insert helpers append to that
 * in-memory document and save it, so they must run after a load or create. A read that finds no
 * file, segment or key writes the default value in where it can and returns that default.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Data;

namespace TALVENO.Helper
{
    public class XMLHelper
    {
        public static string xmlPath = "LRDDSettings.xml";

        /// <summary>
        /// Every method shares this document: each load replaces its content and G_CreateXML swaps
        /// in a new instance, so the insert helpers act on whatever was loaded last. With
        /// XmlResolver null, DTDs and external entities in a loaded file are not fetched.
        /// </summary>
        private XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
        private XmlElement xmlEle;
        private XmlNode xmlNode;
        private XmlText xmlText;

        /// <summary>
        /// 获取工程信息
        /// </summary>
        /// <param name="strVersion">版本</param>
        /// <param name="strAuthor">作者</param>
        /// <param name="strCompany">公司名称</param>
        /// <param name="dteDate">日期</param>
        public void G_GetInfo(ref String strVersion, ref String strAuthor, ref String strCompany, ref DateTime dteDate)
        {
            // The version comes from the running application; the other three outputs are fixed
            // literals, and the company is left empty.
            strVersion = System.Windows.Forms.Application.ProductVersion;
            strAuthor = "李华";
            strCompany = "";
            dteDate = System.Convert.ToDateTime("2012-04-09");
        }


        /// <summary>
        /// 移除一个节点
        /// </summary>
        /// <param name="StringName"></param>
        public void RemoveNode(string StringName)
        {
            // Uses the same my.xml as the Recent methods but finds the root by the name Root, not
            // by position. With no try block, a missing file, Root or 信息 element surfaces as an
            // exception to the caller.
            string strFileName = System.Windows.Forms.Application.StartupPath+"\\my.xml";
            xmlDoc.Load(strFileName);

            XmlNode xn = xmlDoc.SelectSingleNode("Root");
            XmlNodeList xnlist = xn.SelectSingleNode("信息").ChildNodes;
            for (int i = 0; i <= xnlist.Count - 1; i++)
            {
                // The cast expects every child of 信息 to be an element; a text or comment child
                // throws InvalidCastException.
                XmlElement xe = (XmlElement)xnlist.Item(i);
                if (xe.Name.Equals(StringName) == true)
                {
                    // The element is removed from the same segment it was found under.
                    xn.SelectSingleNode("信息").RemoveChild(xe);
                    // Only the first element with that name is removed, and the loop stops before
                    // the live child list shifts. If nothing matches, the file is saved unchanged.
                    break;
                }
            }
            xmlDoc.Save(strFileName);    


        }

        /// <summary>
        /// 获取XML中的值
        /// </summary>
        /// <param name="strSegment">段落标记</param>
        /// <param name="strKey">值的名称</param>
        /// <param name="strDefaultString">默认值(当但节点没有的情况，写入默认值到值)</param>
        /// <returns></returns>
        public string G_GetRecentXML(String strSegment, String strKey, String strDefaultString)
        {
            return G_GetXml(System.Windows.Forms.Application.StartupPath + "\\my.xml", strSegment, strKey, strDefaultString);
        }

        /// <summary>
        /// 写入XML到XML文件
        /// </summary>
        /// <param name="strSegment">段落</param>
        /// <param name="strKey">值的名称</param>
        /// <param name="strValue">值的内容</param>
        public string G_WriteRecentXML(String strSegment, String strKey, String strValue)
        {
            // Returns "1" on success and otherwise a message text, as G_WriteXML does.
            return G_WriteXML(System.Windows.Forms.Application.StartupPath + "\\my.xml", strSegment, strKey, strValue);
        }

        /// <summary>
        /// 写入XML内容
        /// </summary>
        /// <param name="strFileName">XML文件路径</param>
        /// <param name="strSegment">段落</param>
        /// <param name="strKey">值的名称</param>
        /// <param name="strValue">值的内容</param>
        /// <returns></returns>
        public string G_WriteXML(String strFileName, String strSegment, String strKey, String strValue)
        {
            if (strValue == null) strValue = "";
            // The first character is read before any check, so an empty key throws
            // IndexOutOfRangeException here, outside the try block.
            char c = strKey[0];
            // Keys starting with '0' to '9' get the EDB_ prefix so they pass the digit rule in
            // G_CheckXMLName: key 3Rate is stored as EDB_3Rate, and G_GetXml adds the same prefix
            // so that reads find it.
            if (c > '/' && c < ':') strKey = "EDB_" + strKey;
            //检查主节点的名称合法性
            if (!G_CheckXMLName(strSegment)) return "XML中存在不符合语法的字符！";
            //检查子节点的名称合法性
            if (!G_CheckXMLName(strKey)) return "XML中存在不符合语法的字符！";

            try
            {
                if (!File.Exists(strFileName)) G_CreateXML(strFileName);//如果文件不存在则直接创建一个

                xmlDoc.Load(strFileName);//再读一次文件
                // Item(1) expects the layout G_CreateXML writes, with the declaration at index 0
                // and the root at 1. SelectNodes treats the segment name as an XPath step below
                // the root.
                if (xmlDoc.ChildNodes.Item(1).SelectNodes(strSegment).Count != 0)//判断是否存在主节点
                {
                    // The string indexer returns the first child element with that name, so when
                    // names repeat only the first is read or changed.
                    if (xmlDoc.ChildNodes.Item(1)[strSegment].SelectNodes(strKey).Count != 0)//判断主节点里面是否存在当前赋值的子节点
                    {
                        if (strValue == null)///当值是空的时候
                        {
                            //当选中的节点只有一个的时候
                            if (xmlDoc.ChildNodes.Item(1)[strSegment].ChildNodes.Count == 1)
                            {
                                xmlDoc.ChildNodes[1].RemoveChild(xmlDoc.ChildNodes[1][strSegment]);
                            }
                            else
                            {
                            xmlDoc.ChildNodes[1][strSegment].RemoveChild(xmlDoc.ChildNodes[1][strSegment][strKey]);//移除子节点
                        }

                        }
                        else
                        {
                            // Setting InnerText replaces the key's children with one text node
                            // holding the new value.
                            xmlDoc.ChildNodes.Item(1)[strSegment][strKey].InnerText = strValue;//当存在子节点
                        }
                        xmlDoc.Save(strFileName);
                    }
                    else
                    {
                        // The key is absent: G_InsertValue appends it to the document just loaded
                        // and saves the file.
                        G_InsertValue(strFileName, strSegment, strKey, strValue);
                    }
                }
                else
                {
                    // The segment is added first because G_InsertValue looks the segment up by
                    // name. Without it the indexer gives null and the append fails inside
                    // G_InsertValue's catch.
                    G_InsertSegment(strFileName, strSegment);
                    G_InsertValue(strFileName, strSegment, strKey, strValue);
                }

                // "1" is returned even when an insert helper failed, because those helpers catch
                // and show their own errors.
                return "1";
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return e.Message;
            }
        }

        /// <summary>
        /// 获取XML中的值
        /// </summary>
        /// <param name="strFileName">XML文件路径</param>
        /// <param name="strSegment">段落标记</param>
        /// <param name="strKey">值的名称</param>
        /// <param name="strAnyString">默认值</param>
        /// <returns></returns>
        public string G_GetXml(String strFileName, String strSegment, String strKey, String strAnyString)
        {
            // An invalid segment returns the warning text in the value's place. The key is checked
            // only by G_InsertValue, when it has to be written.
            if (!G_CheckXMLName(strSegment)) return ("XML中存在不符合语法的字符！");

            char c = strKey[0];
            if (c > '/' && c < ':')
            {
                strKey = "EDB_" + strKey;
            }

            if (!File.Exists(strFileName))
            {
                G_CreateXML(strFileName);
                // G_CreateXML shows its errors without rethrowing them, so existence is checked
                // again; if the file still does not exist, the default is returned and nothing is
                // written.
                if (!File.Exists(strFileName)) return strAnyString;
                xmlDoc.Load(strFileName);
                G_InsertSegment(strFileName, strSegment);
                G_InsertValue(strFileName, strSegment, strKey, strAnyString);
                return strAnyString;
            }

            try
            {
                xmlDoc.Load(strFileName);
                if (xmlDoc.ChildNodes.Item(1).SelectNodes(strSegment).Count == 0)
                {
                    G_InsertSegment(strFileName, strSegment);
                    G_InsertValue(strFileName, strSegment, strKey, strAnyString);
                    return strAnyString;
                }

                if (xmlDoc.ChildNodes.Item(1)[strSegment].SelectNodes(strKey).Count == 0)
                {
                    G_InsertValue(strFileName, strSegment, strKey, strAnyString);
                    return strAnyString;
                }

                // InnerText joins all text under the key, so a key that holds child elements
                // returns their text run together.
                return xmlDoc.ChildNodes.Item(1)[strSegment][strKey].InnerText;
            }
            catch (Exception mye)
            {
                MessageBox.Show(mye.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return mye.Message;
            }
        }


        /// <summary>
        /// 创建具有XML声明和根节点的XML文档
        /// </summary>
        /// <param name="strFile"></param>
        private void G_CreateXML(String strFile)
        {
            try
            {
                // The shared document is replaced. The file gets a UTF-8 declaration followed by a
                // Root element, the layout the Item(1) lookups rely on.
                xmlDoc = new XmlDocument { XmlResolver = null };
                xmlNode = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmlDoc.AppendChild(xmlNode);
                xmlEle = xmlDoc.CreateElement("Root");
                // The empty text child keeps Root from being saved as a self-closing tag.
                xmlText = xmlDoc.CreateTextNode("");
                xmlEle.AppendChild(xmlText);
                xmlDoc.AppendChild(xmlEle);
                xmlDoc.Save(strFile);
            }
            catch (Exception myException)
            {
                MessageBox.Show(myException.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 创建主节点
        /// </summary>
        /// <param name="strFileName">文件的路径</param>
        /// <param name="strSegmentName">主节点名称</param>
        private void G_InsertSegment(String strFileName, String strSegmentName)
        {
            if (!G_CheckXMLName(strSegmentName))
            { return; }

            try
            {
                // Each call appends a new segment, even when one with that name already exists.
                // The shown callers check first, and a duplicate would stay hidden behind the
                // first by the name indexer.
                xmlEle = xmlDoc.CreateElement(strSegmentName);
                xmlText = xmlDoc.CreateTextNode("");
                xmlEle.AppendChild(xmlText);
                // The whole in-memory document is saved, so the file must have been loaded or
                // created first.
                xmlDoc.ChildNodes.Item(1).AppendChild(xmlEle);
                xmlDoc.Save(strFileName);
            }
            catch (Exception mye)
            {
                MessageBox.Show(mye.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 创建子节点
        /// </summary>
        /// <param name="strFileName">文件的路径</param>
        /// <param name="strSegment">主节点名称</param>
        /// <param name="strKey">子节点名称</param>
        /// <param name="strValue">子节点值</param>
        private void G_InsertValue(String strFileName, String strSegment, String strKey, String strValue)
        {
            if (!G_CheckXMLName(strSegment)) return;
            if (!G_CheckXMLName(strKey))
            { return; }

            try
            {
                xmlEle = xmlDoc.CreateElement(strKey);
                xmlText = xmlDoc.CreateTextNode(strValue);
                xmlEle.AppendChild(xmlText);
                // The segment must already exist; otherwise the indexer gives null and the append
                // throws into the catch below.
                xmlDoc.ChildNodes.Item(1)[strSegment].AppendChild(xmlEle);
                xmlDoc.Save(strFileName);
            }
            catch (Exception mye)
            {
                MessageBox.Show(mye.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 检查XML的语法正确性
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        private bool G_CheckXMLName(String strName)
        {
            // Substring(0, 1) needs at least one character: an empty name throws
            // ArgumentOutOfRangeException. The rules run in order (., _, digit, xml, space, :),
            // and the first match shows its warning and returns false.
            if (strName.Substring(0, 1) == ".")
            {
                MessageBox.Show("XML存储时不允许用 . 开头！(" + strName + ")", "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            else if (strName.Substring(0, 1) == "_")
            {
                MessageBox.Show("XML存储时不允许用 _ 开头！(" + strName + ")", "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            else
            {
                char[] c = strName.ToCharArray();
                if (c[0] >= '0' && c[0] <= '9')
                {
                    MessageBox.Show("XML存储时不允许用 数字 开头！(" + strName + ")", "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // The xml prefix is tested only on names longer than three characters: XmlA is
                // rejected, while xml itself passes.
                if (strName.Length > 3)
                {
                    if (strName.Substring(0, 3).ToLower() == "xml")
                    {
                        MessageBox.Show("XML存储时不允许用 xml 开头！(" + strName + ")", "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }

                if (strName.IndexOf(" ") >= 0)
                {
                    MessageBox.Show("XML存储时不允许用存在空格！(" + strName + ")", "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                if (strName.Substring(0, 1) == ":")
                {
                    MessageBox.Show("XML存储时不允许用 : 开头！(" + strName + ")", "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                return true;
            }
        }

        private Int16 ASC(char s)
        {
            // Encodes the character with the GB2312 code page. A two-byte result is packed high
            // byte first and cast to Int16, so bytes 0xB0 0xA1 give 0xB0A1 = 45217, which wraps to
            // -20319. A one-byte result is returned unchanged.
            byte[] bytes = System.Text.Encoding.GetEncoding("GB2312").GetBytes(s.ToString());
            if (bytes.Length == 2)
            {
                return (Int16)((bytes[0] << 8) + bytes[1]);
            }
            else
            {
                return bytes[0];
            }
        }
    }

}
