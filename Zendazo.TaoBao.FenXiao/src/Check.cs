/*
 * Checks that an app key, secret and session are valid by calling the distribution login-user API
 * once. The result comes back through an out message: it is empty on success, or a prefixed error
 * text when the reply is an error.
 */
using System;
using System.Windows.Forms;

using DortaRo;
using DortaRo.Common;
namespace Zendazo.TaoBao.FenXiao
{
    public class Check
    {
        ///<summary>
        ///检查Token码或Session码是否正确及过期
        ///</summary>
        public static void CheckRight(string app_key, string secrets, string session, string seller_nick, out string msg)
        {
            msg = "";
            string result = string.Empty;
            System.Collections.Generic.Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
            dic.Add("method", "taobao.fenxiao.login.user.get");
            dic.Add("session", session);
            dic.Add("app_key", app_key);
            dic.Add("secrets", secrets);
            dic.Add("sign", "");

            string responeXml = string.Empty;
            // The log path is per app key under the program's startup folder. For example, app_key
            // 123 gives <StartupPath>\CheckRight123.
            string filepath = string.Format("{0}\\CheckRight{1}", Application.StartupPath, app_key);
            result = TaobaoJsonRestClient.RetryApi(dic, "", "taobao.fenxiao.login.user.get", 5, secrets, filepath, null, null, out responeXml);
            // Any reply text containing error_response counts as a failure, and the reply's msg
            // node text is appended to the prefix.
            if (result.Contains("error_response"))
            {
                msg = "授权码填写错误:";
                msg += DataHelper.GetNodeText(result, "msg");
            }
            else
            {
                msg = "";
            }
        }
    }
}
