/*
 * Builds request signatures for two API versions from a URL, a parameter dictionary and a secret.
 * Signature picks the version by whether a spid parameter is present. Both versions first add
 * default format and charset entries to the caller's dictionary, copy it into a SortedList so
 * parameters are taken in key order, and derive a command id from the URL with getcmdid. Version 1
 * joins the id, keys, values and secret and returns a lowercase MD5 hex digest from Md5Hex.
 * Version 2 also adds a timestamp and a random value, builds a percent-encoded POST base string
 * with UrlEncode and returns a Base64 HMAC-SHA1 from SHA1_Sign.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Web;
using DortaRo;
using DortaRo.Common;
namespace SolviLio
{
    internal class EncryptUtil
    {

        #region 加签相关
        /// <summary>
        /// 生成签名，支持api1和api2的签名
        /// </summary>
        /// <param name="url">真实的url</param>
        /// <param name="params">传送的业务参数</param>
        /// <param name="secretKey">应用授权码</param>
        /// <returns></returns>
        public static string Signature(String url, IDictionary<String, String> @params, String secretKey)
        {
            // Any entry keyed spid, whatever its value, selects API1 signing; every other
            // dictionary goes through API2.
            if (@params.ContainsKey("spid"))
                return Signature_V1(url, @params, secretKey);
            return Signature_V2(url, @params, secretKey);
        }
        /// <summary>
        /// API1的签名
        /// </summary>
        /// <param name="url"></param>
        /// <param name="params"></param>
        /// <param name="secretKey"></param>
        /// <returns></returns>
        public static String Signature_V1(String url, IDictionary<String, String> @params, String secretKey)
        {
            String sign = null;
            // A null dictionary yields a null signature instead of an exception.
            if (@params == null)
            {
                return sign;
            }

            // Defaults are written into the caller's dictionary itself, so format=xml and
            // charset=utf-8 remain in it after signing.
            if (!@params.ContainsKey("format"))
                @params.Add("format", "xml");

            if (!@params.ContainsKey("charset"))
                @params.Add("charset", "utf-8");

            // SortedList orders keys with its default comparer; since the entries come from a
            // dictionary, no duplicate key reaches Add.
            IDictionary<String, String> paramsSort = new SortedList<String, String>();

            //对参数名进行排序，生成新的
            foreach (KeyValuePair<String, String> kv in @params)
            {
                paramsSort.Add(kv.Key, kv.Value);
            }

            IEnumerator<String> it = paramsSort.Keys.GetEnumerator();

            String cmdid = getcmdid(url, 1); //获得cmdid

            // The signed text is the command id, then each key and its value with no separators,
            // then the secret; e.g. id a.b with charset=utf-8 and format=xml gives
            // a.bcharsetutf-8formatxml followed by the secret.
            StringBuilder builder = new StringBuilder(cmdid);
            while (it.MoveNext())
            {
                String key = it.Current;
                String value = paramsSort[key];
                builder.Append(key).Append(value);
            }

            try
            {
                //加上授权码
                builder.Append(secretKey);
                sign = Md5Hex(builder.ToString());
            }
            catch (Exception)
            {
                // Any failure while hashing surfaces as a plain exception carrying only the
                // message sign error !.
                throw new Exception("sign error !");
            }

            return sign;
        }
        /// <summary>
        /// API2的签名
        /// </summary>
        /// <param name="url"></param>
        /// <param name="params"></param>
        /// <param name="secretKey"></param>
        /// <returns></returns>
        public static String Signature_V2(String url, IDictionary<String, String> @params, String secretKey)
        {
            String sign = null;
            if (@params == null)
            {
                return sign;
            }
            // Four random bytes become an unsigned integer taken modulo 1000000, so randomValue
            // lies between 0 and 999999.
            byte[] rd = new byte[4];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(rd);
            }
            if (!@params.ContainsKey("format"))
                @params.Add("format", "xml");

            if (!@params.ContainsKey("charset"))
                @params.Add("charset", "utf-8");
            //时间戳和随机字符串是必须传入的,传入时需要转化为php的格式
            if (!@params.ContainsKey("timeStamp"))
                @params.Add("timeStamp", DortaRo.EdbDataCheck.ConvertToPHPDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))); //产生签名时间是当前时间
            if (!@params.ContainsKey("randomValue"))
                @params.Add("randomValue", (BitConverter.ToUInt32(rd, 0) % 1000000).ToString());

            IDictionary<String, String> paramsSort = new SortedList<String, String>();

            //对参数名进行排序，生成新的
            foreach (KeyValuePair<String, String> kv in @params)
            {
                paramsSort.Add(kv.Key, kv.Value);
            }

            IEnumerator<String> it = paramsSort.Keys.GetEnumerator();

            String cmdid = getcmdid(url, 2); //获得cmdid

            StringBuilder builder = new StringBuilder();
            int i = 0;
            while (it.MoveNext())
            {
                String key = it.Current;
                // Null or empty values are signed as empty strings, which also keeps UrlEncode
                // from receiving null.
                String value = string.IsNullOrEmpty(paramsSort[key]) ? "" : paramsSort[key];
                // Each pair is encoded in parts so the joining = becomes %3D and the & between
                // pairs becomes %26; e.g. charset=utf-8 and format=xml give
                // charset%3Dutf-8%26format%3Dxml.
                builder.Append(UrlEncode(key)).Append(UrlEncode("=")).Append(UrlEncode(value));
                if (i < paramsSort.Count - 1)
                {
                    builder.Append(UrlEncode("&"));
                }
                i += 1;
            }
            // The command id keeps its leading slash from getcmdid; HttpUtility encodes that slash
            // as %2f, which is raised to %2F here, giving POST&id&pairs with the pairs already
            // encoded.
            String signString = "POST" + "&" + UrlEncode(cmdid).Replace("%2f", "%2F") + "&" + builder.ToString();


            // The HMAC key is the secret followed by &.
            try
            {
                //加上授权码
                sign = SHA1_Sign(signString, secretKey + "&");

            }
            catch (Exception)
            {
                throw new Exception("sign error !");
            }
            return sign;
        }

        /// <summary>
        /// 响应编码后后的空格处理
        /// </summary>
        /// <param name="str">响应字符串</param>
        public static string UrlEncode(string str)
        {
            // HttpUtility.UrlEncode writes a space as + and uses lowercase hex escapes, so this
            // wrapper rebuilds those cases by hand.
            string encodeStr = "";
            string[] encodeTimeStr;
            //http方式进行encode后拼接,目的是替换%20
            if (str.Contains(" "))
            {
                // Only the first two space-separated pieces are used: the first is encoded
                // normally, the two are joined by %20, and in the second only colons are replaced,
                // by %3A, as fits a date followed by a time of day.
                encodeTimeStr = str.Split(' ');
                encodeStr = HttpUtility.UrlEncode(encodeTimeStr[0],
                    Encoding.UTF8) + "%20" + encodeTimeStr[1].Replace(":", HttpUtility.UrlEncode(":",
                    Encoding.UTF8).ToUpper());
            }
            else
            {
                // A lone = is uppercased to %3D; other strings keep HttpUtility's lowercase
                // escapes, and & encodes to %26 either way.
                if (str == "=")
                {
                    encodeStr = HttpUtility.UrlEncode(str, Encoding.UTF8).ToUpper();
                }
                else
                {
                    encodeStr = HttpUtility.UrlEncode(str, Encoding.UTF8);
                }
            }

            return encodeStr;
        }

        /// <summary>
        /// Version 1 takes the text between the first .com/ and the last dot and turns slashes into
        /// dots, e.g. .com/a/b.x gives a.b; any other version returns everything after the first
        /// .com, so the same URL gives /a/b.x.
        /// </summary>
        public static String getcmdid(String url, int version)
        {
            
             if (version == 1)
            {
                String cmdid = null;
                cmdid = url.Substring(url.IndexOf(".com/") + 5, url.LastIndexOf('.') - url.IndexOf(".com/") - 5);
                return cmdid.Replace('/', '.');
            }
            else
            {
                String cmdid = null;
                cmdid = url.Substring(url.IndexOf(".com") + 4);
                return cmdid;
            }
            
        }

        /// <summary>
        /// 生成MD5
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string Md5Hex(String str)
        {
            String hash = "";
            MD5 hashMd5 = MD5.Create();
            byte[] bytes = hashMd5.ComputeHash(Encoding.UTF8.GetBytes(str));
            for (int i = 0; i < bytes.Length; ++i)
            {
                // Bytes below 16 get a leading zero so every byte yields two hex digits, 32
                // characters in all; e.g. 0x0A becomes 0A and then 0a after ToLower.
                if (bytes[i] >= 16)
                {
                    hash += bytes[i].ToString("X");
                }
                else
                {
                    hash += "0" + bytes[i].ToString("X");
                }
            }
            return hash.ToLower();
        }
        /// <summary>
        /// SHA1Sign签名算法   
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="SecretKey"></param>
        /// <returns></returns>
        public static string SHA1_Sign(string Source, string SecretKey)
        {
            // Key and message are both UTF-8 encoded; the 20-byte HMAC-SHA1 is returned as 28
            // Base64 characters.
            string Encoding = "utf-8";
            HMACSHA1 Hmac = new HMACSHA1();
            Hmac.Key = System.Text.Encoding.GetEncoding(Encoding).GetBytes(SecretKey);
            Byte[] Signature = System.Text.Encoding.GetEncoding(Encoding).GetBytes(Source);
            Byte[] RetVal = Hmac.ComputeHash(Signature);
            return Convert.ToBase64String(RetVal);

        }
        #endregion

    }
}
