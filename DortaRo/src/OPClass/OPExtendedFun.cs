/*
 * Runs an endless per-shop loop. Each pass checks the shop through the plug-in's IAuthentication
 * when present, calls the plug-in's rate method by reflection, imports the rates with the file
 * path the plug-in reports, and writes the pass as a run message. A pass that throws is logged to
 * rundebug.log. The thread then sleeps the shop's interval and stops when RunList.stopRun says so.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DortaRo.Common;
using DortaRo.Interface;

namespace DortaRo.OPClass
{
    /// <summary>
    /// 同步评价: downloads a shop's trade rates through the plug-in method (as 002's
    /// ExtendedFun.GetTradeRate: dr, runbatch, is_Guard, result, out filepath, out errMsg), imports
    /// them (pr_T接口_扩展功能_评价信息_插入) and writes a run record, every 同步间隔 minutes.
    /// </summary>
    class OPExtendedFun : OpenBaseClass
    {
        public void GetTradeRates(string connection, DataRow drShop, MethodInfo men1, string opType, Dictionary<string, string> dic_exit, threadList arr, object obj, bool isGuard, string webUrl = null)
        {
            int sleepTime = 10;
            // A blank or non-numeric 同步间隔 falls back to 10 minutes, because TryParse has already
            // set sleepTime to 0.
            if (!int.TryParse(drShop["同步间隔"].ToString(), out sleepTime))
                sleepTime = 10;
            ImportData importData = new ImportData();
            while (true)
            {
                try
                {
                    string runBatch = Md5.getGUID();
                    string start = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    string msg, importResult, error = null;
                    DataSet ds = null;
                    AuthenticationResult auth = obj is IAuthentication ? ((IAuthentication)obj).Authenticate(drShop, opType, runBatch) : null;
                    if (auth != null && !auth.IsSuccess)
                        importResult = msg = auth.ErrorMessage;
                    else
                    {
                        // The slots follow the plug-in's signature. Index 3 is the result
                        // argument, passed empty. Indexes 4 and 5 receive the out file path and
                        // the error text after Invoke.
                        object[] args = { drShop, runBatch, isGuard, "", null, null };
                        ds = (DataSet)men1.Invoke(obj, args);
                        error = args[5] as string;
                        // The file path from args[4] goes to the import. On a plug-in error the
                        // import is skipped and the error text becomes the record's message.
                        importResult = string.IsNullOrEmpty(error) ? importData.ImportTradeRateData(connection, ds, drShop, null, args[4] as string, runBatch, opType, out error) : error;
                        // Counts only the rows of the first table: 25 rows give 评价25条, and a null
                        // set or one with no tables gives 评价0条.
                        msg = string.Format("评价{0}条", ds != null && ds.Tables.Count > 0 ? ds.Tables[0].Rows.Count : 0);
                    }
                    string end = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    RunMsg rm = new RunMsg { Dr = drShop, StartTime = start, ExcuteStartTime = start, EndTime = end, ExcuteEndTime = end, Success = string.IsNullOrEmpty(error) ? "成功" : "失败", ExcuteRunMsg = msg, ExcuteMsg = importResult ?? "", runbatch = runBatch, RunModel = opType };
                    importData.InsertTradeRunMsg(connection, rm, opType, out error, webUrl);
                }
                catch (Exception ex)
                {
                    Log.WriteLogs("", "", "", "同步评价:" + ex, Application.StartupPath + "\\rundebug.log", false);
                }
                // In VM mode the loop ends after one pass, with no sleep and no stop check.
                if (IsVM)
                    return;
                Thread.Sleep(sleepTime * 1000 * 60);
                if (RunList.stopRun(dic_exit, drShop, opType))
                {
                    Log.WriteLogs("", "", "", string.Format("{0:yyyy-MM-dd HH:mm:ss}:{1}停止执行!", DateTime.Now, opType), string.Format("{0}\\{1}.log", Application.StartupPath, opType), false);
                    threadList.Dispose(arr, drShop, opType);
                    return;
                }
            }
        }
    }
}
