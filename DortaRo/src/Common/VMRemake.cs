/*
 * Reads virtual-machine service addresses from a fixed XML file on the D: drive into a table, and
 * reads the machine's public IP from a web page's text. On any exception GetVmconfig returns null
 * and GetvmIPaddress returns an empty string.
 */
using System;
using System.Data;
using System.Net;
using System.IO;
using System.Text;
using System.Xml;

namespace DortaRo.Common
{
    /// <summary>
    /// VMRemake 的摘要说明。
    /// </summary>
    public class VMRemake
    {
        /// <summary>
        /// 获取内外网防火墙IP地址
        /// </summary>
        /// <returns></returns>
        public DataTable GetVmconfig()
        {
            try
            {
                DataTable res = new DataTable();
                res.Columns.Add("VMcode");
                res.Columns.Add("VMServiceUrl");
                res.Columns.Add("VIPServiceUrl");

                XmlDocument myDoc = new XmlDocument();
                // With no XmlResolver, external DTDs and entities referenced by the file are not
                // fetched.
                myDoc.XmlResolver = null;
                myDoc.Load("d:/edbosserver/vmConfig.xml");
                XmlNodeList xnlApplication = myDoc.SelectNodes("VIPConfig/wfpconfig"); 

                // One row per VIPServiceUrl, repeating its wfpconfig's VMcode and VMServiceUrl, so
                // a node with two URLs gives two rows. A missing VMcode or VMServiceUrl child
                // throws, and the method returns null.
                foreach(XmlNode node in xnlApplication ){
                    XmlNodeList xnlVIPService= node.SelectNodes("VIPService/VIPServiceUrl");
                    foreach(XmlNode VIPService in xnlVIPService ){
                        DataRow row= res.NewRow();
                        row["VMcode"]=node.SelectSingleNode("VMcode").InnerText;
                        row["VMServiceUrl"]=node.SelectSingleNode("VMServiceUrl").InnerText;
                        row["VIPServiceUrl"]=VIPService.InnerText;
                        res.Rows.Add(row);
                    }
                }
                return res;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public string GetvmIPaddress()
        {
            string ipaddress = "";
            try
            {
                WebRequest request = WebRequest.Create("http://www.ip138.com/ips138.asp");
                Stream s = request.GetResponse().GetResponseStream();
                StreamReader sr = new StreamReader(s, Encoding.Default);
                string all = sr.ReadToEnd(); //读取网站的数据

                // The +9 skips the nine-character marker up to and including '[', so "…：[abc]…"
                // yields "abc".
                int i = all.IndexOf("您的IP地址是：[") + 9;
                int j = all.IndexOf("]", i);
                ipaddress = all.Substring(i, j - i);
                sr.Close();
                s.Close();
            }
            catch
            {
            }

            return ipaddress;
        }
    }
}
