/*
 * Runs a shop's JITX warehouse-confirmation loop. Each pass authenticates, calls DeliveryInit on
 * the plug-in object by reflection, and loads pending orders under a process-wide lock. The orders
 * go to the plug-in's DeliveryRequestPL, and writeBatchDeliveryLog bulk-writes the returned rows
 * to a per-shop log table. Each pass records a RunMsg through ImportData.InsertTradeRunMsg. A
 * failed authentication or initialization jumps to MyErr, which records a failure, disposes the
 * shop's thread entry and returns. Other exceptions are only logged and the loop goes on, sleeping
 * between passes until RunList.stopRun reports an exit, or returning after one pass in IsVM mode.
 */
using DortaRo.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Data.SqlClient;
using DortaRo.Interface;

namespace DortaRo.OPClass
{
    /// <summary>
    /// 根据设置的仓库过滤待发货订单，发货确认
    /// </summary>
    public class JitXDeliveryRequest : OpenBaseClass
    {

        /// <summary>
        /// Static, so the order query in Execute runs one at a time across every instance and
        /// thread in the process.
        /// </summary>
        private static object locker = new object();
        // 每次读取的数据集大小
        private const int DataTablePerPageCount = 1000;

        /// <summary>
        /// Control returns to the caller only on a stop request, on an authentication or
        /// initialization failure, or after one pass in IsVM mode. drNew stays null except in IsVM
        /// mode, where it is set to drShop. isGuard is passed through to writeBatchDeliveryLog to
        /// pick the log table name.
        /// </summary>
        public void Execute(string connection, DataRow drShop, out DataRow drNew, MethodInfo men1, string opType, Dictionary<string, string> dic_exit, threadList arr, object obj, Type var, bool isGuard, Dictionary<string, ThreadRun> dic_thread, string webUrl = null)
        {
            // 这个方法每次用之前先清空
            drNew = null;
            int Speed = 10;
            // If 同步间隔 does not parse, Speed keeps the default of 10.
            if (!int.TryParse(drShop["同步间隔"].ToString(), out Speed))
                Speed = 10;
            ImportData ide = new ImportData();
            string ErrorMsg = string.Empty;
            // Set to false only by the authentication and initialization checks, each of which
            // jumps straight to MyErr.
            bool isContinue = true;
            string errMessage = string.Empty;

            RunMsg sar = new RunMsg();

            while (true)
            {

                try
                {
                    DataSet ds = new DataSet();
                    // One GUID per pass is shared by authentication, DeliveryInit and the run
                    // record, so the entries of a single pass can be matched up.
                    String batch = Md5.getGUID();
                    if (obj is IAuthentication)
                    {
                        IAuthentication CBase = obj as IAuthentication;
                        AuthenticationResult _authenticationResult = CBase.Authenticate(drShop, "JITX寻仓单确认仓库", batch);
                        // A null result counts as success, so plug-ins without authentication
                        // logic still proceed.
                        if (_authenticationResult != null && !_authenticationResult.IsSuccess)
                        {
                            isContinue = false;
                            ErrorMsg = _authenticationResult.ErrorMessage;
                            // Leaving the try runs the finally block, but it skips the sleep
                            // because isContinue is already false.
                            goto MyErr;
                        }
                    }
                    MethodInfo mBD = var.GetMethod("DeliveryInit");
                    drShop.Table.TableName = "Table_AX";
                    object[] objDelivery = new object[] { drShop, batch,ErrorMsg };
                    mBD.Invoke(obj, objDelivery);
                    // Reflection copies out and ref values back into the argument array, so an
                    // error set by DeliveryInit shows up in objDelivery[2].
                    if (objDelivery[2] != null && objDelivery[2].ToString()!=string.Empty)
                    {
                        ErrorMsg = objDelivery[2].ToString();
                        Log.WriteLogs("", "", "", string.Format("寻仓确认初始化异常:{0} 主账号:{1} 平台类型:{2} 店铺编码:{3}", ErrorMsg, drShop["主帐号"], drShop["平台类型"], drShop["店铺编号"]), string.Format("{0}\\Log\\发货异常", Application.StartupPath), false);
                        isContinue = false;
                        // The detailed message goes to the log file, while the run record gets
                        // this fixed text.
                        ErrorMsg = "寻仓确认初始化异常,停止执行!";
                        goto MyErr;
                    }

                    //将此操作放入锁中
                    lock (locker)
                    {
                        ds = ExcuteSql.GetJITXDeliveryRequest(connection, drShop["主帐号"].ToString(), drShop["主帐号"].ToString(), drShop["店铺编号"].ToString(), out errMessage, webUrl);
                    }

                    string executestartTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    int successCount = 0;
                    int faileCount = 0;
                    int deliverycount = 0;  
                    // With no rows, or a plug-in without IJitXDeliveryRequest, the counts stay 0
                    // and the pass still records a run message.
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        if (obj is DortaRo.Interface.JITX.IJitXDeliveryRequest )
                        {
                            DortaRo.Interface.JITX.IJitXDeliveryRequest JitXBase = obj as DortaRo.Interface.JITX.IJitXDeliveryRequest;
                            DataTable dtNew = JitXBase.DeliveryRequestPL(drShop, ds.Tables[0], out  successCount, out  faileCount);
                            // The rows returned by the plug-in are written page by page to the
                            // shop's JITX log table.
                            writeBatchDeliveryLog( connection,  drShop,  isGuard, webUrl,  dtNew); 

                        }
                    }


                    string executeendTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    sar.Success = isContinue ? "成功" : "失败";
                    sar.Dr = drShop;
                    sar.ExcuteEndTime = sar.EndTime = executeendTime;
                    sar.ExcuteStartTime = sar.StartTime = executestartTime;
                    sar.ExcuteRunMsg = string.Format("待寻仓订单条数{1}", opType, deliverycount);
                    sar.ExcuteMsg = isContinue ? string.Format("成功{0},失败{1}", successCount, faileCount) : ErrorMsg;
                    sar.runbatch = batch;
                    sar.RunModel = opType;
                    // Every completed pass, even one with no orders, inserts a run record.
                    ide.InsertTradeRunMsg(connection, sar, opType, out errMessage, webUrl);
                    if (IsVM)
                    {
                        RunInfo ruInfo = new RunInfo()
                        {
                            TaskName = drShop["主帐号"].ToString() + "," + drShop["店铺编号"],//任务名称
                            MethodName = "JitXDeliveryRequest",
                            serverUrl = drShop["服务器"].ToString(),//服务器地址
                            dbName = drShop["主帐号"].ToString(),//主账号
                            opterName = drShop["操作帐号"].ToString(),//操作人
                            shopId = drShop["店铺编号"].ToString(),//店铺编号
                            platType = drShop["平台类型"].ToString(),//平台类型
                            ExecType = opType,//执行类型
                            ExecStartTime = executestartTime,//开始时间
                            ExecEndTime = executeendTime,//结束时间
                            Path = Application.StartupPath,//日志路径
                            runbatch = batch,
                            ExecMsg = isContinue ? string.Format("成功{0},失败{1}", successCount, faileCount) : ErrorMsg,
                            Success = isContinue ? "成功" : "失败",
                            ExecRunMsg = string.Format("发货方式{0},待发货条数{1}", opType, deliverycount)
                        };
                        Log.WriteLogs(ruInfo);
                    }
                }
                catch (Exception ex)
                {
                    // isContinue is left unchanged, so after an exception the loop still sleeps
                    // and tries again on the next pass.
                    Log.WriteLogs("", "", "", "寻仓单确认仓库:" + ex.ToString(), Application.StartupPath + "\\rundebug_寻仓单确认仓库.log", false);
                }
                finally
                {
                    if (isContinue)
                    {
                        if (!IsVM)
                        {
                            // The wait is Speed × 1000 × 60 ms, so 同步间隔 acts as minutes: the
                            // default 10 gives 600,000 ms, or 10 minutes. In IsVM mode there is no
                            // sleep.
                            Thread.Sleep(Speed * DataTablePerPageCount * 60);
                        }
                    }
                }
            MyErr:
                if (!isContinue)
                {

                    // The message is cut to at most 500 by StringHelper.SubStringByByteLength
                    // before it is stored.
                    ErrorMsg = Common.Helper.StringHelper.SubStringByByteLength(ErrorMsg, 500);

                    string sysdatetime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    sar = new RunMsg()
                    {
                        Dr = drShop,
                        EndTime = sysdatetime,
                        ExcuteEndTime = sysdatetime,
                        ExcuteStartTime = sysdatetime,
                        StartTime = sysdatetime,
                        RunModel = "增量",
                        runbatch = Md5.getGUID(),
                        Success = "失败",
                        ExcuteMsg = ErrorMsg,
                        ExcuteRunMsg = ErrorMsg,
                        fileNameList = null
                    };
                    Log.WriteLogs("", "", "", string.Format("停止执行{0}{1} 主账号:{2} 平台类型:{3} 店铺编码:{4}", errMessage, opType, drShop["主帐号"].ToString(), drShop["平台类型"].ToString(), drShop["店铺编号"].ToString()), string.Format("{0}\\{1}.log", Application.StartupPath, opType), false);
                    ide.InsertTradeRunMsg(connection, sar, opType, out errMessage, webUrl);
                    // The shop's entry is disposed from the thread list before returning, so this
                    // loop ends for good.
                    Common.threadList.Dispose(arr, drShop, opType);
                    isContinue = false;
                    return;
                }

                // The exit dictionary is checked once per pass after the sleep, so a stop request
                // can wait up to one full interval.
                if (RunList.stopRun(dic_exit, drShop, opType))
                {
                    Common.threadList.Dispose(arr, drShop, opType);
                    Log.WriteLogs("", "", "", string.Format("{0:yyyy-MM-dd HH:mm:ss}:{1}停止执行!", DateTime.Now, opType), string.Format("{0}\\{1}.log", Application.StartupPath, opType), false);
                    return;
                }
                if (IsVM)
                {
                    // In IsVM mode a single pass is run, and drShop is handed back through drNew
                    // for the caller to reschedule.
                    drNew = drShop;
                    return;
                }
            }

        }



 
        /// <summary>
        /// The table is written in pages of DataTablePerPageCount rows. Each page recreates the
        /// table SQL, bulk-copies the page and then calls WriteBatchJITXDeliveryRequest. With zero
        /// rows, nothing is written.
        /// </summary>
        public void writeBatchDeliveryLog(string connection, DataRow drShop, bool isGuard, string webUrl,DataTable deliveryLogDataTable)
        {
            string ret;
            string IsGuardFlag = "0";
            if (isGuard)
                IsGuardFlag = "1";            

            // 平台类型是“JITX”，客户店铺编码也固定不变，对某一个客户而言只区分预约发货和直接发货
            String NewShopCode = drShop["店铺编号"].ToString() + "JITX";
            string DBUserName = drShop["主帐号"].ToString();
            // For shop S01, account acct, isGuard true and a table named Log, target becomes
            // acct..[S01JITX1Log].
            String target = string.Format("{2}..[{0}{1}]", NewShopCode + IsGuardFlag,
                           deliveryLogDataTable.TableName, DBUserName);

            int pageCount = Common.Helper.DataTableHelper.PageCount(deliveryLogDataTable.Rows.Count, DataTablePerPageCount);

            for (int i = 1; i <= pageCount; i++)
            {
                var dtTemp = Common.Helper.DataTableHelper.GetPagedTable(deliveryLogDataTable, i, DataTablePerPageCount);

                // The create-table SQL is built from the full table's schema and run again on
                // every page.
                StringBuilder sgTableName = Common.DataHelper.GetCreateTableSql(deliveryLogDataTable, DBUserName, NewShopCode, IsGuardFlag, null, true);
                MIDETORConnection SqlConn = new MIDETORConnection(connection);

                try
                {
                    String returnValue;
                    SqlConn.ExecuteDataReader(sgTableName.ToString(), out returnValue, null);
                    // The bulk copy runs only when the create statement reports no message in
                    // returnValue.
                    if (String.IsNullOrEmpty(returnValue))
                    {
                        String readWrite = SqlConn.DataBulkCopy(dtTemp, target); //批量写入日志表
                    }

                }
                catch (Exception ex)
                {
                    // Errors are only logged, so the loop goes on to the next page.
                    Log.WriteLogs("批量写发货日志调用错误", "", "", ex.ToString(),
                        Application.StartupPath + "\\" + "sqldebug.log", false);
                }
                finally
                {
                    SqlConn.CloseConnection();
                }

                // This is called for every page, even when the bulk copy before it failed or was
                // skipped.
                ExcuteSql.WriteBatchJITXDeliveryRequest(connection, drShop["主帐号"].ToString(),
                       drShop["主帐号"].ToString(), drShop["平台类型"].ToString(), drShop["店铺编号"].ToString(),
                     target, out ret, webUrl);

            }
        }
    }
}
