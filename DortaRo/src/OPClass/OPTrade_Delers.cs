/*
 * Runs one long-lived download loop for a shop's distributor orders. It takes a detached copy of
 * the settings row, then on each cycle authenticates and asks the platform object for page ranges
 * per order status. For each range it invokes the download method by reflection, imports the
 * returned DataSet and stores a run record. Between cycles it sleeps for the configured interval
 * and moves the row's time window through ZendazoDataCheck. It stops on a settings change, an
 * authorization or download error, or a stop request from RunList, and releases the thread's entry
 * in threadList on those paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Data;
using System.Windows.Forms;
using DortaRo.Common;

namespace DortaRo.OPClass
{
    /// <summary>
    /// 经销单下载
    /// </summary>
    class OPTrade_Delers : Interface.OpenBaseClass
    {
        /// <summary>
        /// Backing field for Dr; Execute reads it only once, to take its copy, so later changes to
        /// this row do not reach a running loop.
        /// </summary>
        private DataRow dr;

        /// <summary>
        /// Must be set before Execute: DataCopy reads tableRow.Table outside its try block, so a
        /// null row throws out of Execute instead of returning.
        /// </summary>
        public DataRow Dr
        {
            get { return dr; }
            set { dr = value; }
        }

        /// <summary>
        /// obj is the platform instance on which both the "GetPageSplit" method found on var and
        /// the download method men1 are invoked. is_Guard keeps one batch id per cycle and skips
        /// the row lock and all time-window updates; webUrl is only passed on to the import.
        /// </summary>
        public void Execute(string connection, Type var, object obj, MethodInfo men1, string opType, Dictionary<string, string> dic_exit, threadList arr, bool is_Guard, Dictionary<string, bool> dic_Lock, Dictionary<string, ThreadRun> dic_thread, string exprie = "30", string webUrl = null)
        {
            DataTable dt = new DataTable();
            DataRow dr = dt.NewRow();
            // Works on a detached copy of the shared row so that page numbers and times written
            // during the loop never reach the caller's row; the values read below are the baseline
            // used to detect a settings change.
            dr = DataCopy(Dr);
            // DataCopy logs its own failure to 新数据行_err and returns null, so the thread ends
            // before any download.
            if (dr == null)
                return;
            string dp_code = dr["店铺编号"].ToString();
            string main_account = dr["主帐号"].ToString();
            string op_account = dr["操作帐号"].ToString();
            string plat_code = dr["平台类型"].ToString();
            string key1 = dr["key1"].ToString();
            string key2 = dr["key2"].ToString();
            string key3 = dr["key3"].ToString();
            string key4 = dr["key4"].ToString();
            // Interval in minutes between cycles; used both for the sleep and for moving the time
            // window.
            string frequency = dr["同步间隔"].ToString();
            // Comma-separated status list; each entry is trimmed at use, so "A, B" gives the
            // statuses "A" and "B".
            string dd_status = dr["单据状态"].ToString();
            string mustdd = dr["状态必传"].ToString();
            try
            {
                int rundebug = 0;
                // Prefix that identifies account, platform, operation type and shop in every log
                // line written from this loop.
                string logorder = $"主账号{dr["主帐号"]},平台类型{dr["平台类型"]},操作类型{opType},店铺编号{dr["店铺编号"]},";
                // Names of the two remark columns handed to ImportTradeData with each DataSet.
                string[] memoList = new string[] { "订单备注", "买家留言" };
                int sleep_time = 10;
                // If the interval is not a number, sleep_time keeps the default of 10 minutes.
                if (!int.TryParse(frequency, out sleep_time))
                    sleep_time = 10;
                // Cleared only by a failed authentication or a download error, and in either case
                // the failure path below ends the thread; it is separate from isLoop further down.
                bool isloop = true;
                int sccount = 0;
                // One importer is reused for every import and run record in this thread.
                ImportData importData = new ImportData();
                string new_dd_status = dd_status;
                // Reset at the start of each cycle and overwritten by every page range that
                // reaches the import, so the last such range decides how the window moves.
                bool sucload = false;
                // Left only through one of the breaks below or an exception that escapes the
                // per-cycle catch.
                while (true)
                {
                    rundebug++;
                    #region dd_status
                    // Incremental runs fetch without a status filter unless the row marks status
                    // as required; splitting an empty string still yields one empty entry, so the
                    // status loop runs once.
                    if (dr.Table.Columns.Contains("状态必传"))
                    {
                        if (mustdd != "1" && dr["同步方式"].ToString() == "增量")
                        {
                            new_dd_status = "";
                        }
                        else
                        {
                            new_dd_status = dd_status;
                        }
                    }
                    string[] list_ddstatus = new_dd_status.Split(',');
                    #endregion
                    // Passed to GetPageSplit as its last argument.
                    int PageSize = 10;
                    // Refilled for each page range; the failure path replaces it with a new
                    // record.
                    RunMsg runrecord = new RunMsg();
                    string create_run_batch = null;
                    string errbillno = null;
                    // Carries the authentication or download error into GetPageSplit and into the
                    // failure record written after the cycle.
                    string httpResult = null;
                    try
                    {
                        // Compares the row against the values captured at start; a mismatch means
                        // the shop settings changed, so this thread is released, a notice mail is
                        // queued and the loop ends.
                        if (main_account != dr["主帐号"].ToString() || op_account != dr["操作帐号"].ToString() || dp_code != dr["店铺编号"].ToString())
                        {
                            string errmsg = "";
                            string errmsgText = "dr(主帐号:{0},操作帐号:{1},店铺编号:{2},key1:{3},key2:{4},key3:{5},key4:{6}),变量(主帐号:{7},操作帐号:{8},店铺编号:{9},key1:{10}:key2:{11},key3:{12},key4:{13})";
                            string errmsgstr = string.Format(errmsgText, dr["主帐号"].ToString(), dr["操作帐号"].ToString(), dr["店铺编号"].ToString(), MaskKey(dr["key1"].ToString()), MaskKey(dr["key2"].ToString()), MaskKey(dr["key3"].ToString()), MaskKey(dr["key4"].ToString()), main_account, op_account, dp_code, MaskKey(key1), MaskKey(key2), MaskKey(key3), MaskKey(key4));
                            // Removes this thread's entry for the account, shop and operation type
                            // before the notice is queued.
                            threadList.Dispose(arr, main_account, dp_code, opType);
                            Utils.InsertEmail(connection, main_account, dp_code, errmsgstr, out errmsg,null);
                            Log.WriteLogs("", "", "OPTrade.Execute", errmsgstr + errmsg, Application.StartupPath + "\\DRChange.log", false);
                            break;
                        }
                        sucload = false;
                        // One batch id per cycle; outside guard mode each page range below
                        // replaces it with its own id.
                        create_run_batch = Md5.getGUID();
                        // Authentication runs only when the platform object implements
                        // IAuthentication; a null result is treated as success.
                        if (obj is Interface.IAuthentication)
                        {
                            var authObj = obj as Interface.IAuthentication;
                            // A failed authentication clears isloop, so no status is downloaded
                            // and the cycle ends in the authorization-error record further down.
                            var result = authObj.Authenticate(dr, "经销单下载", create_run_batch);
                            if (result != null && !result.IsSuccess)
                            {
                                isloop = false;
                                httpResult = result.ErrorMessage;
                            }
                        }
                        foreach (string item_dd_status in list_ddstatus)
                        {
                            if (!isloop)
                            {
                                break;
                            }
                            // Maps the first page to the last page of each range; keys are written
                            // to 开始页码 and values to 结束页码 below.
                            Dictionary<int, int> dicPageSplit = new Dictionary<int, int>();
                            #region 变量赋值
                            DataTable dtSplit = new DataTable();
                            DataRow drSplit = dtSplit.NewRow();
                            // drSplit is the same row object as dr, not a copy, so page numbers
                            // written into it are also seen through dr.
                            drSplit = dr;
                            string dp_code_Split = drSplit["店铺编号"].ToString();
                            string main_account_Split = drSplit["主帐号"].ToString();
                            string op_account_Split = drSplit["操作帐号"].ToString();
                            string plat_code_Split = drSplit["平台类型"].ToString();
                            string key1_Split = drSplit["key1"].ToString();
                            string key2_Split = drSplit["key2"].ToString();
                            string key3_Split = drSplit["key3"].ToString();
                            string key4_Split = drSplit["key4"].ToString();
                            string synType_split = drSplit["同步方式"].ToString();
                            string startTime_split = drSplit["开始时间"].ToString();
                            string endTime_split = drSplit["结束时间"].ToString();
                            #endregion
                            int pageSize_split = 2;
                            try
                            {
                                // pageSize_split is passed by position so that GetPageSplit can
                                // overwrite it; it is read back from args[3] after the call.
                                object[] args = { drSplit, httpResult, item_dd_status.Trim(), pageSize_split, PageSize };
                                // If the type has no public GetPageSplit, GetMethod returns null
                                // and the call below throws; the catch logs it and the default
                                // range is used.
                                MethodInfo men = var.GetMethod("GetPageSplit");
                                // Exceptions thrown inside GetPageSplit arrive wrapped in a
                                // TargetInvocationException and take the same catch path.
                                dicPageSplit = (Dictionary<int, int>)men.Invoke(obj, args);
                                int.TryParse(args[3].ToString(), out pageSize_split);
                            }
                            catch (Exception err)
                            {
                                Log.WriteLogs("", "", "GetPageSplit", logorder + err + err.Source + err.TargetSite + err.Data, Application.StartupPath + "\\rundebug.log", false);
                            }
                            // When no page split is returned or the call fails, one range of page
                            // 1 to page 1 is still downloaded.
                            if (dicPageSplit.Count == 0)
                                dicPageSplit.Add(1, 1);
                            // Ends only the page ranges of the current status; isloop, by
                            // contrast, ends the whole thread.
                            bool isLoop = true;
                            // Before each range the values read at the start of this status are
                            // compared with those from the start of the run, including key3.
                            foreach (KeyValuePair<int, int> keypair in dicPageSplit)
                            {
                                //防止修改
                                if (main_account != main_account_Split || op_account != op_account_Split || dp_code != dp_code_Split || key3 != key3_Split)
                                {
                                    string errmsg = "";
                                    string errmsgText = "dr_New(主帐号:{0},操作帐号:{1},店铺编号:{2},key1:{3},key2:{4},key3:{5},key4:{6}),变量(主帐号:{7},操作帐号:{8},店铺编号:{9},key1:{10}:key2:{11},key3:{12},key4:{13})";
                                    string errmsgstr = string.Format(errmsgText, main_account_Split, op_account_Split, dp_code_Split, MaskKey(key1_Split), MaskKey(key2_Split), MaskKey(key3_Split), MaskKey(key4_Split)
                                        , main_account, op_account, dp_code, MaskKey(key1), MaskKey(key2), MaskKey(key3), MaskKey(key4));
                                    // Both the original and the current account/shop entries are
                                    // released, in case they differ.
                                    threadList.Dispose(arr, main_account, dp_code, opType);
                                    threadList.Dispose(arr, main_account_Split, dp_code_Split, opType);
                                    Utils.InsertEmail(connection, main_account_Split, dp_code_Split, errmsgstr, out errmsg, null);
                                    // An empty error after InsertEmail is logged as 邮件已发送.
                                    if (string.IsNullOrEmpty(errmsg))
                                    {
                                        errmsg = "邮件已发送";
                                    }
                                    Log.WriteLogs("", "", "OPTrade.Execute", errmsgstr + errmsg, Application.StartupPath + "\\DRChange.log", false);
                                    // Leaves only the page-range loop; the remaining statuses and
                                    // later cycles still run.
                                    break;
                                }
                                DataSet ds = new DataSet();
                                try
                                {
                                    // Writes the current range into the row before the download
                                    // method reads it.
                                    ZendazoDataCheck.UpdateRowSource(drSplit, keypair.Key.ToString(), "开始页码");
                                    ZendazoDataCheck.UpdateRowSource(drSplit, keypair.Value.ToString(), "结束页码");
                                    if (!is_Guard)
                                        create_run_batch = Md5.getGUID();
                                    Trade_Result tr = new Trade_Result();
                                    // The order must match the download method's parameters: row,
                                    // result holder, batch id, trimmed status, guard flag.
                                    object[] args = { drSplit, tr, create_run_batch, item_dd_status.Trim(), is_Guard };

                                    // Taken just before the download, so the run record covers
                                    // download and import time.
                                    string exceute_start_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");
                                    ds= (DataSet)men1.Invoke(obj, args);
                                    // The download method returns its result through the array
                                    // slot, so tr has to be taken back from args.
                                    tr = (Trade_Result)args[1];
                                    errbillno = tr.filepath_base;
                                    #region 判断是否停止
                                    // A download error stops all further statuses and ends the
                                    // thread after this cycle; the stop-sync flag only skips the
                                    // remaining page ranges.
                                    if (!string.IsNullOrEmpty(tr.errmsg))
                                    {
                                        httpResult = tr.errmsg + ",同步订单异常,停止同步执行!";
                                        isloop = false;
                                        break;
                                    }
                                    if (!string.IsNullOrEmpty(tr.IsStopRds) && tr.IsStopRds.Equals("停止同步订单"))
                                    {
                                        isLoop = false;
                                    }
                                    #endregion
                                    // The record stores the window from the row as read when this
                                    // status began, not the moment of the download.
                                    string exceute_start_time_type = startTime_split;
                                    // Any sync mode other than 增量 is recorded as 普通.
                                    string run_model_type = synType_split == "增量" ? synType_split : "普通";
                                    string exceute_end_time_type = endTime_split;
                                    // Outside guard mode the row is locked in dic_Lock for the
                                    // import; the finally below releases it in both modes.
                                    if (!is_Guard)
                                        ZendazoDataCheck.Lock_IsLock(drSplit, dic_Lock);
                                    // Returns a summary text and writes any import error into
                                    // tr.errmsg, which the success test below reads; the written
                                    // file names go into the run record.
                                    string txtmsg = importData.ImportTradeData(connection, ds, memoList, tr.filepath, plat_code, dp_code_Split, main_account_Split, op_account_Split, create_run_batch, opType, is_Guard ? "1" : "0", out tr.errmsg, out string[] fileNameList, webUrl);
                                    string exceute_end_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");
                                    runrecord.Dr = drSplit;
                                    runrecord.EndTime = exceute_end_time_type;
                                    runrecord.ExcuteEndTime = exceute_end_time;
                                    runrecord.StartTime = exceute_start_time_type;
                                    runrecord.ExcuteStartTime = exceute_start_time;
                                    runrecord.fileNameList = fileNameList;
                                    runrecord.ExcuteRunMsg = isloop ? tr.runmsg : "授权码填写错误,停止同步执行!";
                                    runrecord.runbatch = create_run_batch;
                                    runrecord.RunModel = run_model_type;

                                    string errerr = null;
                                    // A download with no orders ("下载0") still counts as success,
                                    // so the time window can move forward.
                                    if ((string.IsNullOrEmpty(tr.errmsg)) && (txtmsg.ToString().Contains("成功") || txtmsg.ToString().Contains("下载0")) )
                                    {
                                        runrecord.ExcuteMsg = txtmsg;
                                        runrecord.Success = "成功";
                                        // A failure to store the run record comes back in errerr
                                        // and is logged below without changing the result.
                                        importData.InsertTradeRunMsg(connection, runrecord, opType, out errerr);
                                        sucload = true;
                                    }
                                    else
                                    {
                                        sucload = false;
                                        runrecord.ExcuteMsg = txtmsg + tr.errmsg;
                                        runrecord.Success = "失败";
                                        importData.InsertTradeRunMsg(connection, runrecord, opType, out errerr);
                                    }
                                    if (!string.IsNullOrEmpty(errerr))
                                    {
                                        Log.WriteLogs("", "", "", (logorder + $"同步订单{tr.errmsg}{errerr}"), Application.StartupPath + "\\runinsertdebug.log", false);
                                    }


                                }
                                finally
                                {
                                    // Runs even when the download or import throws, so the DataSet
                                    // is freed and the lock released before the per-cycle catch
                                    // logs the error.
                                    if (ds != null)
                                        ds.Dispose();
                                    ZendazoDataCheck.LockFree(drSplit, dic_Lock);
                                }
                                if (!isLoop)
                                {
                                    break;
                                }
                                // IsVM limits each status to its first page range.
                                if (IsVM)
                                {
                                    break;
                                }
                            }
                        }
                        if (isloop)
                        {
                            sccount++;
                        }
                    }
                    catch (Exception exp)
                    {
                        // Exceptions inside a cycle are only logged; the loop goes on, and the
                        // finally still sleeps and adjusts the window from whatever sucload holds.
                        string errmsg = logorder + "\r\n:" + exp.ToString() + "\r\nSource:" + exp.Source + "\r\nTargetSite:" + exp.TargetSite + "\r\nData:" + exp.Data + "\r\n异常堆栈：" + exp.StackTrace;
                        Log.WriteLogs("", "", "错误", errmsg, Application.StartupPath + "\\rundebug.log", false);
                    }
                    finally
                    {
                        // After the wait, a successful cycle switches the row to incremental and
                        // moves the time window on; a failed one only moves the end time to now,
                        // so the same start is fetched again.
                        if (isloop && !IsVM)
                        {
                            // With the default 10 minutes this waits 10 * 1000 * 60 = 600,000 ms.
                            // When IsVM is set, neither the wait nor any window change happens, so
                            // the next cycle starts at once.
                            System.Threading.Thread.Sleep(sleep_time * 1000 * 60);
                            if (sucload && !is_Guard)
                            {
                                ZendazoDataCheck.UpdateRowSource(dr, "增量", "同步方式");
                                // Marks the row as incremental first, so later cycles drop the
                                // status filter unless 状态必传 is "1".
                                ZendazoDataCheck.UpdateStartEndDate(dr,sleep_time);
                            }
                            else if(!sucload && !is_Guard)
                            {
                                // Only the end time moves to now; the start time stays, so the
                                // next request covers the old start up to the new end.
                                ZendazoDataCheck.UpdateRowSource(dr, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "结束时间");
                            }
                        }
                    }
                    // Reached only after an authorization or download error: writes one failure
                    // record, releases the thread and ends the loop.
                    if (!isloop)
                    {
                        // All four times are now. ExcuteMsg carries the authorization text
                        // whichever error cleared isloop, while ExcuteRunMsg holds the stored
                        // cause from httpResult.
                        runrecord = new RunMsg()
                        {
                            Dr = dr,
                            EndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            ExcuteEndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            ExcuteStartTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            StartTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            RunModel = dr["同步方式"].ToString() != "增量" ? "普通" : dr["同步方式"].ToString(),
                            runbatch = Md5.getGUID(),
                            Success = "失败",
                            ExcuteMsg = "授权码填写错误,停止同步执行!",
                            ExcuteRunMsg = httpResult,
                            fileNameList = null
                        };
                        // httpResult is reused as the out argument, so the log line below shows
                        // the insert error text instead of the earlier cause.
                        importData.InsertTradeRunMsg(connection, runrecord, opType, out httpResult);
                        Log.WriteLogs("", "", "", string.Format("授权错误!停止执行{0}{1} 主账号:{2} 平台类型:{3} 店铺编码:{4}", httpResult, opType, main_account, plat_code, dp_code), string.Format("{0}\\{1}.log", Application.StartupPath, opType), false);
                        // Releases this thread by the row's own account and shop values.
                        threadList.Dispose(arr, dr, opType);
                        break;
                    }
                    // Checked once per cycle after the sleep, so a stop request can wait up to one
                    // full interval.
                    if (RunList.stopRun(dic_exit, dr, opType))
                    {
                        threadList.Dispose(arr, dr, opType);
                        Log.WriteLogs("", "", "", logorder + string.Format("{0:yyyy-MM-dd HH:mm:ss}:{1}停止执行!", DateTime.Now, opType), string.Format("{0}\\{1}.log", Application.StartupPath, opType), false);
                        break;
                    }

                }
            }
            catch (System.Threading.ThreadAbortException abortEx)
            {
                Log.WriteLogs("", "", "", "线程终止捕获异常" + string.Format("{0}{1}{2}停止执行!异常信息:{3};{4};Message{5}", main_account, dp_code, opType, abortEx.ExceptionState, abortEx.StackTrace, abortEx.Message), string.Format("{0}\\{1}.log", Application.StartupPath, "线程终止捕获异常"), false);
            }
            catch (Exception ex)
            {
                Log.WriteLogs("", "", "", "同步订单异常" + string.Format("{0}{1}{2}停止执行!stack:{3};message:{4};tostring{5}", main_account, dp_code, opType, ex.StackTrace, ex.Message, ex.ToString()), string.Format("{0}\\{1}.log", Application.StartupPath, "同步经销单订单异常"), false);
            }

        }

        /// <summary>
        /// Keeps only the last four characters for the logs, e.g. "abcdef12" becomes "****ef12";
        /// keys of four characters or fewer are fully hidden.
        /// </summary>
        private static string MaskKey(string key)
        {
            // Null and empty keys are returned unchanged.
            if (string.IsNullOrEmpty(key))
                return key;
            if (key.Length <= 4)
                return "****";
            return "****" + key.Substring(key.Length - 4);
        }

        /// <summary>
        /// 数据行进程隔离
        /// </summary>
        /// <param name="tableRow"></param>
        /// <returns></returns>
        public DataRow DataCopy(DataRow tableRow)
        {
            DataTable dtnew = new DataTable();
            dtnew = tableRow.Table;
            // Clone copies only the schema, so the new table starts empty and has the same column
            // types.
            DataTable cdtnew = dtnew.Clone();
            // The new row belongs to the cloned table; adding it there gives it the Added state
            // instead of Detached.
            DataRow dropyRow = cdtnew.NewRow();
            try
            {
                for (int i = 0; i < dtnew.Columns.Count; i++)
                {
                    string colum = dtnew.Columns[i].ColumnName;
                    // DBNull.ToString() gives an empty string, so a null cell reads as "".
                    string val = tableRow[dtnew.Columns[i].ColumnName].ToString();
                    // Empty page-number columns become "0" so that later code can parse them as
                    // numbers; this applies whatever the column type is.
                    if ((colum == "开始页码" || colum == "结束页码") && val == "")
                        val = "0";
                    else if (dtnew.Columns[i].DataType != typeof(string))
                    {
                        dropyRow[colum] = tableRow[colum];
                        continue;
                    }
                    // String columns and the filled page-number columns are written as text.
                    dropyRow[colum] = val;
                }
                // A failure here, such as a constraint on the cloned table, falls to the catch and
                // yields null.
                cdtnew.Rows.Add(dropyRow);
                return dropyRow;
            }
            catch (Exception err)
            {
                // The error is logged with the current time to 新数据行_err.log under the start-up
                // folder; callers must check for null.
                Log.WriteLogs("DataCopy", "DataCopy", "DataCopy", string.Format("{0:yyyy-MM-dd HH:mm:ss}:{1}", DateTime.Now, err.Message), string.Format("{0}\\{1}.log", Application.StartupPath, "新数据行_err"), false);
                dropyRow = null;
                return null;
            }
        }
    }
}
