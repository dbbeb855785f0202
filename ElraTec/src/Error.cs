/*
 * Sorts remote service error responses into retryable and non-retryable ones, and turns them into
 * readable error text. ErrTran scans the raw response text for known error codes to decide whether
 * a call may be retried. TryParseException loads the response as XML and, when its root is
 * error_response, joins the code and message fields into one string. Both are static and
 * independent, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace ElraTec
{   //错误码
    internal class Error
    {
        /// <summary>
        /// 重试错误
        /// </summary>
        static string[] RetryStrs = {
                                        "isp.remote-connection-error",//：服务端建立远程连接错误，请联系技术支持。
                                        "service-unavailable",//服务端当前有错误发生，请联系技术支持。
                                        "isp.remote-service-error",//：服务端处理请求错误，请联系技术支持。
                                        "isp.remote-service-timeout",//：服务端处理请求超时，请联系技术支持。
                                        "isp.top-remote-connection-timeout",//：服务端建立远程连接超时，请联系技术支持。
                                        "isp.top-remote-connection-error",//：服务端建立远程连接错误。
                                        "isp.unknown-error",//：服务端处理请求发生未知错误，请联系技术支持。
                                     };
        /// <summary>
        /// 不可重试错误
        /// </summary>
        static string[] NoRetryStrs = {
                                      "app call limited",
                                      "service currently unavailable",
                                      "insufficient isv permissions",
                                      "insufficient user permissions",
                                      "insufficient partner permissions",
                                      "missing session",
                                      "invalid session",
                                      "unmix-sessionkey-failure",
                                      "missing app key",
                                      "invalid app key",
                                      "insufficient session permissions"
                                      };

        static Dictionary<string, Dictionary<string, string>> ErrDic = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// Returns true when the call may be retried and false otherwise; errInfo holds the reason,
        /// and stays empty when neither list matches.
        /// </summary>
        public static bool ErrTran(string xml, string methodName, out string errInfo)
        {
            errInfo = "";
            // An empty or null response counts as retryable, with no reason text.
            if (string.IsNullOrEmpty(xml)) return true;

            // Matching is done on lowercased text, so case does not matter. Because the retry list
            // is checked first, a response holding both kinds of code is treated as retryable.
            foreach (string str in RetryStrs)
            {
                if (xml.ToLower().Contains(str))
                {
                    errInfo = "可以重试";
                    return true;
                }
            }

            // For example, a response containing "Invalid Session" matches "invalid session" here,
            // so the method returns false with that code appended to the reason.
            foreach (string str in NoRetryStrs)
            {
                if (xml.ToLower().Contains(str))
                {
                    errInfo = "不可以重试" + str;
                    return false;
                }
            }

            return false;
        }
        /// <summary>
        /// 未知的样子
        /// </summary>
        /// <returns></returns>
        public static void MakeDic()
        {
        }
        /// <summary>
        /// 是否为异常
        /// </summary>
        /// <param name="response"></param>
        /// <param name="ErrorInfo"></param>
        /// <returns></returns>
        public static bool TryParseException(string response, out string ErrorInfo)
        {
            // Returns true only when the response parses as XML whose root is not error_response;
            // every other case returns false.
            ErrorInfo = null;
            if (response.Equals("")) return false;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(response);
                // The absolute path matches only when error_response is the document's root
                // element.
                XmlNode rspNode = xmlDoc.SelectSingleNode("/error_response");
                if (rspNode != null)
                {
                    XmlNode code = rspNode.SelectSingleNode("code");
                    XmlNode msg = rspNode.SelectSingleNode("msg");
                    XmlNode sub_code = rspNode.SelectSingleNode("sub_code");
                    XmlNode sub_msg = rspNode.SelectSingleNode("sub_msg");
                    // When neither sub field is present, only code and msg are reported; for
                    // example, code 27 with msg "Invalid session" gives "27:Invalid session".
                    if (sub_code == null && sub_msg == null)//主要错误
                    {
                        ErrorInfo = string.Format("{0}:{1}", code.InnerText, msg.InnerText);
                        return false;
                    }

                    string ret_code = code != null ? code.InnerText : null;
                    string ret_msg = msg != null ? msg.InnerText : null;
                    string ret_sub_code = sub_code != null ? sub_code.InnerText : null;
                    string ret_sub_msg = sub_msg != null ? sub_msg.InnerText : null;

                    // Missing fields format as empty text, so the result always has four
                    // colon-separated parts.
                    ErrorInfo = string.Format("{0} :{1} :{2} :{3}", ret_code, ret_msg, ret_sub_code, ret_sub_msg);
                    return false;
                }
                else
                    return true;
            }
            catch (Exception e)
            {
                // Malformed XML lands here: the message is written to the console and the response
                // is reported as an error.
                Console.WriteLine(e.Message);
                return false;
            }
        }
    }
}
