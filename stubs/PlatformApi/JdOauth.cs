// Stand-in for JD's token service (/oauth/token, password grant), where 010's JDOauth renews a JD
// shop's access token: the shop's app key and secret, and the seller's user name and MD5 password,
// checked against the store's <shop platform="jd">; a new token is kept there and answered in JSON.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace PlatformApi
{
    public class JdOauth
    {
        private readonly Store store;

        public JdOauth(Store store)
        {
            this.store = store;
        }

        public string Handle(Dictionary<string, string> p)
        {
            string appKey, secret, grant, user, password;
            p.TryGetValue("client_id", out appKey);
            p.TryGetValue("client_secret", out secret);
            p.TryGetValue("grant_type", out grant);
            p.TryGetValue("username", out user);
            p.TryGetValue("password", out password);
            lock (store.Sync)
            {
                XElement shop = store.Shop("jd", "app_key", appKey);
                if (shop == null || (string)shop.Attribute("secret") != secret || grant != "password")
                    return "{\"code\":\"101\",\"error_description\":\"app not found\"}";
                if ((string)shop.Attribute("user") != user || Md5((string)shop.Attribute("password")) != password)
                    return "{\"code\":\"205\",\"error_description\":\"username or password wrong\"}";
                string token = Guid.NewGuid().ToString("N");
                shop.SetAttributeValue("token", token);
                store.Save();
                long time = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
                return string.Format("{{\"access_token\":\"{0}\",\"code\":0,\"expires_in\":2592000,\"time\":\"{1}\",\"token_type\":\"bearer\",\"uid\":\"{2}\"}}", token, time, user);
            }
        }

        private static string Md5(string text)
        {
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? "")).Select(b => b.ToString("x2")));
        }
    }
}
