/*
 * Static helpers: one reads the text of a child XML node, the other raises an alert about orders
 * or products synced to the wrong shop. InsertEmail either passes a title, body and the recipient
 * list to VMBaseMIDETOR, or builds a T-SQL batch that inserts the alert into the midetor
 * WFPUSER_InnerEmail table; the IsVM field declared here picks the path. Exceptions from either
 * path are written to a log file in the application folder and are not rethrown.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Web;
using System.Xml;
using System.Security.Cryptography;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Security;
using DortaRo.Interface;
using DortaRo.Common;
using System.Data.SqlClient;
using WFPCSBase;
using MIDETORPublic;
using ElogsCBase;


namespace DortaRo.Common
{
    public class Utils: OpenBaseClass
    {
        static string mailTo = "alerts1@mail.example;alerts2@mail.example;alerts3@mail.example;alerts4@mail.example;alerts5@mail.example";

        /// <summary>
        /// Hides the inherited IsVM; InsertEmail reads this field, which starts true, so it takes
        /// the VMBaseMIDETOR branch unless this value is changed.
        /// </summary>
        private new static bool IsVM = true;

        /// <summary>
        /// 获取xmlnode的内容
        /// </summary>
        /// <param name="node"></param>
        /// <param name="NodeName"></param>
        /// <returns></returns>
        public static string xmlNodeName(XmlNode node, string NodeName)
        {
            string Str = "";
            // Returns an empty string when the XPath selects nothing; when several nodes match,
            // only the first one's text is used.
            if (node.SelectSingleNode(NodeName) != null)
            {
                Str = node.SelectSingleNode(NodeName).InnerText;
            }
            return Str;
        }


        public static void InsertEmail(string connection, string zhu, string shopId, string data, out string Message, string webUrl = null)
        {

            // Message starts empty and is filled by the sending call; because the catch only logs,
            // callers learn of a failure only through the log file.
            Message = "";

            try
            {

                if (IsVM)
                {
                    string title = string.Format("出现串单问题，主账号：{0}", zhu);   //标题
                    string message = string.Format("邮件来自服务器抓单故障，原因是同步订单串单/同步商品串店引起的,店铺id：{0}" +
                            "时间{1}数据:{2}", shopId, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), data);       //详细内容

                    VMBaseMIDETOR vMBaseMIDETOR = new VMBaseMIDETOR();
                    vMBaseMIDETOR.MIDETOR_SYS_ExeWTInsertSQL(title, message, mailTo, out Message, webUrl);
                }
                else
                {
                    StringBuilder strSql = new StringBuilder();
                    // The insert runs only if the mail table exists in the midetor database; otherwise
                    // nothing is written and no error is raised.
                    strSql.Append(string.Format("if  exists (select id from {0}..sysobjects where name = '{1}')   begin  ", "midetor", "WFPUSER_InnerEmail"));
                    strSql.Append(string.Format(" insert into {0}..{1} (Title,[Message],MailTo) ", "midetor", "WFPUSER_InnerEmail"));
                    strSql.Append(string.Format(" select  '出现串单问题，主账号：{0}'," +
                        "'邮件来自服务器抓单故障，原因是同步订单串单引起的,店铺id：{1}" +
                        "时间{2}数据:{3}',", EscapeSql(zhu), EscapeSql(shopId), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), EscapeSql(data)));
                    strSql.Append("'" + mailTo + "'");
                    strSql.Append(" end");
                    MIDETORConnection conn = new MIDETORConnection(connection);

                    conn.ExecuteDataReader(strSql.ToString(), out Message);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLogs("", "", "发送邮件报错", "时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "错误信息：" + ex.Message, Application.StartupPath + "\\邮件发送错误.log");
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a T-SQL string literal, e.g. a'b
        /// becomes a''b; null becomes an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
