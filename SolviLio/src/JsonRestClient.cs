/*
 * Sends signed form requests to the platform's endpoints and returns the raw reply text. RetryApi
 * repeats Invoke until a non-empty reply arrives or the attempt limit is reached. Invoke may
 * rename the credential keys and computes the sign header, and invokeAPI performs the HTTP POST or
 * GET, logging each reply to a normal or an error file. An empty string marks a transport failure,
 * while success is judged by callers from the <errorCode>0</errorCode> tag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Web;
using System.Text;
using System.Threading;
using DortaRo.Common;
namespace SolviLio
{
    class JsonRestClient
    {
        /// <summary>
        /// RequestUrl is built from masked parameters, so the sckey, token and accessToken values
        /// are replaced by *** wherever it is logged or handed back to callers.
        /// </summary>
        public static string invokeAPI(IDictionary<string, string> parms, string url, string method, string sign, string filename, out string RequestUrl)
        {
            try
            {
                string result = "";
                string postdata = string.Format("{0}?charset=utf-8&{1}", url, GetLogParams(parms));
                RequestUrl = postdata;
                string cmdid = EncryptUtil.getcmdid(url, 1);
                // Only the exact lowercase "post" selects POST; any other value sends a GET with
                // the parameters in the query string.
                if (method == "post")
                {
                    HttpWebRequest req = (HttpWebRequest)WebRequest.Create(string.Format("{0}?charset=utf-8", url));
                    ASCIIEncoding encoding = new ASCIIEncoding();
                    // GetParams percent-encodes every value as UTF-8, so the form body is plain
                    // ASCII text.
                    byte[] postBytes = encoding.GetBytes(GetParams(parms));
                    req.Method = "POST";
                    req.ContentType = "application/x-www-form-urlencoded";
                    req.Timeout = 30000;
                    if (!string.IsNullOrEmpty(sign)) req.Headers.Add("sign:" + sign);
                    req.KeepAlive = true;
                    // Turning off Expect100Continue sends the body at once instead of waiting for
                    // a 100 Continue reply.
                    req.ServicePoint.Expect100Continue = false;
                    req.ContentLength = postBytes.Length;
                    Stream reqStream = req.GetRequestStream();
                    reqStream.Write(postBytes, 0, postBytes.Length);
                    using (HttpWebResponse rsp = (HttpWebResponse)req.GetResponse())
                    using (Stream stream = rsp.GetResponseStream())
                    using (StreamReader objReader = new StreamReader(stream, System.Text.Encoding.GetEncoding("utf-8")))
                    {
                        result = objReader.ReadToEnd();
                        objReader.Close();
                        stream.Close();
                        rsp.Close();
                    }
                }
                else
                {
                    parms.Remove("charset");
                    HttpWebRequest req = (HttpWebRequest)WebRequest.Create(string.Format("{0}?charset=utf-8&{1}", url, GetParams(parms)));
                    req.Method = "GET";
                    req.ContentType = "application/x-www-form-urlencoded";
                    if (!string.IsNullOrEmpty(sign)) req.Headers.Add("sign:" + sign);
                    req.KeepAlive = true;
                    req.Timeout = 30000;
                    using (HttpWebResponse rsp = (HttpWebResponse)req.GetResponse())
                    using (Stream stream = rsp.GetResponseStream())
                    using (StreamReader objReader = new StreamReader(stream, System.Text.Encoding.GetEncoding("utf-8")))
                    {
                        result = objReader.ReadToEnd();
                        objReader.Close();
                        stream.Close();
                        rsp.Close();
                    }
                }
                // A reply without the success tag is still returned to the caller. It is logged
                // under filename + "_err" together with the request, after a one-second pause.
                if (!result.Contains("<errorCode>0</errorCode>"))
                {
                    Thread.Sleep(1000);
                    Log.WriteLogs(method, url, cmdid, RequestUrl + result, filename + "_err", false);
                }
                else
                {
                    Log.WriteLogs(method, url, cmdid, result, filename, false);
                }
                return result;
            }
            catch (Exception ex)
            {
                // Any exception, a 30-second timeout included, yields an empty string so that
                // RetryApi tries again. The error response is closed first to release the
                // connection.
                WebException we = ex as WebException;
                if (we != null && we.Response != null) we.Response.Close();
                Thread.Sleep(1000);
                RequestUrl = "";
                return "";
            }
        }
        /// <summary>
        /// Changes req_params in place: a non-empty spid shorter than 20 characters is sent as
        /// appOAuthID, with token as accessToken. Because the dictionary is shared, a retry finds
        /// no spid and sends the renamed keys unchanged. The sign is computed after the rename, so
        /// it covers the names actually sent.
        /// </summary>
        public static string Invoke(Dictionary<string, string> req_params, string url, string method, string secrets, string filename, out string RequsetUrl)
        {
            string oauthId = "";
            string token = "";
            if (req_params.ContainsKey("spid"))
            {
                oauthId = req_params["spid"];
                token = req_params["token"];
            }
            if ( ( oauthId.Length < 20) && (oauthId != ""))
            {
                req_params.Remove("spid");
                req_params.Remove("token");
                req_params.Add("appOAuthID", oauthId);
                req_params.Add("accessToken", token);
            }
            string sign = EncryptUtil.Signature(url, req_params, secrets);
            string result = invokeAPI(req_params, url, method, sign, filename, out RequsetUrl);
            return result;
        }
        /// <summary>
        /// 重试retryMax次
        /// </summary>
        /// <param name="params"></param>
        /// <param name="url"></param>
        /// <param name="method"></param>
        /// <param name="retrymax"></param>
        /// <param name="secrets"></param>
        /// <returns></returns>
        public static string RetryApi(Dictionary<string, string> @params, string url, string method, int retrymax,
            string secrets,string filename,string filename2, string KeyName,out string RequsetUrl)
        {
            // Every attempt counts toward retrymax. With retrymax 3, two empty replies followed by
            // an error reply return that error reply after three calls; a non-empty reply is never
            // retried here. With retrymax 0 no call is made and null is returned.
            int index = 0;
            string result = null;
            RequsetUrl = null;
            while (index < retrymax && String.IsNullOrEmpty(result))
            {
                result = Invoke(@params, url, method, secrets,filename,out RequsetUrl);
                index++;
            }
            // When all attempts fail, the request is logged to filename2: the masked parameters
            // or, when KeyName is given, only that parameter's value.
            if (String.IsNullOrEmpty(result))
            {
                string postMsg = null;
                if (string.IsNullOrEmpty(KeyName))
                {
                    postMsg = GetLogParams(@params);
                }
                else
                {
                    @params.TryGetValue(KeyName, out postMsg);
                }
                string cmdid = EncryptUtil.getcmdid(url, 1);
                Log.WriteLogs(method, "", cmdid, postMsg, filename2, true);
            }
            return result;
        }
        /// <summary>
        /// 组装Parms
        /// </summary>
        /// <param name="params"></param>
        /// <returns></returns>
        public static string GetParams(IDictionary<string, string> @params)
        {
            // Keys are joined in the dictionary's enumeration order and only the values are
            // URL-encoded. For example, itemCode "A B" becomes itemCode=A+B.
            IEnumerator<string> sortedParams = @params.Keys.GetEnumerator();

            //把所有参数名和参数值串在一起
            StringBuilder query = new StringBuilder();
            int i = 0;
            while (sortedParams.MoveNext())
            {
                string key = sortedParams.Current;
                string ec = HttpUtility.UrlEncode(@params[key], Encoding.UTF8);
                if (key != "charset") query.Append(key).Append("=").Append(ec);
                if (i != @params.Keys.Count - 1) query.Append("&") ;
                i++;
            }

            return query.ToString();
        }
        private static string GetLogParams(IDictionary<string, string> @params)
        {
            // Works on a copy, so masking never alters the dictionary that is actually sent.
            Dictionary<string, string> masked = new Dictionary<string, string>(@params);
            foreach (string key in new string[] { "sckey", "token", "accessToken" })
            {
                if (masked.ContainsKey(key)) masked[key] = "***";
            }
            return GetParams(masked);
        }
    }
}
