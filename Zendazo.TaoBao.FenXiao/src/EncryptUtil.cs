/*
 * Signs REST requests with an MD5 hash. Signature writes the protocol fields into the caller's
 * dictionary, then builds the hash input from the secret, every key and value in sorted key order,
 * and the secret again. It hands that text to Md5Hex for an uppercase hex digest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Zendazo.TaoBao.FenXiao
{



    class EncryptUtil
    {

        /// <summary>
        /// 生成API接口签名。详细规则：<a href="http://open.taobao.com/doc/detail.htm?id=66">/doc/detail.htm?id=66</a>
        /// </summary>
        /// <param name="params">不包含sign参数的key-value集</param>
        /// <param name="secrets"></param>
        /// <returns></returns>
        public static string Signature(IDictionary<string, string> @params, string secrets, string signName)
        {
            if (null == @params)
            {
                return null;
            }

            // These fields go into the caller's dictionary, so they become part of both the
            // signature and the query string the client sends; the timestamp is local time to the
            // second.
            @params["v"] = "2.0";
            @params["format"] = "xml";
            @params["timestamp"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            @params["sign_method"] = "md5";
            // SortedList orders the keys by its default string comparer, and each key and its
            // value are appended with no separator, e.g. secret + "a1" + "b2" + secret.
            IDictionary<string, string> sortd =
                new System.Collections.Generic.SortedList<string, string>(@params);
            StringBuilder query = new StringBuilder(secrets);
            foreach (String k in sortd.Keys)
            {


                string value = sortd[k];

                query.Append(k).Append(value);


            }
            query.Append(secrets);
            try
            {
                return Md5Hex(query.ToString());
            }
            catch
            {
                throw new Exception("sign error !");
            }
        }


        /// <summary>
        /// Hashes the UTF-8 bytes of str and writes each byte as two uppercase hex digits, giving
        /// 32 characters.
        /// </summary>
        public static string Md5Hex(string str)
        {
            string sResult = "";

            MD5 MD5 = System.Security.Cryptography.MD5.Create();
            byte[] bytResult = MD5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(str));
            for (int i = 0; i < bytResult.Length; i++)
            {
                // Values below 16 get a leading zero so that every byte takes two digits: 0x0A
                // becomes "0A" and 0xAB stays "AB".
                if (bytResult[i] < 16)
                    sResult = string.Format("{0}0{1:X}", sResult, bytResult[i]);
                else
                    sResult += bytResult[i].ToString("X");

            }

            return sResult;


        }
    }
}
