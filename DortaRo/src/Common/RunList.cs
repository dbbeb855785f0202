/*
 * Tracks which account-and-shop pairs are running for each operation type. The outer dictionary
 * maps an operation type to an inner dictionary whose keys are 主帐号 followed by 店铺编号. The helpers
 * look up, register, stop and remove those keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;

namespace DortaRo.Common
{
    public class RunList : Dictionary<string, Dictionary<string, string>>
    {
        /// <summary> 
        /// 判断类型是否存在
        /// </summary>
        /// <param name="rl">类型队列</param>
        /// <param name="key">操作类型</param>
        /// <returns>返回bool类型</returns>
        public static Dictionary<string, string> RunTypeExists(RunList rl, string key)
        {
            //class中ng 、jd 、tb 、gy、pp 、tm结构等
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // A missing type yields a new empty dictionary that is not stored in rl, so
            // registering into it leaves rl unchanged.
            if (rl.ContainsKey(key))
            {
                rl.TryGetValue(key, out dic);
            }
            return dic;
        }
        /// <summary>
        /// 判断帐号和店铺唯一编号是否存在
        /// </summary>
        /// <param name="dr">数据源</param>
        /// <returns>bool值</returns>
        public static bool RunShopExists(Dictionary<string, string> dic, DataRow dr)
        {
            // Checks and registers in one step: the first call for a pair adds it and returns
            // false, and later calls return true.
            if (dic.ContainsKey(dr["主帐号"].ToString() + dr["店铺编号"].ToString()))
            {
                return true;
            }
            else
            {
                dic.Add(dr["主帐号"].ToString() + dr["店铺编号"].ToString(), dr["主帐号"].ToString() + dr["店铺编号"].ToString());
                return false;
            }
        }
        /// <summary>
        /// 停止该帐户、店铺关联的上传下载线程
        /// </summary>
        /// <param name="dic"></param>
        /// <param name="dr"></param>
        /// <param name="op"></param>
        /// <returns></returns>
        public static bool stopRun(Dictionary<string, string> dic, DataRow dr, string op)
        {
            // The name is built like the thread names in threadList.Dispose(trL, dr, op): op, then
            // 主帐号, then 店铺编号 when that column exists.
            string threadName = op + dr["主帐号"].ToString() + ((dr.Table.Columns.Contains("店铺编号")) ? dr["店铺编号"].ToString() : "");
            // BaseExcute's StopRunList threads fill the same dictionary.
            lock (dic)
            {
                if (dic.ContainsKey(threadName))
                {
                    dic.Remove(threadName);
                    return true;
                }
                else return false;
            }
        }

        public static void UpdateRl(RunList rl, string key, Dictionary<string, string> dic)
        {
            // Removing first lets Add succeed whether or not the key is already present.
            rl.Remove(key);
            rl.Add(key, dic);
        }

        public static bool RemoveRl(RunList rl, DataRow dr, string opType)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // TryGetValue sets dic to null when opType is absent, replacing the empty dictionary
            // made above.
            rl.TryGetValue(opType, out dic);
            if (dic == null)
                return false;
            if (dic.ContainsKey(dr["主帐号"].ToString() + dr["店铺编号"].ToString()))
            {
                dic.Remove(dr["主帐号"].ToString() + dr["店铺编号"].ToString());
                // dic is the instance already held under opType, so storing it again leaves rl's
                // entry as it was, minus the removed key.
                UpdateRl(rl, opType, dic);
                return true;
            }
            else
            {

                return false;
            }
        }
    }
}
