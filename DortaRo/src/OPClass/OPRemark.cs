/*
 * Runs the flag-and-remark job for one shop in a loop. Each pass fetches pending orders, calls the
 * platform method supplied through reflection once per order, records each request and a summary
 * of the pass, and then sleeps for the shop's interval. The shop row, the connection and the
 * optional web address are reused for every ExcuteSql and ImportData call. The loop ends when
 * RunList.stopRun reports a stop for this shop and operation, or after a single pass when IsVM is
 * set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Data;
using System.Threading;
using DortaRo.Common;
using DortaRo;
using DortaRo.Common.ShopFunCon;
namespace DortaRo.OPClass
{
    class OPRemark : DortaRo.Interface.OpenBaseClass
    {
        /// <summary>
        /// 24.插旗备注
        /// </summary>
        public void Execute(string connection, DataRow drShop, MethodInfo men1, string opType, Dictionary<string, string> dic_exit, threadList arr, object obj, Type var, string webUrl = null)
        {

            int sleepTime = 10;
            // If the interval column does not parse, sleepTime falls back to the default 10.
            if (!int.TryParse(drShop["同步间隔"].ToString(), out sleepTime))
            {
                sleepTime = 10;
            }

            ImportData importData = new ImportData();
            string error = string.Empty;
            bool islog = true;

            // Each pass stands alone; an exception is logged, and the loop carries on after the
            // usual sleep.
            while (true)
            {
                string excuteTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");
                int success = 0;
                int fail = 0;
                try
                {
                    string errorMsg;

                    //获取需要插旗备注的订单列表
                    DataSet ds = ExcuteSql.GetFlagRemarkList(connection, drShop["主帐号"].ToString(), drShop["主帐号"].ToString(), drShop["平台类型"].ToString(), drShop["店铺编号"].ToString(), out errorMsg, webUrl);

                    //获取运行批次号,该批次号将应用于这-一轮次的执行
                    string runBatch = Md5.getGUID();

                    // Holds the latest result, replaced for every order row.
                    RemarkResult rr = new RemarkResult();

                    int dsCount = 0;
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr;
                        dsCount = ds.Tables[0].Rows.Count;

                        for (int row = 0; row < ds.Tables[0].Rows.Count; row++)
                        {
                            dr = ds.Tables[0].Rows[row];
                            //申请插旗备注
                            rr = (RemarkResult)men1.Invoke(obj, new object[] { drShop, dr, runBatch });

                            // A result code of 1 or below counts as a success, and any higher code
                            // counts as a failure.
                            if ((int)rr.resultCode <= 1)
                            {
                                success++;
                            }
                            else
                            {
                                fail++;
                            }

                            //写请求记录表
                            ExcuteSql.WriteRemarkLog(connection, drShop["主帐号"].ToString(), drShop["主帐号"].ToString(), drShop["平台类型"].ToString(), drShop["店铺编号"].ToString(), ((int)rr.resultCode).ToString()
                            , dr["原始编号"].ToString(), opType, dr["订单编号"].ToString(), rr.requestUrl, rr.responeStr, out errorMsg, webUrl);
                        }
                    }

                    string excuteEndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");

                    // The summary gives the number of pending orders twice, as both waiting and
                    // selected, together with the success and failure counts.
                    RunMsg rm = new RunMsg()
                    {
                        Success = islog == true ? "成功" : "失败",
                        Dr = drShop,
                        EndTime = excuteEndTime,
                        ExcuteEndTime = excuteEndTime,
                        StartTime = excuteTime,
                        ExcuteStartTime = excuteTime,
                        ExcuteRunMsg = string.Format("插旗方式：{0},待备注条数：{1},选中条数：{2}", "服务器", dsCount, dsCount)
                        ,
                        ExcuteMsg = islog == true ? string.Format("成功{0},失败{1}", success, fail) : error,
                        runbatch = runBatch,
                        RunModel = "插旗备注"

                    };
                    if (string.IsNullOrEmpty(rm.ExcuteMsg))
                    {
                        rm.ExcuteMsg = "";
                    }
                    //记录执行信息
                    importData.InsertTradeRunMsg(connection, rm, "插旗备注", out errorMsg, webUrl);

                    // When islog is false, the thread is stopped and the method returns; the
                    // finally block still runs before the return.
                    if (!islog)
                    {
                        //将线程先停掉
                        threadList.Dispose(arr,drShop,opType);

                        Log.WriteLogs("", "", "", string.Format("授权错误!停止执行{0}{1} 主账号:{2} 平台类型:{3} 店铺编码:{4}", error, opType, drShop["主帐号"].ToString(), drShop["平台类型"].ToString(), drShop["店铺编号"].ToString()), string.Format("{0}\\{1}.log", Application.StartupPath, opType), false);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLogs("", "", "", "订单插旗:" + ex.ToString(), Application.StartupPath + "\\rundebug.log", false);
                }
                finally
                {
                    if (!IsVM)
                    {
                        // The interval is in minutes, so a value of 10 sleeps 600000 ms.
                        Thread.Sleep(sleepTime * 1000 * 60);
                    }
                }
                // The stop request is checked only after the sleep, so a stop can take up to one
                // full interval to take effect.
                if (RunList.stopRun(dic_exit, drShop, opType))
                {
                    threadList.Dispose(arr,drShop,opType);

                    Log.WriteLogs("", "", "", string.Format("{0:yyyy-MM-dd HH:mm:ss}:{1}停止执行!", System.DateTime.Now, opType), string.Format("{0}\\{1}.log", Application.StartupPath, opType), false);
                    break;
                }
                // In VM mode the loop runs exactly once and never sleeps.
                if (IsVM)
                {
                    break;
                }
            }
        }
    }
}
