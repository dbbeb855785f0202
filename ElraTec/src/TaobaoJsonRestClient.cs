/*
 * Sends signed requests to the Taobao REST gateway and retries them. RetryApi calls Invoke up to
 * retrymax times while Error.ErrTran asks for another try. Invoke takes an optional url entry out
 * of the parameters, re-signs them with the secret and hands them to invokeAPI. invokeAPI puts
 * every parameter, sign included, into the query string through GetParams, sends the request and
 * logs the reply with the session masked. A failed or timed-out call yields empty text rather than
 * an exception.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using System.Threading;
using System.Web;
using Zendazo.TaoBao.FenXiao;

namespace ElraTec
{
    /// <summary>
    /// 系统调用公共方法
    /// </summary>
    public class TaobaoJsonRestClient
    {
        /// <summary>
        /// 调用底层api
        /// </summary>
        /// <param name="params">参数集合</param>
        /// <param name="url">访问地址</param>
        /// <param name="method">POST or GET</param>
        /// <param name="MethodName">API名称</param>
        /// <param name="filename">文件存储地址 记录</param>
        /// <returns>返回数据</returns>
        ///  
        public static string invokeAPI(IDictionary<string, string> @params, string url, string method, string MethodName, string filename,out string RequestUrl)
        {
            try
            {
                // An empty url selects the default gateway; Invoke passes either the url entry
                // from the parameters or empty text.
                if (string.IsNullOrEmpty(url.Trim()))
                {
                    url = "http://gw.api.taobao.com/router/rest";
                }
                string RequestUrl1 = string.Format("{0}?{1}", url, GetParams(@params));
                RequestUrl = RequestUrl1;
                string LogUrl = RequestUrl1;
                // The log copy replaces the URL-encoded session value with ***, so the session
                // does not appear in log files. The request itself still carries it.
                if (@params.ContainsKey("session") && !string.IsNullOrEmpty(@params["session"]))
                    LogUrl = LogUrl.Replace(HttpUtility.UrlEncode(@params["session"], Encoding.UTF8), "***");
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(RequestUrl1);

                // Parameters stay in the query string for both methods. "post" only changes the
                // verb and content type, and any other value, including the empty string callers
                // pass, leaves the request as GET.
                if (method == "post")
                {
                    req.Method = "POST";
                    req.ContentType = "application/x-www-form-urlencoded";
                }
                // Turning off Expect100Continue skips the 100-continue round trip. The 20000 ms
                // timeout throws into the catch below when it expires.
                req.ServicePoint.Expect100Continue = false;
                req.Timeout = 20000;
                string response;
                using (HttpWebResponse rsp = (HttpWebResponse)req.GetResponse())
                using (StreamReader reader = new StreamReader(rsp.GetResponseStream()))
                    response = reader.ReadToEnd();
                //api超时或连接超时时
                if (response.Contains(@"API调用服务超时") || response.ToLower().Contains("remote connection error") || response.ToLower().Contains("remote service timeout"))
                {
                    Thread.Sleep(1000);
                    response = "";
                    DortaRo.Common.Log.WriteLogs(method, LogUrl, MethodName, response, filename + "_err", false);
                }
                else
                {
                    DortaRo.Common.Log.WriteLogs(method, LogUrl, MethodName, response, filename, false);
                }

                return response;
            }
            catch (Exception ex)
            {
                // Closing the error response releases its connection. The caller gets empty text
                // and a null RequestUrl, and the pause spaces out the next retry.
                WebException we = ex as WebException;
                if (we != null && we.Response != null) we.Response.Close();
                DortaRo.Common.Log.WriteLogs(method, "", MethodName, string.Format("Message:\r\n{0}\r\nSource:\r\n{1}\r\nStackTrace:\r\n{2}", ex.Message, ex.Source, ex.StackTrace), filename, false);
                Thread.Sleep(1000);
                RequestUrl = null;
                return "";
            }

        }



        /// <summary>
        /// 上层调用扩展
        /// </summary>
        /// <param name="req_params">调用参数</param>
        /// <param name="method">调用方式</param>
        /// <param name="MethodName">方法名称</param>
        /// <param name="secrets">淘宝授权码</param>
        /// <param name="filename">本地日志地址</param>
        /// <param name="RequsetUrl">url</param>
        /// <returns>返回数据</returns>
        public static string Invoke(Dictionary<string, string> req_params, string method, string MethodName, string secrets, string filename, out string RequsetUrl)
        {
            string url = "";
            // The url entry is taken out of the dictionary, so it is neither signed nor sent as a
            // parameter.
            if (req_params.ContainsKey("url"))
            {
                url = req_params["url"];
                req_params.Remove("url");
            }

            // RetryApi passes the same dictionary on each attempt, so the previous sign has to be
            // removed first. Otherwise the Add below would throw on the second attempt.
            req_params.Remove("sign");
            string sign = EncryptUtil.Signature(req_params, secrets, "sign");
            req_params.Add("sign", sign);
            string response = invokeAPI(req_params, url, method, MethodName, filename, out RequsetUrl);
            return response;
        }


        /// <summary>
        /// 重试接口
        /// </summary>
        /// <param name="params"></param>
        /// <param name="method"></param>
        /// <param name="MethodName"></param>
        /// <param name="retrymax"></param>
        /// <returns></returns>
        public static string RetryApi(Dictionary<string, string> @params, string method, string MethodName, int retrymax, string secrets, string filename, string filename2, string KeyName, out string RequsetUrl)
        {
            int intRetry = 0;
            string Result = null;
            RequsetUrl = null;
            bool Retry = true;
            string mag = "";

            // A retrymax of 0 or less skips the loop and returns null. Otherwise the last
            // attempt's reply is kept, even if ErrTran still wanted another try.
            while (intRetry < retrymax && Retry)
            {
                Result = Invoke(@params, method, MethodName, secrets, filename, out RequsetUrl);
                Retry = Error.ErrTran(Result, MethodName, out mag);
                intRetry++;
            }

            // When ErrTran marks the error as not retryable, its message replaces the reply, and
            // CheckRight looks for this marker text.
            if (!string.IsNullOrEmpty(mag) && mag.Contains("不可以重试"))
                return mag;

            // After an empty final reply, filename2 (if given) records what was requested: the
            // whole query string, or only the value stored under KeyName.
            if (string.IsNullOrEmpty(Result))
            {
                if (!string.IsNullOrEmpty(filename2))
                {
                    string abc = null;
                    if (string.IsNullOrEmpty(KeyName))
                    {
                        abc = GetParams(@params);
                    }
                    else
                    {
                        @params.TryGetValue(KeyName, out abc);
                    }
                    DortaRo.Common.Log.WriteLogs(method, "", MethodName, abc, filename2, true);
                }

            }
            return Result;
        }

        /// <summary>
        /// 参数集合调整
        /// </summary>
        /// <param name="params">需调整参数集合</param>
        /// <returns>字符串请求参数</returns>
        public static string GetParams(IDictionary<string, string> @params)
        {
            // Pairs follow dictionary enumeration order. Values are URL-encoded as UTF-8 but keys
            // are not, and no & follows the last pair. Example: {fields: "tid,nick", page_no: "1"}
            // gives fields=tid%2cnick&page_no=1, and an empty dictionary gives empty text.
            IEnumerator etor = @params.Keys.GetEnumerator();
            StringBuilder sb = new StringBuilder();
            int i = 0;
            while (etor.MoveNext())
            {
                string text = (string)etor.Current;
                string value = HttpUtility.UrlEncode(@params[text], Encoding.UTF8);
                sb.Append(text).Append("=").Append(value);
                if (i != @params.Keys.Count - 1)
                    sb.Append("&");
                i++;
            }
            return sb.ToString();
        }
    }

}
