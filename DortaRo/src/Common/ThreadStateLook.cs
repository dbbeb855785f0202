/*
 * Keeps the latest ThreadRun for each worker in a caller-owned dictionary keyed by thread name.
 * When a name reports again, it computes an expiry from the gap since that name's previous run.
 * writeState does the update under a shared lock and logs each repeat report, while getExprieTime
 * and getExprieTimeInt turn the two run-time strings into minutes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DortaRo.Common
{
   public class ThreadStateLook
    {

        /// <summary>
        /// String used as the lock object, so concurrent writeState calls update the dictionary one
        /// at a time.
        /// </summary>
        private static string fileLock = "LOCK";   //串文件锁

        public static void writeState(Dictionary<string, ThreadRun> threadState, ThreadRun tr)
        {
            // Expiry limits in minutes by ThreadType: 180 by default and for 同步订单, and 240 for
            // 订单守护.
            Dictionary<string, int> ExprieDic = new Dictionary<string, int>();
            //验证过期时间
            int Exprie = 180;
            //同步订单
            ExprieDic.Add("同步订单", 180);
            ExprieDic.Add("订单守护", 240);

            try
            {
                ThreadRun thrd;
                lock (fileLock)
                {
                    if (threadState.ContainsKey(tr.ThreadName))
                    {
                        thrd = new ThreadRun();
                        if (ExprieDic.ContainsKey(tr.ThreadType))//过期时间
                        {
                            ExprieDic.TryGetValue(tr.ThreadType, out Exprie);
                        }
                        // Expiry is the whole minutes since the stored run plus the type's limit:
                        // previous 10:00, current 10:05 and type 订单守护 give "245".
                        threadState.TryGetValue(tr.ThreadName, out thrd);//获取上次日志
                                                                         //计算过期时间
                        tr.ThreadExprieTime = getExprieTime(thrd.ThreadRunTime, tr.ThreadRunTime, Exprie);

                        threadState.Remove(tr.ThreadName);
                        threadState.Add(tr.ThreadName, tr);
                        Log.WriteLogs("", "", "ThreadStateLook.writeState", "线程名:" + tr.ThreadName + ";上次执行开始时间:" + thrd.ThreadRunTime + "||本次执行开始时间:" + tr.ThreadRunTime + "过期时间" + tr.ThreadExprieTime, Application.StartupPath + "\\线程字典中存在线程", false);
                    }
                    else
                    {
                        // A first report is stored as it is, with no expiry computed.
                        threadState.Add(tr.ThreadName, tr);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLogs("", "", "ThreadStateLook.threadStr2", ex.ToString(), Application.StartupPath + "\\ThreadStateLook_err.log", false);
            }
            finally
            {

            }

        }
        public static string getExprieTime(string lastExcuteTime, string nowExcuteTime, int Exprie)
        {
            int exTime = getExprieTimeInt(lastExcuteTime, nowExcuteTime);
            return (exTime + Exprie).ToString();
        }

        public static int getExprieTimeInt(string lastExcuteTime, string nowExcuteTime)
        {
            DateTime last = DateTime.Now.AddDays(-2);
            DateTime now = DateTime.Now.AddDays(-2);
            DateTime.TryParse(lastExcuteTime, out last);
            DateTime.TryParse(nowExcuteTime, out now);
            TimeSpan ts = now - last;
            // TotalMinutes is truncated toward zero, so 5 min 59 s gives 5; a current time earlier
            // than the last one gives a negative count.
            return (int)ts.TotalMinutes;
        }

    }
}
