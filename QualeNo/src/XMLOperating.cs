/*
 * Stores text values in small XML files laid out as Root, then section elements, then key elements
 * whose text is the value. It also removes entries from a printer-template section of
 * LocalConfig.xml. Every method shares the single xmlDoc field: public methods load the file into
 * it, and the private insert helpers append to that loaded document and save it back, so they must
 * run only after a Load or G_CreateXML. Names pass G_CheckXMLName first, and failures are reported
 * by message box and by returned message text rather than by thrown exceptions.
 */
using System;
using System.Text;

using System.Xml;
using System.Windows.Forms;
using System.IO;

namespace QualeNo
{
    /// <summary>
    /// XML操作辅助类
    /// </summary>
    public class XMLOperating
    {

        /// <summary>
        /// With no resolver set, loading does not fetch external DTDs or entities. G_CreateXML
        /// recreates the document the same way.
        /// </summary>
        XmlDocument     xmlDoc = new XmlDocument { XmlResolver = null };
        /// <summary>
        /// Scratch nodes reused by G_CreateXML and the insert helpers. No method reads them across
        /// calls.
        /// </summary>
        XmlElement      xmlEle;
        XmlNode         xmlNode;
        XmlText         xmlText;

        /// <summary>
        /// 获取程序相关内容
        /// </summary>
        /// <param name="strVersion">版本</param>
        /// <param name="strAuthor">作者</param>
        /// <param name="strCompany">公司</param>
        /// <param name="dteDate">时间</param>
        public void G_GetInfo(ref string strVersion,ref string strAuthor,ref string strCompany,ref DateTime dteDate)
        {
            // Only the version comes from the running application; the other outputs are fixed
            // values.
            strVersion = Application.ProductVersion;
            strAuthor = "王小林";
            strCompany = "";
            dteDate = Convert.ToDateTime("2011-01-1");

        }

        /// <summary>
        /// 删除打印机设置
        /// </summary>
        /// <param name="StringName"></param>
        public void RemoveTemplatesConfig(string StringName)
        {
            string filePath = Config.GetConfigPathByConfig() + "\\LocalConfig.xml";
            xmlDoc.Load(filePath);
            XmlNode xNode = xmlDoc.SelectSingleNode("Root");
            // The Root element and this section must exist, because SelectSingleNode returns null
            // otherwise and the next member access throws. Every child must also be an element,
            // since the cast throws on a text or comment node.
            XmlNodeList nodeList = xNode.SelectSingleNode("打印模板打印机设置").ChildNodes;
            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlElement xe = (XmlElement)nodeList.Item(i);
                // Children are matched by element name, and only the first match is removed. The
                // file is saved even when nothing matched.
                if (xe.Name.Equals(StringName))
                {

                    xNode.SelectSingleNode("打印模板打印机设置").RemoveChild(xe);
                    break;

                }
            }

            xmlDoc.Save(filePath);
        }

        /// <summary>
        /// 读取最近用户XML
        /// </summary>
        /// <param name="strSegment">节</param>
        /// <param name="strKey">键</param>
        /// <param name="strDefaultString">默认即如果没有 设置 的 值</param>
        /// <returns></returns>
        public string G_GetRecentXML(string strSegment, string strKey, string strDefaultString)
        {
            // Both Recent.xml methods fix the file to Recent.xml in the configuration folder and
            // pass through to G_GetXml or G_WriteXML.
            return G_GetXml(Config.GetConfigPathByConfig() + "\\Recent.xml", strSegment, strKey, strDefaultString);
        }

        /// <summary>
        /// 写入最近用户XML
        /// </summary>
        /// <param name="strSegment">节</param>
        /// <param name="strKey">键</param>
        /// <param name="strValue">值</param>
        public string G_WriteRecentXML(string strSegment, string strKey, string strValue)
        {
            return G_WriteXML(Config.GetConfigPathByConfig()+ "\\Recent.xml", strSegment, strKey, strValue);
        }

        /// <summary>
        ///  写入XML
        /// </summary>
        /// <param name="strFileName">文件名</param>
        /// <param name="strSegment">节</param>
        /// <param name="strKey">键</param>
        /// <param name="strValue">值</param>
        public string G_WriteXML(string strFileName, string strSegment, string strKey, string strValue)
        {

            //节是否存在

            if (strValue == null)
                strValue = "";


            // Returns "1" on success, the validation text for a bad name, or the exception text. A
            // null value is stored as an empty string.
            if (!G_CheckXMLName(strSegment))
                return "XML中存在不符合语法的字符！";

            // A digit-first key is kept as G_GetXml reads it, e.g. "3Tpl" as "ZENDAZO_3Tpl".
            if (strKey.Length > 0 && strKey[0] > 47 && strKey[0] < 58)
                strKey = "ZENDAZO_" + strKey;

            // An empty key skips the prefix step but then throws in G_CheckXMLName, outside the
            // try block.
            if (!G_CheckXMLName(strKey))
                return "XML中存在不符合语法的字符！";

            try
            {
                if (!File.Exists(strFileName))
                    //文件不存在 创建Xml文件
                    G_CreateXML(strFileName);

                xmlDoc.Load(strFileName);
                // Item(1) is Root, because G_CreateXML writes the XML declaration as child 0. A
                // file without a declaration has no child 1, and this line throws into the catch
                // below.
                if (xmlDoc.ChildNodes.Item(1).SelectNodes(strSegment).Count != 0)
                {
                    // The indexer returns the first child element with that name, so if sections
                    // are duplicated only the first one is searched.
                    if (xmlDoc.ChildNodes.Item(1)[strSegment].SelectNodes(strKey).Count != 0)
                    {
                        //节和值都存在
                        if (strValue == null)
                        {
                            if (xmlDoc.ChildNodes.Item(1)[strSegment].ChildNodes.Count == 1)
                            {
                                xmlDoc.ChildNodes[1].RemoveChild(xmlDoc.ChildNodes[1][strSegment]);
                            }
                            else
                            {
                                xmlDoc.ChildNodes[1][strSegment].RemoveChild(xmlDoc.ChildNodes[1][strSegment][strKey]);
                            }
                        }
                        else
                        {
                            // An existing key's text is overwritten: writing "B" over <Tpl>A</Tpl>
                            // leaves <Tpl>B</Tpl>.
                            xmlDoc.ChildNodes[1][strSegment][strKey].InnerText = strValue;
                        }
                        xmlDoc.Save(strFileName);
                    }
                    else
                    {
                        //节存在，值不存在
                        G_InsertValue(strFileName, strSegment, strKey, strValue);
                    }
                }
                else
                {
                    //节和值都不存在
                    G_InsertSegment(strFileName, strSegment);
                    // Each helper saves the file itself, so this path writes the file twice.
                    G_InsertValue(strFileName, strSegment, strKey, strValue);
                }
                // The helpers catch and show their own errors, so "1" is returned even if an
                // insert inside them failed.
                return "1";
            }
            catch (Exception e)
            {

                MessageBox.Show(e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return e.Message;
            }

        }

        /// <summary>
        /// 获取或创建的XML
        /// </summary>
        /// <param name="strFileName">文件名</param>
        /// <param name="strSegment">节</param>
        /// <param name="strKey">键</param>
        /// <param name="strAnyString">如果获取的值为空 返回这个默认值</param>
        /// <returns></returns>
        public string G_GetXml(string strFileName, string strSegment, string strKey, string strAnyString)
        {

            //节和值都不存在，创建之

            if (!G_CheckXMLName(strSegment))
                return "XML中存在不符合语法的字符！";

            //判断开头是否为数字 ，若是加EDB_
            char c = strKey[0];
            // A key starting with a digit '0'-'9' (codes 48–57) is prefixed so it becomes a legal
            // element name, e.g. "3Tpl" becomes "ZENDAZO_3Tpl". strKey must not be empty, since
            // strKey[0] throws on an empty string.
            if (c > 47 && c < 58)
            {
                strKey = "ZENDAZO_" + strKey;
            }
            // A read against a missing file creates it and stores the default, so the default is
            // both saved and returned.
            if (!File.Exists(strFileName))
            {
                //文件不存在 创建Xml文件
                G_CreateXML(strFileName);
                xmlDoc.Load(strFileName);
                G_InsertSegment(strFileName, strSegment);
                G_InsertValue(strFileName, strSegment, strKey, strAnyString);
                return strAnyString;
            }
            else
            {
                //文件存在，查找结点
                try
                {

                    xmlDoc.Load(strFileName);
                    // For a missing section or key, the default is written into the file and
                    // returned. For example, reading key Size with default "X" from a section
                    // without it appends <Size>X</Size> and returns "X".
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
                    // An existing key returns its text, which may be empty; the default is used
                    // only when the element is missing.
                    return xmlDoc.ChildNodes.Item(1)[strSegment][strKey].InnerText;
                }
                catch (Exception e)
                {

                    MessageBox.Show(e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // The exception message is returned in place of a value, as is the validation
                    // text above, so callers receive that text as the setting.
                    return e.Message;

                }

            }

        }

        /// <summary>
        /// 在XML中创建 XMl文件
        /// </summary>
        /// <param name="strFile">文件名</param>
        private void G_CreateXML(string strFile)
        {
            try
            {
                // The file's folder ("C:\cfg\Recent.xml" gives "C:\cfg", on Linux the separators
                // mapped) is created if missing.
                string strFolder = Path.GetDirectoryName(strFile.Replace('\\', Path.DirectorySeparatorChar));

                if (!Directory.Exists(strFolder))
                {
                    Directory.CreateDirectory(strFolder); 
                }

                xmlDoc = new XmlDocument { XmlResolver = null };
                // The declaration becomes child 0 and Root child 1, the position every other
                // method reads with Item(1).
                xmlNode = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmlDoc.AppendChild(xmlNode);
                xmlEle = xmlDoc.CreateElement("Root");
                // The empty text node gives Root a child, so Root is saved as a start and end tag
                // rather than a self-closing tag. G_InsertSegment does the same for sections.
                xmlText = xmlDoc.CreateTextNode("");
                xmlEle.AppendChild(xmlText);
                xmlDoc.AppendChild(xmlEle);

                xmlDoc.Save(strFile);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 插入节点
        /// </summary>
        /// <param name="strFileName">文件名</param>
        /// <param name="strSegmentName">节点名</param>
        private void G_InsertSegment(string strFileName, string strSegmentName)
        {

            if (!G_CheckXMLName(strSegmentName))
                return;

            try
            {

                xmlEle = xmlDoc.CreateElement(strSegmentName);
                xmlText = xmlDoc.CreateTextNode("");
                xmlEle.AppendChild(xmlText);
                // Appends without checking for a same-named section, so callers look it up first;
                // a second call would add a duplicate that the indexer never reaches.
                xmlDoc.ChildNodes.Item(1).AppendChild(xmlEle);
                xmlDoc.Save(strFileName);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

        }

        /// <summary>
        /// 插入值
        /// </summary>
        /// <param name="strFileName">文件名</param>
        /// <param name="strSegment">节名</param>
        /// <param name="strKey">键</param>
        /// <param name="strValue">值</param>
        private void G_InsertValue(string strFileName, string strSegment, string strKey, string strValue)
        {

            if (!G_CheckXMLName(strSegment))
                return;
            if (!G_CheckXMLName(strKey))
                return;

            try
            {
                xmlEle = xmlDoc.CreateElement(strKey);
                xmlText = xmlDoc.CreateTextNode(strValue);
                xmlEle.AppendChild(xmlText);
                // The indexer returns null for a missing section, and the resulting exception is
                // caught and shown below, leaving the file unchanged.
                xmlDoc.ChildNodes.Item(1)[strSegment].AppendChild(xmlEle);

                xmlDoc.Save(strFileName);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            }
        }

        /// <summary>
        /// 检查XML中 节和键的是否符合XML的语法规则
        /// </summary>
        /// <param name="strName">字符串</param>
        /// <returns>true符合 false不符合</returns>
        private bool G_CheckXMLName(string strName)
        {

            //第一个字符不能是 "."
            if (strName.Substring(0, 1) == ".")
            {
                // Every check reads the first character, so an empty name throws here rather than
                // returning false. A rejected name shows a message box before false is returned.
                MessageBox.Show("XML存储时不允许用 . 开头！(" + strName + ")", "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            //开头不是字母或汉字
            if (strName.Substring(0, 1) == "_")
            {
                MessageBox.Show("XML存储时不允许用 _ 开头！(" + strName + ")", "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            char[] cc = strName.ToCharArray();

            // Codes 48 to 57 are '0' to '9'. Keys reach this check already prefixed by G_WriteXML
            // or G_GetXml, so only digit-first section names are rejected.
            if (cc[0] >= 48 && cc[0] <= 57)
            {
                MessageBox.Show("XML存储时不允许用 数字 开头！(" + strName + ")", "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            //文件名名的不能以 "xml"开头会报错
            if (strName.Length > 3)
            {
                // Because of the length test, the bare name "xml" passes, while "xmlA" or
                // "XMLData" is rejected.
                if (strName.Substring(0, 3).ToLower() == "xml")
                {
                    MessageBox.Show("XML存储时不允许用 xml 开头！(" + strName + ")", "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            //不能有空格
            if (strName.IndexOf(" ") >= 0)
            {
                // Only spaces are looked for. Other characters not allowed in XML names are not
                // rejected here and make CreateElement throw an XmlException.
                MessageBox.Show("XML存储时不允许用存在空格！(" + strName + ")", "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            //不能以冒号开头
            if (strName.Substring(0, 1) == ":")
            {
                MessageBox.Show("XML存储时不允许用 : 开头！(" + strName + ")", "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            //符合 则 返回true
            return true;
        }

        private short ASC(char s)
        {
            byte[] temp = System.Text.Encoding.GetEncoding("GB2312").GetBytes(s.ToString());
            // Encodes the character in GB2312. A one-byte character such as 'A' returns its byte
            // value, 65; a two-byte result is combined high byte first.
            if (temp.Length == 2)
            {
                // Any lead byte of 0x80 or more pushes the sum past 32767, so the cast to short
                // wraps negative. For example, bytes 0x81 and 0x40 give 33088, returned as -32448.
                return (short)((temp[0] << 8) + temp[1]);
            }
            else
                return (short)temp[0];
        }

    }
}
