/*
 * Works out the database connection strings for a function type from an XML config file. If
 * appSettings has ConnectionType set to ConfigServer, it runs a helper executable from the
 * WFPDBConfig folder and parses the list that executable prints. Otherwise it returns one string:
 * the decrypted EncryptConnectionString when that works, or else the plain ConnectionString. The
 * single-server path always yields a one-element list, which may hold an empty string.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Diagnostics;
using System.IO;
using MIDETORPublic;
using System.Windows.Forms;

namespace DortaRo.Common
{
    /// <summary>
    /// 获取wfp连接对象
    /// </summary>
    public class MidetorConnectionHandler
    {
        /// <summary>
        /// 根据配置文件名称和功能代码获取连接列表
        /// </summary>
        /// <param name="strConfigFileName"></param>
        /// <returns></returns>
        public static List<string> GetAllConnectionStrings(string strConfigFileName, string funcType)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities named in the
            // file.
            doc.XmlResolver = null;
            doc.Load(strConfigFileName);
            // A file without an appSettings element leaves node null, and the next line then
            // throws.
            XmlNode node = doc.SelectSingleNode(@"//appSettings");
            // The XPath begins with //, so the add element is matched anywhere in the document,
            // not only under appSettings.
            XmlElement xmlElementConnectionType = (XmlElement)node.SelectSingleNode(string.Format(@"//add[@key='{0}']", "ConnectionType"));
            if (xmlElementConnectionType != null)
            {
                string strConnectionType = xmlElementConnectionType.GetAttribute("value");
                // Any other value, or a missing ConnectionType key, falls through to the
                // single-server path.
                if (strConnectionType == "ConfigServer")
                    return getConfigServerConnections(strConfigFileName, getServiceName(funcType));
            }
            string connStr= getSingleServerConnection(node);
            return new List<string>() {connStr};
        }
        /// <summary>
        /// 根据功能代码获取配置中心读取的数据集名称
        /// </summary>
        /// <param name="funcType"></param>
        /// <returns></returns>
        private static string getServiceName(string funcType)
        {
            switch (funcType)
            {
                case "Trade":return "ZendazoSdkWin_Trade";
                case "Delivery": return "ZendazoSdkWin_Delivery";
                case "Item": return "ZendazoSdkWin_Item";
                case "UpDown": return "ZendazoSdkWin_UpDown";
                case "Others": return "ZendazoSdkWin_Others";
            }
            // An unknown function type yields an empty service name, which is still passed to the
            // helper process.
            return string.Empty;
        }
        /// <summary>
        /// 根据单库读取单库连接串
        /// </summary>
        /// <param name="appSettingsXmlNode"></param>
        /// <returns></returns>
        private static string getSingleServerConnection(XmlNode appSettingsXmlNode)
        {
            XmlElement xmlElement = (XmlElement)appSettingsXmlNode.SelectSingleNode(string.Format(@"//add[@key='{0}']", "ConnectionString"));
            XmlElement xmlElementEncrypt = (XmlElement)appSettingsXmlNode.SelectSingleNode(string.Format(@"//add[@key='{0}']", "EncryptConnectionString"));
            // Decryption is tried first; an exception is logged to 读取config异常.log, and both that
            // and an empty result fall back to the plain ConnectionString.
            if (xmlElementEncrypt != null)
            {
                string connection = string.Empty;
                try
                {
                    connection = EncryptConf.DecryptConnection("sqlconnection", xmlElementEncrypt.GetAttribute("value"));
                }
                catch (Exception e)
                {
                    Log.WriteLogs("读取config中EncryptConnectionString异常", e.Message, "加密", "未读取到加密信息", Application.StartupPath + "\\读取config异常.log", false);
                    return getUnEncryptionConn(xmlElement);
                }
                return string.IsNullOrEmpty(connection) ? getUnEncryptionConn(xmlElement) : connection;
            }
            else
                return getUnEncryptionConn(xmlElement);
        }
        /// <summary>
        /// 获取非加密连接
        /// </summary>
        /// <param name="connectionStringElement"></param>
        /// <returns></returns>
        private static string getUnEncryptionConn(XmlElement connectionStringElement)
        {
            // A missing ConnectionString key gives an empty string rather than null.
            if (connectionStringElement == null)
                return string.Empty;
            return connectionStringElement.GetAttribute("value");
        }

        /// <summary>
        /// 从注册中心开始链接
        /// </summary>
        /// <param name="configFileName"></param>
        /// <returns></returns>
        private static List<string> getConfigServerConnections(string configFileName, string serviceName)
        {
            List<string> re = new List<string>();
            using (Process myProcess = new Process())
            {
                // The helper is looked up under the application base folder, not the working
                // folder.
                string applicationPath = AppDomain.CurrentDomain.BaseDirectory;
                applicationPath = Path.Combine(applicationPath, "WFPDBConfig");
                myProcess.StartInfo.FileName = Path.Combine(applicationPath, "WFPDBConfig.exe");
                // Arguments are space-separated; the config path is quoted so a path with spaces
                // stays one argument.
                string arguments = string.Format("{0} {1} \"{2}\"", serviceName, Environment.MachineName, configFileName);
                myProcess.StartInfo.Arguments = arguments;
                myProcess.StartInfo.UseShellExecute = false;
                myProcess.StartInfo.CreateNoWindow = true;
                myProcess.StartInfo.RedirectStandardOutput = true;
                myProcess.Start();
                // Standard output is read to its end before WaitForExit, so the child never blocks
                // on a full output pipe while this thread waits for it to exit.
                string output = myProcess.StandardOutput.ReadToEnd();
                // No output means an empty list is returned.
                if (!string.IsNullOrEmpty(output))
                {
                    // The output is read as a bracketed list of braced items: [{a},{b}] loses its
                    // brackets, splits on "},{" into "{a" and "b}", and then the braces are
                    // trimmed, giving a and b.
                    string outputStr = output.TrimEnd(']').TrimStart('[');
                    string[] allConnectionStrings = outputStr.Split(new string[] { "},{" }, StringSplitOptions.None);
                    foreach (string connection in allConnectionStrings)
                    {
                        re.Add(connection.TrimEnd('}').TrimStart('{'));
                    }
                }
                myProcess.WaitForExit();
                myProcess.Close();
            }
            return re;
        }

    }
}
