using System.Configuration;
using System.IO;
using System.Net;
using System.Text;

namespace DortaRo.Common
{
    /// <summary>
    /// The GET that plug-in 003's REST client sends to the platform gateway.
    /// </summary>
    public static class HttpRequestHelper
    {
        /// <summary>
        /// Where gateway calls go instead of the host their URL names (appSettings PlatformApiUrl,
        /// e.g. http://127.0.0.1:8190 for the platform stand-in); empty keeps each URL as it is.
        /// </summary>
        public static string BaseUrl = ConfigurationManager.AppSettings["PlatformApiUrl"];

        /// <summary>Returns the reply body; a failed call throws.</summary>
        public static string HttpRequestGet(string url)
        {
            if (!string.IsNullOrEmpty(BaseUrl))
                url = BaseUrl.TrimEnd('/') + url.Substring(url.IndexOf('/', url.IndexOf("//") + 2));
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "GET";
            req.Timeout = 20000;
            using (WebResponse rsp = req.GetResponse())
            using (StreamReader reader = new StreamReader(rsp.GetResponseStream(), Encoding.UTF8))
                return reader.ReadToEnd();
        }
    }
}
