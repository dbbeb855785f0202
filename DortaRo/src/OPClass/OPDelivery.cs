/*
 * Runs the shipping loop for one shop. Each pass authenticates and calls the plugin's DeliveryInit
 * through reflection. It then fetches pending trades, under a static lock in normal mode or
 * through the guard query otherwise. Trades are shipped either in one batch call
 * (IDeliveryPiLiang) or row by row (IDelivery). A log row is recorded for each result, and the log
 * rows are bulk-copied in pages by writeBatchDeliveryLog. The pass then stores a run summary. The
 * loop ends when a step fails, when RunList.stopRun asks it to, or after a single pass when IsVM
 * is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Data.OleDb;
using DortaRo.Common;
using DortaRo.Common.Helper;
using System.Timers;
using DortaRo.Interface;
using DortaRo.OPClass.DeliveryLog;

namespace DortaRo.OPClass
{
    class OPDelivery : OpenBaseClass
    {
        /// <summary>
        /// Used in two ways: as the page size for bulk-copying log rows, and as the 1000 in the
        /// sleep. For example, an interval of 10 gives 10 * 1000 * 60 = 600,000 ms, which is 10
        /// minutes.
        /// </summary>
        private const int DataTablePerPageCount = 1000;
        /// <summary>
        /// The field is static, so the lock is shared by every OPDelivery instance. Normal-mode
        /// fetches and data checks for different shops therefore run one at a time.
        /// </summary>
        private static object locker = new object();
        public void Execute(string connection, System.Data.DataRow drShop, out System.Data.DataRow drNew, MethodInfo men1, string opType, Dictionary<string, string> dic_exit, threadList arr, object obj, Type var, Boolean isGuard, Dictionary<string, ThreadRun> dic_thread, string webUrl = null)
        {
            drNew = null;
            int sleepInterval = 10;
            // A blank or non-numeric interval makes TryParse write 0, so the default of 10 is
            // restored in that case.
            if (!int.TryParse(drShop["同步间隔"].ToString(), out sleepInterval))
                sleepInterval = 10;
            ImportData objImpData = new ImportData();
            string message = string.Empty;
            // Once false, it is never set back to true. The same pass then writes the failure
            // record and leaves the loop.
            bool flag = true;
            string logMsg = string.Empty;
            DataSet dsDelivery = new DataSet();
            // Reused across passes; each successful pass overwrites its fields before it is
            // stored.
            RunMsg runMsg = new RunMsg();
            while (true)
            {
                try
                {
                    // A fresh batch id for each pass. It is passed to authentication, DeliveryInit
                    // and the delivery calls, and stored on every log row and the run summary.
                    string dr = Md5.getGUID();
                    //判断是否继续执行
                    if (obj is IAuthentication)
                    {
                        var iauth = obj as IAuthentication;
                        var authRes = iauth.Authenticate(drShop, "订单发货", dr);
                        // A null authentication result counts as success; only an explicit failure
                        // stops the run.
                        if (authRes != null && !authRes.IsSuccess)
                        {
                            flag = false;
                            message = authRes.ErrorMessage;
                        }
                    }

                    if (flag)
                    {
                        // The method is looked up by name on the plugin type. If it is missing,
                        // Invoke throws, the outer catch logs the error and the loop retries after
                        // the sleep with flag still true.
                        var deliveryInitMethod = var.GetMethod("DeliveryInit");
                        drShop.Table.TableName = "Table_AX";
                        object[] argspara = new object[] { drShop, dr, message };
                        deliveryInitMethod.Invoke(obj, argspara);
                        // Reflection copies a ref/out parameter's final value back into the
                        // argument array. A non-empty third slot therefore means DeliveryInit
                        // reported an error.
                        if (argspara[2] != null && argspara[2].ToString() != string.Empty)
                        {
                            message = argspara[2].ToString();
                            Log.WriteLogs("", "", "", string.Format("发货初始会异常:{0} 主账号:{1} 平台类型:{2} 店铺编码:{3}", message, drShop["主帐号"], drShop["平台类型"], drShop["店铺编号"]), Application.StartupPath + @"\Log\发货异常", false);
                            flag = false;
                            // The detailed message goes only to the log file above. The stored run
                            // record gets this fixed text.
                            message = "发货初始化异常,停止发货执行!";
                        }
                    }

                    if (flag)
                    {
                        if (!isGuard)
                        {
                            lock (locker)
                            {
                                dsDelivery = ExcuteSql.GetDeliveryTrade(connection, drShop["主帐号"].ToString(), drShop["主帐号"].ToString(), drShop["店铺编号"].ToString(), out logMsg, webUrl);
                                int merCheck, suiteCheck;
                                // The fetch and the check run together under the lock. The guard
                                // branch below takes no lock and runs no check.
                                if (dsDelivery != null)
                                    DeliveryTradeCheck.FahuoDataCheck(dsDelivery.Tables[0], out merCheck, out suiteCheck);
                            }
                        }
                        else
                        {
                            dsDelivery = ExcuteSql.GetDeliveryGuardTrade(connection, drShop["主帐号"].ToString(), drShop["主帐号"].ToString(), drShop["平台类型"].ToString(), drShop["店铺编号"].ToString(), out logMsg, webUrl);
                        }

                        string timeStart = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");
                        int successCount = 0, failCount = 0, totalCount = 0;
                        // A null or empty result skips shipping, but the run summary is still
                        // written with all counts at zero.
                        if (dsDelivery != null && dsDelivery.Tables.Count > 0 && dsDelivery.Tables[0].Rows.Count > 0)
                        {
                            var deliveryLogDataTable = DeliveryLogSchema.GetDeliveryLogDataTable();
                            if (obj is IDeliveryPiLiang)
                            {
                                var ojd = obj as IDeliveryPiLiang;
                                // The rows are copied before the batch call, so the loop reads
                                // them as fetched even if the plugin changes the original table.
                                var checkedTable = dsDelivery.Tables[0].Copy();
                                var resultDict = ojd.DeliveryTradePL(drShop, dsDelivery.Tables[0], dr);
                                foreach (DataRow row in checkedTable.Rows)
                                {
                                    totalCount = checkedTable.Rows.Count;
                                    var stid = row["系统编号"].ToString();
                                    // Results are matched by 系统编号. A row with no entry in the
                                    // dictionary is neither counted nor logged. For example, 5
                                    // rows with 4 results give a total of 5 but only 4 successes
                                    // and failures combined.
                                    if (resultDict.ContainsKey(stid))
                                    {
                                        var result = resultDict[stid];
                                        var code = (int)result.resultCode;
                                        // Result codes up to 2 count as success and anything above
                                        // as failure. For example, 2 is a success and 3 is a
                                        // failure.
                                        if (code > 2) failCount++;
                                        else successCount++;
                                        // The stored message joins the error text and the response
                                        // text with no separator.
                                        var deliveryLog = DeliveryLogService.GetDeliveryLogRow(deliveryLogDataTable, row, opType, dr, code, result.requestUrl, result.errMsg + result.responeStr, result.OriginalResponseStr);
                                        deliveryLogDataTable.Rows.Add(deliveryLog);
                                    }
                                }

                                writeBatchDeliveryLog(connection, drShop, isGuard, webUrl, deliveryLogDataTable);
                            }
                            else
                            {
                                totalCount = dsDelivery.Tables[0].Rows.Count;
                                // obj must implement IDelivery at this point. If it does not, the
                                // call below throws and the pass ends in the outer catch.
                                var odl = obj as IDelivery;
                                for (int i = 0; i < dsDelivery.Tables[0].Rows.Count; i++)
                                {
                                    var iDr = dsDelivery.Tables[0].Rows[i];
                                    drShop.Table.TableName = "Table_AX";
                                    var result = odl.DeliveryTrade(drShop, iDr, dr);
                                    var code = (int)result.resultCode;
                                    if (code > 2) failCount++;
                                    else successCount++;
                                    var deliveryLog = DeliveryLogService.GetDeliveryLogRow(deliveryLogDataTable, iDr, opType, dr, code, result.requestUrl, result.errMsg + result.responeStr, result.OriginalResponseStr);
                                    deliveryLogDataTable.Rows.Add(deliveryLog);
                                }

                                writeBatchDeliveryLog(connection, drShop, isGuard, webUrl, deliveryLogDataTable);
                            }
                        }

                        string timeEnd = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");
                        runMsg.Success = flag ? "成功" : "失败";
                        runMsg.Dr = drShop;
                        runMsg.ExcuteEndTime = runMsg.EndTime = timeEnd;
                        runMsg.ExcuteStartTime = runMsg.StartTime = timeStart;
                        runMsg.ExcuteRunMsg = string.Format("发货方式{0},待发货条数{1}", opType, totalCount);
                        runMsg.ExcuteMsg = flag ? string.Format("成功{0},失败{1}", successCount, failCount) : message;
                        runMsg.runbatch = dr;
                        runMsg.RunModel = opType;
                        // The summary is stored on every healthy pass, even one that found no
                        // trades.
                        objImpData.InsertTradeRunMsg(connection, runMsg, opType, out logMsg, webUrl);

                        // In VM mode a RunInfo log with the same counts and times is written as
                        // well. The loop then exits after this pass, further down.
                        if (IsVM)
                        {
                            DortaRo.Common.Log.WriteLogs(new DortaRo.Common.RunInfo()
                            {
                                TaskName = drShop["主帐号"].ToString() + "," + drShop["店铺编号"].ToString(),
                                MethodName = "OPDeliery",
                                serverUrl = drShop["服务器"].ToString(),
                                dbName = drShop["主帐号"].ToString(),
                                opterName = drShop["操作帐号"].ToString(),
                                shopId = drShop["店铺编号"].ToString(),
                                platType = drShop["平台类型"].ToString(),
                                ExecType = opType,
                                ExecStartTime = timeStart,
                                ExecEndTime = timeEnd,
                                Path = Application.StartupPath,
                                runbatch = dr,
                                ExecMsg = flag ? string.Format("成功{0},失败{1}", successCount, failCount) : message,
                                Success = flag ? "成功" : "失败",
                                ExecRunMsg = string.Format("发货方式{0},待发货条数{1}", opType, totalCount),
                            });
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception does not change flag, so the loop sleeps and tries again on the
                    // next pass.
                    Log.WriteLogs("", "", "", "批量发货:" + ex.ToString(), Application.StartupPath + "\\rundebug_批量发货.log", false);
                }
                finally
                {
                    //线程里执行
                    if (flag && !IsVM)
                    {
                        // The sleep sits in finally, so it also follows a pass that threw. A
                        // failed pass or a VM run skips it and reaches the stop handling at once.
                        Thread.Sleep(sleepInterval * DataTablePerPageCount * 60);
                    }
                }

                if (!flag)
                {
                    // Cut to 500 by byte length before it is stored.
                    message = StringHelper.SubStringByByteLength(message, 500);
                    // The failure record gets a new batch id, not the pass's id. RunModel becomes
                    // "普通" unless 同步方式 is exactly "增量".
                    runMsg = new RunMsg
                    {
                        Dr = drShop,
                        EndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        ExcuteEndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        ExcuteStartTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        StartTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        RunModel = drShop["同步方式"].ToString() != "增量" ? "普通" : drShop["同步方式"].ToString(),
                        runbatch = Md5.getGUID(),
                        Success = "失败",
                        ExcuteMsg = message,
                        ExcuteRunMsg = message,
                        fileNameList = null
                    };
                    // logMsg carries whatever the last data call reported.
                    Log.WriteLogs("", "", "", string.Format("停止执行{0}{1} 主账号:{2} 平台类型:{3} 店铺编码:{4}", logMsg, opType, drShop["主帐号"].ToString(), drShop["平台类型"].ToString(), drShop["店铺编号"].ToString()), Application.StartupPath + Path.DirectorySeparatorChar + opType + ".log", false);
                    objImpData.InsertTradeRunMsg(connection, runMsg, opType, out logMsg, webUrl);
                    // threadList.Dispose is called with arr, the shop and opType before the loop
                    // ends, here and on the stop path below.
                    threadList.Dispose(arr, drShop, opType);
                    flag = false;
                    break;
                }

                // Checked after every pass that has not already failed.
                if (RunList.stopRun(dic_exit, drShop, opType))
                {
                    threadList.Dispose(arr, drShop, opType);
                    Log.WriteLogs("", "", "", string.Format("{0:yyyy-MM-dd HH:mm:ss}:{1}停止执行!", DateTime.Now, opType), Application.StartupPath + Path.DirectorySeparatorChar + opType + ".log", false);
                    break;
                }

                if (IsVM)
                {
                    // drNew is set only here, so outside VM mode the caller always receives null.
                    drNew = drShop;
                    break;
                }
            }
        }

        /// <summary>
        /// Writes the collected delivery log rows in pages of DataTablePerPageCount. For each page
        /// it runs the generated create-table SQL on a new connection and bulk-copies the page into
        /// a table named from the main account, shop, guard flag and log table name. It then has
        /// ExcuteSql.WriteBatchDeliveryLog process that table.
        /// </summary>
        public void writeBatchDeliveryLog(string connection, System.Data.DataRow drShop, bool isGuard, string webUrl, DataTable deliveryLogDataTable)
        {
            string dsMsg;
            var guardFlag = "0";
            // Guard runs use "1" and normal runs "0". This keeps their tables and records apart.
            if (isGuard) guardFlag = "1";

            var shopId = drShop["店铺编号"].ToString();
            var mainAccount = drShop["主帐号"].ToString();
            // With main account "acc", shop "S01", guard run and log table "T", the name is
            // "acc..[S011T]".
            var tableName = string.Format("{2}..[{0}{1}]", shopId + guardFlag, deliveryLogDataTable.TableName, mainAccount);

            var totalPages = DataTableHelper.PageCount(deliveryLogDataTable.Rows.Count, DataTablePerPageCount);
            for (var page = 1; page <= totalPages; page++)
            {
                var thisPageDataTable = DataTableHelper.GetPagedTable(deliveryLogDataTable, page, DataTablePerPageCount);
                // The same create-table SQL is generated and run again for every page.
                var sql = DataHelper.GetCreateTableSql(deliveryLogDataTable, mainAccount, shopId, guardFlag, null, true);
                var conn = new MIDETORConnection(connection);
                try
                {
                    string strError = null;
                    conn.ExecuteDataReader(sql.ToString(), out strError);
                    // The page is copied only when executing the SQL returned no error text. That
                    // error text is not logged here.
                    if (string.IsNullOrEmpty(strError))
                    {
                        var copyResult = conn.DataBulkCopy(thisPageDataTable, tableName);
                    }
                }
                catch (Exception exception)
                {
                    Log.WriteLogs("批量写发货日志调用错误", "", "", exception.ToString(), Application.StartupPath + "\\sqldebug.log", false);
                }
                finally
                {
                    // The connection opened for the page is closed even when the copy throws.
                    conn.CloseConnection();
                }

                // Runs after each page whether or not the copy happened, always with the same
                // table name.
                ExcuteSql.WriteBatchDeliveryLog(connection, drShop["主帐号"].ToString(), drShop["主帐号"].ToString(), drShop["平台类型"].ToString(), drShop["店铺编号"].ToString(), guardFlag, tableName, out dsMsg, webUrl);
            }
        }
    }
}
