/*
 * Runs an endless polling loop for one shop row to download JIT inventory-calculation orders. Each
 * round reads its settings from the row and shifts the incremental start back by a delay. It then
 * authenticates when the handler object supports IAuthentication, fetches PO and pick orders, and
 * passes them through a method called by reflection. The resulting DataSet goes to
 * ImportData.ImportJITCalculateInventoryOrders. On success the stored increment time and the row's
 * start time move forward and a success record is written. Any failure writes a failure record,
 * releases the thread entry and ends the loop. Every round waits the row's interval in minutes
 * before the stop check.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Threading;
using DortaRo.Common;
using WFPCSBase;
using System.Reflection;
using DortaRo.Interface;
using System.Security.Cryptography;
using DortaRo.Interface.PushMessage;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace DortaRo.OPClass
{
   public class OPJITGetCalculateInventoryOrders :ICalculatedInventory
    {
        public void ExecOPJITGetCalculateInventoryOrders(string connection, DataRow drShop, object obj, MethodInfo men1, string opType, Dictionary<string, string> dic_exit, threadList arr, Type var = null, string webUrl = null)
        {
            // The sync mode is read once; after the first successful round it is switched to "增量"
            // locally so later log records carry the new mode.
            string thSynType = drShop["同步方式"].ToString();
            while (true)
            {
                // The default of 10 minutes applies when the interval column is missing, empty or
                // non-numeric.
                int TxSynCount = 10;
                bool success = true;
                string failedReson = string.Empty;
                string fileName = string.Empty;
                string runbatch = Md5.getGUID();
                string startTime = drShop["增量开始时间"].ToString();
                // TryParse sets TxSynCount to 0 on failure, which is why it is reset here.
                if (!int.TryParse(drShop["同步间隔"].ToString(), out TxSynCount)) TxSynCount = 10;
                string opTypeLogs = string.Empty;
                string shopNo =drShop["店铺编号"].ToString();
                string zzh = drShop["主帐号"].ToString();
                string czzh = drShop["操作帐号"].ToString();
                string shoptype = drShop["平台类型"].ToString();

                string endTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // end is read back from the row after this update; it later becomes the stored
                // increment time and, two minutes earlier, the next start time.
                ZendazoDataCheck.UpdateRowSource(drShop, endTime, "结束时间");
                var end = drShop["结束时间"].ToString();

                // The delay column defaults to 5 minutes when it is empty or non-numeric.
                string strStatus = drShop["订单延时时间"] == null ? "5" : drShop["订单延时时间"].ToString();
                int intStatusTime;
                if (!int.TryParse(string.IsNullOrEmpty(strStatus) ? "5" : strStatus, out intStatusTime)) intStatusTime = 5;

                DataSet dsGetTBOrders = new DataSet();
                DateTime addTimeStart;
                // An unparseable start time is logged and ends the thread at once; this break is
                // outside the try, so no interval sleep happens first.
                if (!DateTime.TryParse(drShop["增量开始时间"].ToString(), out addTimeStart))
                {
                    new ImportData().InsertTradeRunMsg(connection, GetRM(startTime, endTime, "增量开始时间格式错误", runbatch, thSynType, endTime, false, drShop), opType, out failedReson);
                    threadList.Dispose(arr, drShop, opType);
                    break;
                }
                // Moving the start back overlaps the previous window. Example: start 10:00 with a
                // 5-minute delay queries from 09:55.
                addTimeStart = addTimeStart.AddMinutes(-intStatusTime);
                string strIncTime = addTimeStart.ToString("yyyy-MM-dd HH:mm:ss");

                ImportData importData = new ImportData();

                try
                {
                    try
                    {
                        string strEndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");
                        //增量
                        try
                        {
                            // Handlers without IAuthentication skip this step, and a null result
                            // also counts as success.
                            if (obj is IAuthentication)
                            {
                                IAuthentication temp = obj as IAuthentication;
                                AuthenticationResult result = temp.Authenticate(drShop, "同步JIT计算库存订单", runbatch);
                                if (result != null && !result.IsSuccess)
                                {
                                    success = false;
                                    fileName = result.ErrorMessage;
                                }
                            }
                            if (success)
                            {
                                DataSet ds_szgj = ExcuteSql.GetPOAndPickOrders(connection, strIncTime, zzh, shopNo, out failedReson, webUrl);
                                // A failure reason, a null DataSet or a DataSet with no tables all
                                // count as failure.
                                if (!string.IsNullOrEmpty(failedReson) || ds_szgj == null || ds_szgj.Tables.Count < 1)
                                {
                                    success = false;
                                    fileName = failedReson;
                                }
                                else
                                {
                                    // The third slot receives the handler's out string;
                                    // MethodInfo.Invoke writes by-reference arguments back into
                                    // this array, which is why it is read at index 2 afterwards.
                                    object[] dataPar = new object[] { drShop, ds_szgj.Tables[0], failedReson };
                                    dsGetTBOrders = (DataSet)men1.Invoke(obj, dataPar);
                                    failedReson = (string)dataPar[2];

                                    if (string.IsNullOrEmpty(failedReson))
                                    {
                                        // The import's failure reason overwrites failedReson; only
                                        // an empty reason counts as success.
                                        string fileName_IntEnd = importData.ImportJITCalculateInventoryOrders(connection, dsGetTBOrders, shoptype, shopNo, zzh, czzh, runbatch, opType, out failedReson, webUrl);
                                        if (!string.IsNullOrEmpty(failedReson))
                                        {
                                            success = false;
                                            fileName = failedReson;
                                        }
                                        else
                                        {
                                            // The increment time is stored as end, the value
                                            // captured before the round began, so orders arriving
                                            // during the round fall in the next window.
                                            ExcuteSql.UpdateIncrementTime(connection, drShop["主帐号"] + ".", drShop["店铺编号"].ToString(), end, opType, out opTypeLogs);
                                            ZendazoDataCheck.UpdateRowSource(drShop, "增量", "同步方式");
                                            // The next start is two minutes before end, which adds
                                            // overlap on top of the delay applied at the start of
                                            // each round.
                                            ZendazoDataCheck.UpdateRowSource(drShop, getIncrementTime(end), "增量开始时间");
                                            importData.InsertTradeRunMsg(connection, GetRM(startTime, endTime, fileName_IntEnd, runbatch, thSynType, strEndTime, true, drShop), opType, out failedReson, webUrl);
                                            thSynType = "增量";
                                        }
                                    }
                                    else
                                    {
                                        success = false;
                                        fileName = failedReson;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // An exception is only logged. success keeps its current value, so if
                            // it is still true the loop goes on to the next round without a
                            // failure record.
                            string execMsg = string.Format("下载JIT计算库存订单异常：{0},异常堆栈：{1}", ex.Message, ex.StackTrace);
                            Log.WriteLogs("JITGetCalculateInventoryOrders", "", "", execMsg, Application.StartupPath + "\\rundebug.log");
                        }
                        // The finally block still runs on this break, so the thread sleeps one
                        // full interval before it leaves.
                        if (!success)
                        {
                            importData.InsertTradeRunMsg(connection, GetRM(strEndTime, DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss"), fileName, runbatch, thSynType, strEndTime, false, drShop), opType, out failedReson);
                            threadList.Dispose(arr, drShop, opType);
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Covers exceptions thrown while the failure record is written or the
                        // thread entry is released.
                        Log.WriteLogs("JITGetCalculateInventoryOrders", "", "", "下载JIT计算库存订单异常:" + ex.ToString(), Application.StartupPath + "\\ExecOPJITGetCalculateInventoryOrders.log");
                    }
                }
                finally
                {
                    // The interval is in minutes. Example: 10 gives 600000 ms.
                    Thread.Sleep(60000 * TxSynCount);
                }
                // The stop check runs only after the sleep, so a stop request can wait up to one
                // interval.
                if (RunList.stopRun(dic_exit, drShop, opType))
                {
                    threadList.Dispose(arr, drShop, opType);
                    break;
                }
            }
        }

        /// <summary>
        /// 修改时间几分钟
        /// </summary>
        /// <param name="strTime"></param>
        /// <returns></returns>
        private string getIncrementTime(string strTime)
        {
            // Convert.ToDateTime throws on text it cannot parse, and this call sits inside the try
            // above.
            DateTime timeStart = Convert.ToDateTime(strTime);
            timeStart = timeStart.AddMinutes(-2);
            strTime = timeStart.ToString("yyyy-MM-dd HH:mm:sss");
            return strTime;
        }

        /// <summary>
        /// 获取运行信息
        /// </summary>
        private RunMsg GetRM(string startTime, string endTime, string execMsg, string runbattch, string opTypeLogs, string execStartTime, bool right, DataRow dr)
        {
            // ExcuteEndTime is always the current time, execMsg fills both message fields, and the
            // opTypeLogs argument ends up in RunModel.
            return new RunMsg()
            {
                Dr = dr,
                EndTime = endTime,
                ExcuteEndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                StartTime = startTime,
                ExcuteStartTime = execStartTime,
                fileNameList = null,
                ExcuteRunMsg = execMsg,
                runbatch = runbattch,
                RunModel = opTypeLogs,
                ExcuteMsg = execMsg,
                Success = right ? "成功" : "失败"
            };
        }
    }
}
