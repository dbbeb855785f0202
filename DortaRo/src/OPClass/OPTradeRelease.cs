/*
 * Runs a repeating job for one shop row that pulls order full-chain data from
 * ExcuteSql.TradeReleaseList. It passes that data to a method called by reflection and writes the
 * result with ImportData.ImportTradeReleaseData. Each round is delayed by a per-shop stagger and
 * retries the query up to three times. It then writes a run-log record marked "成功" whether or not
 * any data came back. Exceptions are logged with a dump of the shop row. The thread then sleeps
 * for the row's interval, checks the stop request, and when IsVM is set, stops after one round.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Threading;
using DortaRo.Common;
using System.Reflection;
using System.Linq;
using DortaRo.Interface;
using System.Windows.Forms;

namespace DortaRo.OPClass
{
    class OPTradeRelease : OpenBaseClass
    {
        /// <summary>
        /// Gives each shop number a sequential index the first time it is seen. The same instance
        /// shares this map across calls.
        /// </summary>
        private Dictionary<string, int> autoList = new Dictionary<string, int>();

        /// <summary>
        /// 同步订单流程链路
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="drShop"></param>
        /// <param name="men1"></param>
        /// <param name="opType"></param>
        /// <param name="dic_exit"></param>
        /// <param name="arr"></param>
        /// <param name="obj"></param>
        public void TradeReleaseInfo(string connection, DataRow drShop, MethodInfo men1, string opType, Dictionary<string, string> dic_exit, threadList arr, object obj, string webUrl = null)
        {
            // The interval is in minutes and defaults to 30 when the column is not numeric.
            int MakeUpTimer = 30;
            if (!int.TryParse(drShop["同步间隔"].ToString(), out MakeUpTimer))
                MakeUpTimer = 30;
            ImportData importData = new ImportData();
            while (true)
            {
                DataSet ds_SourceSt = new DataSet();
                DataSet dsSourceProducts = new DataSet();
                try
                {
                    int num;
                    string shopNo = drShop["店铺编号"].ToString();
                    if (!autoList.ContainsKey(shopNo))
                    { autoList.Add(shopNo, autoList.Count); }
                    // The stagger applies every round, not only the first. Example: the third shop
                    // seen has index 2 and waits 4 minutes before each query.
                    Thread.Sleep(autoList[shopNo] * 1000 * 60 * 2);

                    string logWeb = "";
                    string opTypeLog = string.Empty;
                    // A non-empty logWeb counts as a failed query. Up to three attempts are made 2
                    // minutes apart, and the wait also follows the third failure.
                    for (num = 3; num > 0; num--)
                    {
                        ds_SourceSt = ExcuteSql.TradeReleaseList(connection, drShop["主帐号"].ToString() + ".", drShop["主帐号"].ToString(), drShop["店铺编号"].ToString(), drShop["平台类型"].ToString(), out logWeb, webUrl);
                        if (string.IsNullOrEmpty(logWeb)) { break; }
                        Thread.Sleep(120000);
                    }
                    string runbatch = Md5.getGUID();
                    RunMsg rm = new RunMsg();
                    string endTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");
                    string Msg = string.Empty;
                    if (ds_SourceSt != null && ds_SourceSt.Tables.Count > 0 && ds_SourceSt.Tables[0].Rows.Count > 0)
                    {
                        // MethodInfo.Invoke writes by-reference arguments back into this array, so
                        // slots 3 and 4 are read back after the call.
                        object[] objStatus = new object[] { drShop, ds_SourceSt, runbatch, opTypeLog, logWeb };
                        dsSourceProducts = (DataSet)men1.Invoke(obj, objStatus);
                        opTypeLog = objStatus[3].ToString();
                        if (objStatus[4] != null)
                            logWeb = objStatus[4].ToString();
                        // 写入数据
                        Msg = importData.ImportTradeReleaseData(connection, dsSourceProducts, drShop, null, opTypeLog, runbatch, opType, out logWeb, webUrl);
                    }
                    else
                    {
                        Msg = "没有订单全链路商品数据";
                    }
                    // The record is marked successful even when no rows came back.
                    rm.Success = "成功";
                    string ExcuteEndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");

                    rm.Dr = drShop; rm.EndTime = rm.ExcuteEndTime = ExcuteEndTime; rm.StartTime = rm.ExcuteStartTime = endTime;
                    // The count is -1 when the query returned null or no tables.
                    rm.ExcuteRunMsg = string.Format("订单全链路{0}条", ds_SourceSt != null && ds_SourceSt.Tables.Count > 0 ? ds_SourceSt.Tables[0].Rows.Count.ToString() : "-1");
                    rm.ExcuteMsg = Msg;
                    rm.runbatch = runbatch;
                    rm.RunModel = opType;

                    if (string.IsNullOrEmpty(rm.ExcuteMsg))
                    {
                        rm.ExcuteMsg = "";
                    }

                    importData.InsertTradeRunMsg(connection, rm, opType, out logWeb, webUrl);
                }
                catch (Exception ex)
                {
                    StringBuilder addStr = new StringBuilder("");
                    // Every column of the shop row is written to the log to help reproduce the
                    // failing input.
                    foreach (DataColumn dc in drShop.Table.Columns)
                    {
                        addStr.Append(dc.ColumnName).Append(":").Append(drShop[dc.ColumnName].ToString()).Append(",");
                    }
                    string pre = "订单全链路q:" + ex.ToString()
                    + "\r\nSource:" + ex.Source
                    + "\r\nTargetSite:" + ex.TargetSite
                    + "\r\n原始数据：" + addStr.ToString()
                    + "\r\n异常堆栈：" + ex.StackTrace;
                    Log.WriteLogs("", "", "", pre, Application.StartupPath + "\\rundebug.log");
                }
                finally
                {
                    if (ds_SourceSt != null)
                        ds_SourceSt.Dispose();
                    if (dsSourceProducts != null)
                        dsSourceProducts.Dispose();
                    // IsVM skips the wait here, and the check below then ends the loop after this
                    // single round.
                    if (!IsVM)
                    {
                        Thread.Sleep(MakeUpTimer * 1000 * 60);//暂停指定的时间，毫秒为单位 + 同步时差 
                    }
                }

                // The stop request is checked before the IsVM exit, so a stopping thread still
                // releases its entry and writes the stop log.
                if (RunList.stopRun(dic_exit, drShop, opType))
                {
                    threadList.Dispose(arr, drShop, opType);
                    Log.WriteLogs("", "", "", string.Format("{0:yyyy-MM-dd HH:mm:ss}:{1}停止执行!", DateTime.Now, opType), string.Format("{0}\\{1}.log", Application.StartupPath, opType));
                    break;
                }
                if (IsVM)
                {
                    break;
                }
            }
        }
    }
}
