/*
 * Produces identifier strings: an uppercase hex MD5 digest of a string's UTF-8 bytes, and a fresh
 * GUID used as a batch number.
 */
using System;
using System.Data; 

namespace DortaRo.Common
{
    /// <summary>
    /// MD5及批处理号
    /// </summary>
    public class Md5
    {
        #region 公共方法 
         
        /// <summary>
        /// 定义MD5数据加密方法
        /// </summary>
        /// <param name="str">MD5原始字符串</param>
        /// <returns></returns>
        public static string Md5Hex(string str)
        {
            string hex = "";
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create(); 
            byte[] buffer = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(str));
            for (int i = 0; i < buffer.Length; i++)
            {
                // Bytes below 16 get a leading zero, so each byte yields two digits and the result
                // is always 32 characters; 0x0A becomes 0A, not A.
                if (buffer[i] < 16) //大写X 
                    hex = string.Format("{0}0{1:X}", hex, buffer[i]);
                else
                    hex += buffer[i].ToString("X");
            }
            return hex;
        }

        /// <summary>
        /// 批处理号
        /// </summary> 
        public static string getGUID()
        {
            System.Guid guid = new System.Guid();
            guid = System.Guid.NewGuid();
            // Format N gives 32 hex digits with no hyphens.
            return guid.ToString("N");
        }
        #endregion

    }
}
