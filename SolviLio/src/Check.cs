/*
 * Checks a set of credentials by sending one order-search request for a single row through
 * JsonRestClient.RetryApi, with up to 5 attempts, and reports failure unless the response shows
 * error code 0.
 */
using DortaRo.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolviLio
{
    class Check
    {
        #region 检测授权码是否正确
        /// <summary>
        /// 检测授权码是否正确
        /// </summary>
        /// <param name="app_key"></param>
        /// <param name="secrets"></param>
        /// <param name="session"></param>
        /// <param name="uid"></param>
        /// <param name="filename"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static string CheckRight(string app_key, string secrets, string session, string uid, string filename, out string msg)
        {
            //系统参数 Dictionary 获取系统参数
            Dictionary<string, string> sysParams = new Dictionary<string, string>();
            // The same uid is sent as both uin and sellerUin, and the request asks for one row
            // only, since just the error code of the reply is read.
            sysParams.Add("spid", app_key);
            sysParams.Add("token", session);
            sysParams.Add("method", "post");
            sysParams.Add("uin", uid);
            sysParams.Add("sellerUin", uid);
            sysParams.Add("pageSize", "1");
            sysParams.Add("pageIndex", "1");
            sysParams.Add("listItem", "1");
            string outcontent = string.Empty;
            string filepath = filename + "\\CheckReight";
            string WebXmlStr = JsonRestClient.RetryApi(sysParams, InterfaceInfo.GetUrl(InterfaceUrl.订单详细), "post", 5, secrets, filename, "", "dealCode", out outcontent);
            // A null or empty response, or any error code other than 0, goes to the failure
            // branch.
            if (!string.IsNullOrEmpty(WebXmlStr) && WebXmlStr.Contains("<errorCode>0</errorCode>"))
            {
                // An empty string means success; the return value is always the same string as
                // msg.
                msg = "";
            }
            else
            {
                msg = "授权码填写错误,错误代码：";
            }
            return msg;
        }
        #endregion

    }
}
