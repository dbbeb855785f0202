/*
 * Stores string values in a two-level XML file, a Root element holding segment elements that hold
 * key elements, and reads them back with a default. G_GetXml and G_WriteXML validate the names and
 * create the file when it is missing. They then load it into the shared xmlDoc field and either
 * read or overwrite the key, or call G_InsertSegment and G_InsertValue to add what is missing.
 * Those insert helpers work on whatever xmlDoc currently holds and save it straight to the file,
 * so the caller must load the same file first. The two public methods return caught failures as
 * message strings instead of throwing.
 */
using System;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.IO;

namespace PelnoTix.Helper
{
    public class XMLHelper
    {
        /// <summary>
        /// Shared by every method of the instance: the public methods load it, G_CreateXML replaces
        /// it, and the insert helpers modify and save it, so one instance works on one document at
        /// a time.
        /// </summary>
        XmlDocument xmlDoc = new XmlDocument();
        /// <summary>
        /// Scratch fields reused by the create and insert methods; each holds only the node most
        /// recently built.
        /// </summary>
        XmlElement xmlEle;
        XmlNode xmlNode;
        XmlText xmlText;

        /// <summary>
        /// 获取版本信息
        /// </summary>
        /// <returns>None</returns>
        public void G_GetInfo(ref string strVersion, ref string strAuthor, ref string strCompany, ref DateTime dteDate)
        {
            // Only the version comes from the running application; the other three outputs are
            // fixed values.
            strVersion = Application.ProductVersion; //设置版本
            strAuthor = "李明"; //设置开发人员编号
            strCompany = ""; //设置开发单位
            dteDate = Convert.ToDateTime("2012-04-09"); //设置开发日期
        }

        //-------------------------------------------------------------
        //Action:  G_GetRecentXML 取得最近使用项
        // Params:          
        //          strSegment  XML中存储 的节段名
        //          strKey         XML中存储 的键值名称
        //          strDefaultString   XML中未找到时 读取的默认值
        //Return:  XML中存储信息
        //-------------------------------------------------------------
        public string G_GetRecentXML(string strSegment, string strKey, string strDefaultString)
        {
            // Reads from my.xml in the application's startup folder, joined with a backslash.
            return G_GetXml(Application.StartupPath + "\\my.xml", strSegment, strKey, strDefaultString);
        }

        //-------------------------------------------------------------
        //Action:  G_WriteRecentXML 存储最近使用项
        // Params:          
        //          strSegment  XML中存储 的节段名
        //          strKey         XML中存储 的键值名称
        //          strValue         XML中存储 的值
        //Return:  是否存储成功
        //-------------------------------------------------------------
        public string G_WriteRecentXML(string strSegment, string strKey, string strValue)
        {
            // Returns "1" on success, as G_WriteXML does.
            return G_WriteXML(Application.StartupPath + "\\my.xml", strSegment, strKey, strValue);
        }

        //-------------------------------------------------------------
        //Action:  G_WriteXML XML中存储某内容
        // Params:          
        //          strFileName   XML的文件路径名
        //          strSegment  XML中存储 的节段名
        //          strKey         XML中存储 的键值名称
        //          strValue         XML中存储 的值
        //Return:  是否存储成功
        //-------------------------------------------------------------
        public string G_WriteXML(string strFileName, string strSegment, string strKey, string strValue)
        {
            //设置默认值
            if(strValue ==null)
            {
                // A null value is stored as empty text.
                strValue ="";
            }
            char Mychar = strKey[0];
            // The prefix is added before the name checks below, so a key like "5" passes them as
            // ZENDAZO_5, the same name G_GetXml looks up.
            if ((Mychar > '/') && (Mychar < ':')) strKey = "ZENDAZO_" + strKey;
            //获取名称后检查合法性
            if (this.G_CheckXMLName(strSegment) == false)
            {
                return "XML中存在不符合语法的字符！";
            }
            if (this.G_CheckXMLName(strKey) == false)
            {
                return "XML中存在不符合语法的字符！";
            }

            try
            {
                if (File.Exists(strFileName) == false)
                {
                    this.G_CreateXML(strFileName);
                }

                xmlDoc.Load(strFileName);
                // ChildNodes.Item(1) is the Root element because the declaration is node 0, which
                // is how G_CreateXML writes the file; SelectNodes treats the segment name as an
                // XPath expression relative to Root.
                if (xmlDoc.ChildNodes.Item(1).SelectNodes(strSegment).Count != 0)
                {
                    // The string indexer returns the first child element with that name, so with
                    // duplicate keys only the first is read or changed.
                    if (xmlDoc.ChildNodes.Item(1)[strSegment].SelectNodes(strKey).Count != 0)
                    {
                        xmlDoc.ChildNodes[1][strSegment][strKey].InnerText = strValue;
                        
                        xmlDoc.Save(strFileName);
                    }
                    else
                    {
                        this.G_InsertValue(strFileName, strSegment, strKey, strValue);
                    }
                }
                else
                {
                    // The segment must be inserted first, because G_InsertValue looks it up in
                    // xmlDoc and attaches the key to it.
                    this.G_InsertSegment(strFileName, strSegment);
                    this.G_InsertValue(strFileName, strSegment, strKey, strValue);
                }
                // Success is the string "1"; every other return from this method is a message
                // text.
                return "1";
            }
            catch(Exception eError)
            {
                MessageBox.Show(eError.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return eError.Message;
            }

        }

        //-------------------------------------------------------------
        //Action:  G_GetXml XML中获取某内容
        // Params:          
        //          strFileName   XML的文件路径名
        //          strSegment  XML中存储 的节段名
        //          strKey         XML中存储 的键值名称
        //          strAnyString         XML中未发现时 保存的默认值
        //Return:  XML中存储信息
        //-------------------------------------------------------------
        public string G_GetXml(string strFileName, string strSegment, string strKey, string strAnyString)
        {
            //获取名称后检查合法性
            if (this.G_CheckXMLName(strSegment) == false)
            {
                return "XML中存在不符合语法的字符！";
            }
            char Mychar = strKey[0];
            // The range check is '0' to '9', so a key like "5" becomes "ZENDAZO_5", as in
            // G_WriteXML.
            if ((Mychar > '/') && (Mychar < ':'))
            {
                strKey = "ZENDAZO_" + strKey;
            }
            // The missing-file path runs outside the try; when the file cannot be created,
            // G_CreateXML shows the error and the default is returned.
            if (File.Exists(strFileName) == false)
            {
                this.G_CreateXML(strFileName);
                if (File.Exists(strFileName) == false) return strAnyString;
                // The new, nearly empty file is loaded so the insert helpers append the segment
                // and the default value to it, which lets a later read find the key.
                xmlDoc.Load(strFileName);
                this.G_InsertSegment(strFileName, strSegment);
                this.G_InsertValue(strFileName, strSegment, strKey, strAnyString);
                return strAnyString;
            }

            try
            {
                xmlDoc.Load(strFileName);
                
                // A missing segment or key is created holding the default, so a first read of an
                // unknown setting also writes it; e.g. reading segment A, key B, default "x" from
                // a file without A adds <A><B>x</B></A> under Root and returns "x".
                if(xmlDoc.ChildNodes.Item(1).SelectNodes(strSegment).Count==0)
                {
                    this.G_InsertSegment(strFileName, strSegment);
                    this.G_InsertValue(strFileName, strSegment, strKey, strAnyString);
                    return strAnyString;
                }

                if(xmlDoc.ChildNodes.Item(1)[strSegment].SelectNodes(strKey).Count==0)
                {
                    this.G_InsertValue(strFileName, strSegment, strKey, strAnyString);
                    return strAnyString;
                }
                // Found keys return their text; the exception path below also returns a string,
                // the exception message, in place of a value.
                return xmlDoc.ChildNodes.Item(1)[strSegment][strKey].InnerText;
                
            }
            catch(Exception eError)
            {
                MessageBox.Show(eError.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return eError.Message;
            }
            
        }

        //-------------------------------------------------------------
        //Action:  G_CreateXML 在指定的路径上创建指定的XML文件
        // Params:          
        //          strFile   
        //Return:  None
        //-------------------------------------------------------------
        private void G_CreateXML(string strFile)
        {
            try
            {
                // The shared document is replaced, discarding whatever was loaded, and the file
                // gets a UTF-8 declaration followed by an empty Root element.
                xmlDoc = new XmlDocument();
                xmlNode = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmlDoc.AppendChild(xmlNode);
                xmlEle = xmlDoc.CreateElement("Root");
                xmlText = xmlDoc.CreateTextNode("");
                xmlEle.AppendChild(xmlText);
                xmlDoc.AppendChild(xmlEle);
                xmlDoc.Save(strFile);
            }
            catch(Exception eError)
            {
                MessageBox.Show(eError.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        //-------------------------------------------------------------
        //Action:  G_InsertSegment 在XML中插入节段
        // Params:          
        //          strFileName   
        //          strSegmentName   
        //Return:  None
        //-------------------------------------------------------------
        private void G_InsertSegment(string strFileName, string strSegmentName)
        {
            // An invalid name returns silently here, after G_CheckXMLName has shown its message,
            // leaving the file unchanged.
            if (this.G_CheckXMLName(strSegmentName) == false)
            {
                return;
            }

            try
            {
                xmlEle = xmlDoc.CreateElement(strSegmentName);
                xmlText = xmlDoc.CreateTextNode("");
                xmlEle.AppendChild(xmlText);
                // Appended under node 1, which is Root in files made by G_CreateXML; the whole
                // current document is then saved over the file.
                xmlDoc.ChildNodes.Item(1).AppendChild(xmlEle);
                xmlDoc.Save(strFileName);
            }
            catch(Exception eError)
            {
                MessageBox.Show(eError.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            
        }

        //-------------------------------------------------------------
        //Action:  G_InsertValue 在XML插入某内容
        // Params:          
        //          strFileName   
        //          strSegment   
        //          strKey   
        //          strValue   
        //Return:  None
        //-------------------------------------------------------------
        private void G_InsertValue(string strFileName, string strSegment, string strKey, string strValue)
        {
            if (this.G_CheckXMLName(strSegment) == false)
            {
                return;
            }
            if(this.G_CheckXMLName(strKey)==false)
            {
                return;
            }

            try
            {
                xmlEle = xmlDoc.CreateElement(strKey);
                xmlText = xmlDoc.CreateTextNode(strValue);
                xmlEle.AppendChild(xmlText);
                // The segment must already exist in xmlDoc; if it does not, the indexer yields
                // null, the append throws and the error is shown without saving.
                xmlDoc.ChildNodes.Item(1)[strSegment].AppendChild(xmlEle);
                xmlDoc.Save(strFileName);
            }
            catch(Exception eError)
            {
                MessageBox.Show(eError.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        //-------------------------------------------------------------
        //Action:  G_CheckXMLName 检查名称的合法性
        // Params:          
        //          strName   
        //Return:  True：合法   False：非法
        //-------------------------------------------------------------
        private bool G_CheckXMLName(string strName)
        {
            // Rejects names that start with '.', '_', a digit or ':', that contain a space, or
            // that start with "xml" in any letter case; each rejection shows its own message box
            // before returning false.
            if(strName.Substring(0,1)==".")
            {
                MessageBox.Show("XML存储时不允许用 . 开头！(" + strName + ")", "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            else if(strName.Substring(0,1)=="_")
            {
                MessageBox.Show("XML存储时不允许用 _ 开头！(" + strName + ")", "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }else{
                char[] myCharName = strName.ToCharArray();
                if ((myCharName[0] >= '0') && (myCharName[0] <= '9'))
                {
                    MessageBox.Show("XML存储时不允许用 数字 开头！(" + strName + ")", "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false; 
                }else{
                    // Only names longer than three characters are tested, so "xml" itself passes
                    // while "XmlData" fails.
                    if(strName.Length>3)
                    {
                        if (strName.Substring(0, 3).ToLower() == "xml")
                        {
                            MessageBox.Show("XML存储时不允许用 xml 开头！(" + strName + ")", "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }
                    }
                    
                    if(strName.IndexOf(" ")>=0)
                    {
                        MessageBox.Show("XML存储时不允许用存在空格！(" + strName + ")", "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }else{
                        if(strName.Substring(0,1)==":")
                        {
                            MessageBox.Show("XML存储时不允许用 : 开头！(" + strName + ")", "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }else{
                            return true;
                        }
                    }
                    
                }
            }
        }

        //-------------------------------------------------------------
        //Action:  ASC 得到字符串参数中第一个字母的 ASCII 码
        // Params:          
        //          s   
        //Return:  ASCII 码
        //-------------------------------------------------------------
        private short ASC(char s)  //比较ASC表
        {
            // Characters encoded as two GB2312 bytes are combined high byte first; e.g. bytes
            // 0xB0, 0xA1 give 0xB0A1, 45217, which the short cast wraps to -20319, so two-byte
            // results with a first byte of 0x80 or more come out negative.
            byte[] bytes = Encoding.GetEncoding("GB2312").GetBytes(s.ToString());

            if (bytes.Length == 2)
            {
                return (short)((bytes[0] << 8) + bytes[1]);
            }
            else
            {
                // A single-byte result returns its only byte, 0 to 255.
                return (short)bytes[0];
            }
        }
    }
}
