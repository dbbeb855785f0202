/*
 * Two manual checks with no assertions: one logs a message through Log.WriteLogs with pairs of
 * text to replace, and the other calls GetEncryptDictionary on two key-value pairs in Json format
 * and discards the result.
 */
using System;
using System.Collections.Generic;
using DortaRo.Common;

namespace DortaRo.UnitTest
{
    /// <summary>
    /// 日志测试类
    /// 1.有替换字符正常//有，写入日志，替换
    /// 2.有替换字符宁米，可以忽略替换//有
    /// 3.无替换，写入日志，不报错，可以寻找到密码//有
    /// </summary>
    public class LogTest
    {
        /// <summary>
        /// 执行日志类
        /// </summary>
        public void TestWriteLogs()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // Each key occurs in the message logged below, so each replacement pair has text to
            // match.
            dic.Add("appKey=123", "appKey=*****");
            dic.Add("secrets=45699999", "secrets=******");
            Log.WriteLogs("fff", "ss", "", "appKey=123&secrets=45699999&sign=3333333333333333333", @"E:\testlog\", false, dic);
        }
        /// <summary>
        /// 加密测试
        /// </summary>
        public void TestGetEncryptDictionary()
        {
            Dictionary<string, string> re = ZendazoDataCheck.GetEncryptDictionary(new Dictionary<string, string> { { "app_key", "123456789" }, { "secrets", "sss" } }, Enum.DataFormat.Json);

        }


    }
}
