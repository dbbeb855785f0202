/*
 * Sends signed GET requests to the REST gateway and logs each call. Invoke re-signs the parameters
 * and calls invokeAPI once; RetryApi repeats Invoke until it gets a non-empty reply or runs out of
 * tries. When every try fails, RetryApi writes a failure record with the key value or the whole
 * query string.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Web;

using System.Runtime.CompilerServices;
using DortaRo.Common;

namespace Zendazo.TaoBao.FenXiao
{
    public class TaobaoJsonRestClient
    {
       

        
        /// <summary>
        /// Turns the parameters into a query string, performs the GET and logs the URL and the
        /// reply. Any exception is caught: the call is logged with an empty reply, RequestUrl
        /// becomes null and string.Empty is returned, so callers see failure as an empty string.
        /// </summary>
        public static string invokeAPI(IDictionary<string, string> @params, string method, string MethodName,string filename,out string RequestUrl)
        {
            string response;

            RequestUrl = "";
            try
            {
                RequestUrl = "https://gw.api.taobao.com/router/rest?" + GetParams(@params);
                response=HttpRequestHelper.HttpRequestGet(RequestUrl);

                Log.WriteLogs(method, RequestUrl, MethodName, response,filename, false);
                
                return response;
            }
            catch
            {

                Log.WriteLogs(method,RequestUrl, MethodName, "",filename, false);
               
                // The one-second pause after a failure also spaces out the next RetryApi attempt.
                System.Threading.Thread.Sleep(1000);
                RequestUrl = null;
                return string.Empty;
            }


        }






        public static string Invoke(Dictionary<string, string> req_params, string method, string MethodName, string secrets, string filename,out string RequsetUrl)
        {
            // The old sign is removed before signing so it is not hashed into the new one; this
            // also lets a stored or reused dictionary be sent again with a fresh timestamp and
            // sign.
            req_params.Remove("sign");
            req_params["sign"] = EncryptUtil.Signature(req_params, secrets, "sign");

            return invokeAPI(req_params, method, MethodName, filename,out RequsetUrl);
        }

        /// <summary>
        /// Tries up to retrymax times and returns the first non-empty reply. When every try fails
        /// it logs to filename2 with the value of KeyName, or the whole query string when KeyName
        /// is empty, and returns the empty reply. With retrymax at zero or below, no request is
        /// made and null is returned.
        /// </summary>
        public static string RetryApi(Dictionary<string, string> @params, string method, string MethodName,
            int retrymax,  string secrets, string filename, string filename2, string KeyName,out string RequsetUrl)
        {

            int k = 0;
           


            string rspXmlStr = null;
            RequsetUrl = null;
            while (k < retrymax)
            {
                

                rspXmlStr = Invoke(@params,method, MethodName, secrets, filename,out RequsetUrl);
                if (!String.IsNullOrEmpty(rspXmlStr))
                    return rspXmlStr;
                k++;
               

            }
            if (String.IsNullOrEmpty(rspXmlStr))
            {
                string KeyValue = null;
                if (String.IsNullOrEmpty(KeyName))
                {
                    KeyValue = GetParams(@params);
                }
                else
                {
                    @params.TryGetValue(KeyName, out KeyValue);
                }
                
                Log.WriteLogs(method,"", MethodName, KeyValue, filename2, true);
            }

                return rspXmlStr;

        }

     


        public static string GetParams(IDictionary<string, string> @params)
        {

            int i = 1;
            StringBuilder params1 = new StringBuilder();


            foreach (String k in @params.Keys)
            {

                String value = HttpUtility.UrlEncode(@params[k], System.Text.Encoding.UTF8);

                params1.Append(k).Append("=").Append(value);
                // i counts the pairs already written, so "&" separates pairs and is not added
                // after the last one: with three keys the text is k1=v1&k2=v2&k3=v3.
                if (i++ < @params.Keys.Count) params1.Append("&");

            }
            return params1.ToString();

        }
    }
}
