/*
 * Turns a data row or an ampersand-joined string into string dictionaries: Init copies chosen
 * columns of a DataRow under new keys, DicAdd adds keep-first, and GetDic parses key=value pairs;
 * none share state.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;




namespace DortaRo
{
    /// <summary>
    /// 初始化方法
    /// </summary>
    public class EdbInit
    {
        /// <summary>
        /// 初始化方法
        /// </summary>
        /// <param name="SetDic">初始化Key</param>
        /// <param name="dr">数据行(Init,sendRepeat)</param>
        /// <returns></returns>
        public static Dictionary<string, string> Init(Dictionary<string, string> SetDic, DataRow dr)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // SetDic maps each output key to a column name; missing columns and empty cells
            // (DBNull reads as empty text) are skipped, so fewer entries may result.
            foreach (KeyValuePair<string, string> InitSet in SetDic)
            {
                if (dr.Table.Columns.Contains(InitSet.Value) && !string.IsNullOrEmpty(dr[InitSet.Value].ToString()))
                {
                    dic.Add(InitSet.Key, dr[InitSet.Value].ToString());
                }

            }
            return dic;
        }

        /// <summary>
        /// Dictionary共用操作字典方法
        /// </summary>
        /// <param name="dic">字典</param>
        /// <param name="key">KEY</param>
        /// <param name="value">值</param>
        public static void DicAdd(Dictionary<string, string> dic, string key, string value)
        {
            // Keeps the first value for a key; later adds for it are ignored.
            if (!dic.ContainsKey(key))
                dic.Add(key, value);
        }
        /// <summary>
        /// /out对象
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        public static Dictionary<string, string> GetDic(string parms)
        {
            string[] pairs = parms.Split('&');

            Dictionary<string, string> dic = new Dictionary<string, string>();
            string key, value;
            foreach (string pair in pairs)
            {
                // Any piece without '=' discards the whole result, so an empty input or a trailing
                // '&' returns null.
                if (pair.Contains("="))
                {
                    key = pair.Split('=')[0];
                    // Only text between the first and second '=' is kept: "a=1=2" gives a→1.
                    value = pair.Split('=')[1];
                    if (!dic.ContainsKey(key))
                        dic.Add(key, value);
                }
                else
                {
                    return null;
                }
            }

            return dic;
        }
    }
}
