/*
 * Checks a shop's authorization by calling taobao.user.seller.get with the given session and app
 * key, then turns the reply into a message. An empty msg means the call went through. Any other
 * value starts with the error prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElraTec
{
    /// <summary>
    /// 校验相关方法
    /// </summary>
    public class Check
    {
        /// <summary>
        /// 校验账套下的授权码是否正常
        /// </summary>
        /// <param name="app_key"></param>
        /// <param name="secrets"></param>
        /// <param name="seller_nick"></param>
        /// <param name="session"></param>
        /// <param name="msg"></param>
        public static void CheckRight(string app_key, string secrets, string session, string seller_nick, out string msg)
        {
            string response = string.Empty;
            System.Collections.Generic.Dictionary<string, string> paramDic = new System.Collections.Generic.Dictionary<string, string>();
            paramDic.Add("method", "taobao.user.seller.get");
            paramDic.Add("session", session);
            paramDic.Add("app_key", app_key);
            paramDic.Add("fields", "user_id,uid,nick");

            string url = string.Empty;
            string filePath = string.Format(@"{0}\CheckRight{1}", System.Windows.Forms.Application.StartupPath, app_key);

            // Allows up to 5 attempts. The empty method string makes invokeAPI send a GET, and the
            // log file is named per app key under the startup folder.
            response = TaobaoJsonRestClient.RetryApi(paramDic, "", "taobao.user.seller.get", 5, secrets, filePath, null, null, out url);


            // When the error is marked as not retryable, RetryApi returns that refusal text
            // instead of a reply, so the whole text is appended.
            if (response.Contains("不可以重试"))
            {
                msg = "授权码填写错误:";
                msg +=response ;
            }
            else if(response.Contains("error_response"))
            {
                msg = "授权码填写错误:";
                // An ordinary API failure comes back as JSON containing error_response, and only
                // its msg node is shown to the user.
                msg += DortaRo.Common.DataHelper.GetNodeText(response,"msg");
            }
            else
            {
                msg="";
            }

        }


    }


}
