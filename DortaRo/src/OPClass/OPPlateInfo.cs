/*
 * Repeatedly pulls platform information by invoking a supplied parameterless method through
 * reflection and hands the returned key/value dictionary to ImportData.InsertPlateInfo, then waits
 * 15 minutes before the next round. The loop runs until IsVM becomes true, which is checked both
 * before each round and before sleeping. Errors in a round are logged together with the returned
 * data and do not stop the loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using System.Data;
using DortaRo.Common;

namespace DortaRo.OPClass
{
    /// <summary>
    /// 平台信息
    /// </summary>
    class OPPlateInfo : Interface.OpenBaseClass
    {

        /// <summary>
        /// A single ImportData instance is reused for every round.
        /// </summary>
        ImportData importData = new ImportData();

        private DataRow dr;

        public DataRow Dr
        {
            get { return dr; }
            set { dr = value; }
        }

        public void Execute(string connection, DataRow dr, Type var, object obj, MethodInfo men, string webUrl = null)
        {
            string strerr = "";
            int sleeptime = 0;
            while (!IsVM)
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                try
                {
                    // The invoked method must return a Dictionary<string, string>; any other
                    // return type fails on the cast and is logged like other errors, leaving the
                    // dictionary empty.
                    dic = (Dictionary<string, string>)men.Invoke(obj, null);
                    importData.InsertPlateInfo(connection, dic, dr, out strerr);
                }
                catch (Exception ex)
                {
                    StringBuilder sb = new StringBuilder();
                    // An empty dictionary means the call or cast failed before data came back, so
                    // the log notes that nothing was found; otherwise the pairs are logged as
                    // key=value text.
                    if (dic.Count == 0)
                    {
                        sb.Append("调用平台信息接口异常，未查询到相应平台信息！");
                    }
                    foreach (KeyValuePair<string, string> kvp in dic)
                    {
                        string strKeyValue = kvp.Key + "=" + kvp.Value;
                        sb.Append(strKeyValue);
                    }
                    Log.WriteLogs("", "", "", "平台信息同步:"
                 + ex.ToString() + "\r\nSource:"
                 + ex.Source + "\r\nTargetSite:"
                 + ex.TargetSite + "\r\n原始数据：" + sb.ToString()
                 , Application.StartupPath + "\\rundebug.log", false);

                }
                finally
                {
                    sleeptime++;
                    Console.WriteLine("平台信息同步：开始时间：" + DateTime.Now.ToString() + "同步次数：" + sleeptime.ToString());
                    Console.WriteLine("平台信息同步msg+-----------------------------------");
                    if (!IsVM)
                    {
                        // 900000 ms is 15 minutes between rounds.
                        System.Threading.Thread.Sleep(900000);
                    }
                }
            }
        }
    }
}
