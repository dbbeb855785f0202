/*
 * Posts an object as JSON to a REST endpoint and returns the reply text. The object is serialized
 * with Json.NET and sent as a form-encoded POST to url plus method. The reply is read as UTF-8.
 * Every outcome is logged through Log.WriteLogs. Failures come back as a string beginning with
 * 接口调用错误 rather than as an exception, so callers must tell them apart by content.
 */
using DortaRo.Common;
using DortaRo.Interface.PushMessage.Model;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Text;

namespace DortaRo.Interface.PushMessage
{
    public class OrderPushMessageRest
    {
        /// <summary>
        /// RequestUrl is a GET-style rendering of the call, kept only for logs and the caller. It
        /// stays empty if an exception is thrown before it is built.
        /// </summary>
        public static string InvokeAPI(string url, string method, string key,APIRestParameters apiRestParameters, string filename, out string RequestUrl)
        {
            RequestUrl = "";
            try
            {
                // The JSON is the URL-encoded value of the requestJson form field, so an & or + in
                // the payload reaches the server as it stands.
                String json = "requestJson=" + System.Web.HttpUtility.UrlEncode(JsonConvert.SerializeObject(apiRestParameters));
                // No separator is added, so url must already end where method begins, for example
                // a base ending in a slash.
                String address = url + method;


                RequestUrl = address + "?" + json;

                byte[] data = Encoding.UTF8.GetBytes(json);

                HttpWebRequest webReq = System.Net.WebRequest.Create(address) as HttpWebRequest;
                webReq.Method = "POST";
                webReq.ContentType = "application/x-www-form-urlencoded";
                // KeepAlive is off, so each call opens and closes its own connection.
                webReq.KeepAlive = false;
                webReq.ContentLength = data.Length;

                using (System.IO.Stream sendStream = webReq.GetRequestStream())
                {
                    sendStream.Write(data, 0, data.Length);
                }

                string resultJson = String.Empty;

                using (HttpWebResponse webRes = (HttpWebResponse)webReq.GetResponse())
                {
                    using (System.IO.Stream accepptStream = webRes.GetResponseStream())
                    {
                        using (System.IO.StreamReader accepptStreamReader = new System.IO.StreamReader(accepptStream, Encoding.UTF8))
                        {
                            resultJson = accepptStreamReader.ReadToEnd();
                        }
                    }
                }

                // A reply that is empty but successful is still treated as an error and logged to
                // the _err file.
                if (String.IsNullOrEmpty(resultJson))
                {
                    DortaRo.Common.Log.WriteLogs(method, RequestUrl, "", "接口调用错误:返回数据为空", filename + "_err");
                    return "接口调用错误:【返回数据为空】";
                }
                else
                {
                    DortaRo.Common.Log.WriteLogs(method, RequestUrl, "", resultJson, filename);
                    return resultJson;
                }
            }
            catch (WebException webex)
            {
                // HTTP error statuses and network failures land here. Unlike other exceptions,
                // they are logged to filename rather than filename_err.
                DortaRo.Common.Log.WriteLogs(method, RequestUrl, "", webex.Message, filename);
                return "接口调用错误:【" + webex.Message + "】";
            }
            catch (Exception ex)
            {
                DortaRo.Common.Log.WriteLogs(method, RequestUrl, "", "Message:\r\n" + ex.Message + "\r\nSource:\r\n" + ex.Source + "\r\nStackTrace:\r\n" + ex.StackTrace, filename + "_err");
                return "接口调用错误:【" + ex.Message + "】";
            }
        }
    }
}
