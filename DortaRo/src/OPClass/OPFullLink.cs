/*
 * Runs the full-link upload loop for one shop. Each pass authenticates and fetches the shop's
 * full-link rows. The rows are split into chunks of at most pageSize, and each chunk goes to the
 * plugin method men1 through reflection. The returned data is logged through
 * ImportData.TradeFullLinkLog, and InsertExecResultLog records a result for each chunk. Between
 * passes the loop sleeps for the shop's interval. It stops on a failure or a stop request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Data;
using DortaRo.Common;
using DortaRo.Common.Helper;
using DortaRo.Interface;

namespace DortaRo.OPClass
{
    public class OPFullLink : OpenBaseClass
    {
        /// <summary>
        /// Read only by GetLinkSplitData.
        /// </summary>
        int pageSize = 1000;//每1000个商品上传全链路一次
        public void TradeSellerFullLink(string connection, DataRow drShop, System.Reflection.MethodInfo men1, string opType, Dictionary<string, string> dic_exit, threadList arr, object obj)
        {
            int sleepInterval = 30;
            // An unparsable interval keeps the default of 30.
            if (!int.TryParse(drShop["同步间隔"].ToString(), out sleepInterval))
                sleepInterval = 30;
            bool flag = true;
            while (true)
            {            
                // Both datasets are reset on each pass and disposed in finally. dsUpload holds
                // only the last chunk's result.
                DataSet dsLink = null;
                DataSet dsUpload = null;
                string dr = Md5.getGUID();
                string logMsg = string.Empty;
                string timeStart = string.Empty;
                string error = string.Empty;
                try
                {
                    // One start time covers the whole pass, so every chunk's record shares it.
                    timeStart = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");
                    //判断是否继续执行
                    if (obj is IAuthentication)
                    {
                        var iauth = obj as IAuthentication;
                        var authRes = iauth.Authenticate(drShop, opType, dr);
                        if (authRes != null && !authRes.IsSuccess)
                        {
                            flag = false;
                            error = authRes.ErrorMessage;
                        }
                    }
                    if (flag)
                    {
                        dsLink = ExcuteSql.TradeFullLinkList(connection, drShop["主帐号"].ToString() + ".", drShop["主帐号"].ToString(), drShop["店铺编号"].ToString(), drShop["平台类型"].ToString(), out logMsg);
                        if (dsLink != null && dsLink.Tables.Count > 0 && dsLink.Tables[0].Rows.Count > 0)
                        {
                            var dsMsg = "";
                            List<DataSet> dsLinkList = GetLinkSplitData(dsLink);
                            for (int j = 0; j < dsLinkList.Count; j++)
                            {
                                // The flag is reset for each chunk, so only the last chunk decides
                                // whether the thread stops. For example, chunk 1 failing and chunk
                                // 2 succeeding leaves flag true and the loop continues.
                                flag = true;
                                // Reflection writes ref/out parameters back into this array. Slot
                                // 4 is therefore read back as the plugin's error text.
                                object[] argspara = new object[] { drShop, dsLinkList[j], dr, dsMsg, logMsg };
                                // men1 must return a DataSet or null; any other type makes the
                                // cast throw.
                                dsUpload = (DataSet)men1.Invoke(obj, argspara);
                                if (!string.IsNullOrEmpty(argspara[4].ToString()))
                                {
                                    error = argspara[4].ToString();
                                    flag = false;
                                }
                                else
                                {
                                    ImportData importData = new ImportData();
                                    // The returned text becomes the chunk's message. Its out
                                    // logMsg being non-empty is what marks the chunk as failed.
                                    error = importData.TradeFullLinkLog(connection, dsUpload, drShop, null, dsMsg, dr, opType, out logMsg);
                                    if (!string.IsNullOrEmpty(logMsg))
                                    {
                                        error = logMsg;
                                        flag = false;
                                    }
                                }
                                InsertExecResultLog(connection, drShop, opType, error, timeStart, flag);
                            }
                        }
                        else
                        {
                            // No data is recorded as a success. The message is logMsg when the
                            // fetch reported something, otherwise a fixed text.
                            error = string.IsNullOrEmpty(logMsg) ? "没有订单商家全链路商品数据!" : logMsg;
                            InsertExecResultLog(connection, drShop, opType, error, timeStart, true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions leave flag unchanged, so the loop carries on after the sleep.
                    Log.WriteLogs("TradeSellerFullLink", "", "", ex.ToString(), string.Format(@"{0}\{1}.log", Application.StartupPath, opType), false);
                }
                finally
                {
                    if (dsLink != null) dsLink.Dispose();
                    if (dsUpload != null) dsUpload.Dispose();
                    // The sleep also follows a failed pass, so a failure waits the full interval
                    // before it stops the thread. For example, the default of 30 gives 30 * 1000 *
                    // 60 = 1,800,000 ms.
                    Thread.Sleep(sleepInterval * 1000 * 60);
                }

                if (!flag)
                {
                    // When a chunk failed, its record was already written above, so this adds a
                    // second failure record. An authentication failure gets only this one.
                    InsertExecResultLog(connection, drShop, opType, error, timeStart, false);
                    threadList.Dispose(arr, drShop, opType);
                    return;
                }

                if (RunList.stopRun(dic_exit, drShop, opType))
                {
                    Log.WriteLogs("TradeSellerFullLink", "", string.Format("停止执行{0}{1} 主账号:{2} 平台类型:{3} 店铺编码:{4}", logMsg, opType, drShop["主帐号"].ToString(), drShop["平台类型"].ToString(), drShop["店铺编号"].ToString()), string.Format("{0:yyyy-MM-dd HH:mm:ss}:{1}停止执行!", DateTime.Now, opType), string.Format(@"{0}\{1}.log", Application.StartupPath, opType), false);
                    threadList.Dispose(arr, drShop, opType);
                    return;
                }
            }
        }

        /// <summary>
        /// Splits the first table into datasets of at most pageSize rows each. For example, 2500
        /// rows give chunks of 1000, 1000 and 500. If an exception occurs, it is logged and the
        /// chunks built so far are returned.
        /// </summary>
        private List<DataSet> GetLinkSplitData(DataSet dsLink)
        {
            List<DataSet> linkDsList = new List<DataSet>();
            // Clone copies the schema without any rows, so each chunk keeps the original columns.
            DataTable tmpLinkDt = dsLink.Tables[0].Clone();
            int iTmpLink = 0;
            try
            {
                #region 每1000个商品上传全链路一次
                if (dsLink.Tables[0].Rows.Count <= pageSize)
                {
                    // The caller's own dataset is returned as it is, so it is disposed together
                    // with dsLink.
                    linkDsList.Add(dsLink);
                    return linkDsList;
                }
                for (var i = 0; i < dsLink.Tables[0].Rows.Count; i++)
                {
                    iTmpLink++;
                    tmpLinkDt.ImportRow(dsLink.Tables[0].Rows[i]);
                    // A chunk is closed when it is full or when the last row has been imported.
                    // Without the second test, a final partial chunk would be lost.
                    if (iTmpLink == pageSize || i == dsLink.Tables[0].Rows.Count - 1)
                    {
                        DataSet newEntry = new DataSet();
                        newEntry.Tables.Add(tmpLinkDt);
                        linkDsList.Add(newEntry);
                        tmpLinkDt = dsLink.Tables[0].Clone();
                        iTmpLink = 0;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                Log.WriteLogs("GetLinkSplitData", "", "", ex.ToString(), string.Format(@"{0}\{1}.log", Application.StartupPath, "订单商家全链路"), false);
            }

            return linkDsList;
        }

        /// <summary>
        /// Stores one run record with a new batch id. RunModel is always "普通", and both start
        /// fields are set to the given start time.
        /// </summary>
        public void InsertExecResultLog(string connection, DataRow drShop, string opType, string message, string startTime, bool flag)
        {
            ImportData importData = new ImportData();
            string dsMsg = string.Empty;
            RunMsg runMsg = new RunMsg
            {
                Dr = drShop,
                EndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                ExcuteEndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                ExcuteStartTime = startTime,
                StartTime = startTime,
                RunModel = "普通",
                runbatch = Md5.getGUID(),
                Success = flag ? "成功" : "失败",
                ExcuteMsg = message,
                ExcuteRunMsg = message,
                fileNameList = null
            };
            importData.InsertTradeRunMsg(connection, runMsg, opType, out dsMsg);
        }
    }
}
