/*
 * Runs an endless per-shop loop. Each pass checks the shop through the plug-in's IAuthentication
 * when the plug-in has one, calls the plug-in's token method by reflection, stores the returned
 * tokens through ImportData and writes the pass as a run message. A pass that throws is logged to
 * rundebug.log and the loop goes on. In VM mode one pass is run; otherwise the thread sleeps the
 * shop's interval and ends once RunList.stopRun says so.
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
    /// 获取授权码: renews a shop's token through the plug-in method (drShop, runbatch, out errMsg),
    /// which returns the shopToken table (DataSchemas.GetFreshenToken), stores it
    /// (pr_T接口_店铺授权码_更新) and writes a run record, every 同步间隔 minutes.
    /// </summary>
    class OPAccessToken : OpenBaseClass
    {
        public void GetAccessToken(string connection, DataRow drShop, object obj, MethodInfo men1, string opType, Dictionary<string, string> dic_exit, threadList arr, string webUrl = null)
        {
            int sleepTime = 10;
            // A blank or non-numeric 同步间隔 falls back to 10 minutes. TryParse has set sleepTime to
            // 0 by this point, so the reset is needed.
            if (!int.TryParse(drShop["同步间隔"].ToString(), out sleepTime))
                sleepTime = 10;
            ImportData importData = new ImportData();
            while (true)
            {
                try
                {
                    string runBatch = Md5.getGUID();
                    string start = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    string result, error = null;
                    AuthenticationResult auth = obj is IAuthentication ? ((IAuthentication)obj).Authenticate(drShop, opType, runBatch) : null;
                    if (auth != null && !auth.IsSuccess)
                        result = error = auth.ErrorMessage;
                    else
                    {
                        object[] args = { drShop, runBatch, null };
                        DataSet ds = (DataSet)men1.Invoke(obj, args);
                        // Reflection copies the plug-in's out errMsg back into args[2], so it can
                        // only be read after Invoke.
                        error = args[2] as string;
                        result = string.IsNullOrEmpty(error) ? importData.UpdateShopToken(connection, ds, drShop, "", null, out error, webUrl) : error;
                    }
                    string end = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    RunMsg rm = new RunMsg { Dr = drShop, StartTime = start, ExcuteStartTime = start, EndTime = end, ExcuteEndTime = end, Success = string.IsNullOrEmpty(error) ? "成功" : "失败", ExcuteRunMsg = "获取授权码", ExcuteMsg = result ?? "", runbatch = runBatch, RunModel = opType };
                    importData.InsertTradeRunMsg(connection, rm, opType, out error, webUrl);
                }
                catch (Exception ex)
                {
                    Log.WriteLogs("", "", "", "获取授权码:" + ex, Application.StartupPath + "\\rundebug.log", false);
                }
                if (IsVM)
                    return;
                // Converts minutes to milliseconds: a 同步间隔 of 10 gives 10 × 1000 × 60 = 600000 ms.
                Thread.Sleep(sleepTime * 1000 * 60);
                // This is checked only after the sleep, so a stop request waits up to one full
                // interval.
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
