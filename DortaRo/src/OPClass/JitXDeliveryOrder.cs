/*
 * Runs a long-lived loop that downloads JITX warehouse-search orders for one shop account and
 * imports them, moving an incremental time window forward between rounds. Each round picks a start
 * time, authenticates when the handler supports it, splits the period into sub-windows, and asks
 * the handler by reflection for page ranges per status. It then calls the download method for each
 * page and passes the resulting DataSet to ImportData, which writes a run message for each page.
 * The working DataRow is shared state: window times, page numbers and sync mode are written into
 * it before each reflective call, and its time columns are rewritten after each round. An
 * authentication, paging or download error reported by the handler jumps to Label, which records a
 * failure and ends the loop; otherwise the thread sleeps and repeats until stopRun reports a stop,
 * or runs only one round when IsVM is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Threading;
using System.Linq;
using System.Web;
using DortaRo.Interface;
using System.Collections.Concurrent;
using DortaRo.Common;

namespace DortaRo.OPClass
{
    /// <summary>
    /// Uses DataCopy, getIncrementTime, splitDateTime and IsVM, inherited from OPIncrement.
    /// </summary>
    public class JitXDeliveryOrder : OPIncrement
    {
        private DataRow dr { set; get; }

        /// <summary>
        /// Input row holding account, shop, credentials and sync settings; Execute works on the row
        /// that DataCopy returns for it.
        /// </summary>
        public DataRow Dr
        {
            set { dr = value; }
            get { return dr; }
        }

        /// <summary>
        /// var is searched for GetJITXPageSplit and obj is the handler it runs on; men1 is the
        /// per-page download method. dic_exit is consulted by stopRun, arr and the row go to
        /// threadList.Dispose, dic_thread receives the heartbeat, exprie is its expiry, and webUrl
        /// is passed to every ImportData call.
        /// </summary>
        public void Execute(string connection, System.Type var, out DataRow dr_New, object obj, MethodInfo men1, string opType
            , Dictionary<string, string> dic_exit, DortaRo.Common.threadList arr, bool is_Guard, Dictionary<string, bool> dic_Lock
            , Dictionary<string, DortaRo.Common.ThreadRun> dic_thread, string exprie = "240", string webUrl = null)
        {
            // Assigned before the try so the out parameter has a value on every exit, including
            // when DataCopy throws.
            dr_New = null;
            string mess = "";
            string userid = "";
            try
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                dr_New = dt.NewRow();
                dr_New = DataCopy(Dr);
                #region 获得参数
                // Each indexer throws if the row lacks that column, which lands in the final catch
                // and ends Execute without looping.
                string seller_id = dr_New["店铺编号"].ToString();
                string main_user_id = dr_New["主帐号"].ToString();
                string op_user_id = dr_New["操作帐号"].ToString();
                string platform = dr_New["平台类型"].ToString();

                string key1 = dr_New["key1"].ToString();
                string key2 = dr_New["key2"].ToString();
                string key3 = dr_New["key3"].ToString();
                string key4 = dr_New["key4"].ToString();

                string syncMode = dr_New["同步方式"].ToString();
                string syncIntervalTime = dr_New["同步间隔"].ToString();
                string states = dr_New["单据状态"].ToString();
                string MBstates = dr_New["状态必传"].ToString();
                string startTime = dr_New["开始时间"].ToString();
                string endTime = dr_New["结束时间"].ToString();
                string queryTimeSpan = dr_New["分页条数"].ToString();

                mess = seller_id;
                userid = main_user_id;
                string accountmess = "主账号" + dr_New["主帐号"] + ",平台类型" + dr_New["平台类型"] + ",操作类型" + opType + ",店铺编号" + dr_New["店铺编号"] + ",";


                // The same two column names are passed to every import call.
                string[] cols = { "订单备注", "买家留言" };
                int sleepminite = 10;
                // An empty or non-numeric interval keeps the default of 10.
                if (!int.TryParse(syncIntervalTime, out sleepminite))
                    sleepminite = 10;
                // Cleared only on paths that jump to Label, where a false value ends the loop.
                bool success = true;
                ImportData import_orders = new ImportData();
                // The status list actually queried; when the row has no 状态必传 column it keeps the
                // full 单据状态 value.
                string states_old = states;
                bool is_do_change_time = false;

                while (true)
                {
                    // Re-read every round; 增量开始时间, once set and non-empty, overrides 开始时间 as the
                    // round's start.
                    startTime = dr_New["开始时间"].ToString();
                    if (dr_New.Table.Columns.Contains("增量开始时间") && !string.IsNullOrEmpty(dr_New["增量开始时间"].ToString()))
                    {
                        startTime = dr_New["增量开始时间"].ToString();
                    }
                    endTime = dr_New["结束时间"].ToString();

                    #region 循环
                    // Heartbeat written each round with the current time and the given expiry.
                    ThreadRun ThreadRun = new ThreadRun();
                    ThreadRun.ThreadType = opType;
                    ThreadRun.ThreadName = opType + main_user_id + seller_id;
                    ThreadRun.ThreadRunTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    ThreadRun.ThreadExprieTime = exprie;
                    ThreadStateLook.writeState(dic_thread, ThreadRun);
                    if (dr_New.Table.Columns.Contains("状态必传"))
                    {
                        switch (MBstates)
                        {
                            case "1"://1是
                                states_old = states;
                                break;
                            default:
                                if (dr_New["同步方式"].ToString() == "增量")
                                {
                                    states_old = "";
                                }
                                else
                                {
                                    states_old = states;
                                }
                                break;
                        }
                    }
                    // Splitting "" yields one empty string, so the per-status loop still makes one
                    // pass; "A,B" gives two passes.
                    string[] userstates_array = states_old.Split(',');
                    List<string> userstates = new List<string>();
                    foreach (string item in userstates_array)
                    {
                        userstates.Add(item);
                    }

                    RunMsg run_msg_old_one = new RunMsg();
                    string fileName_baseOne = null;
                    
                 
                    // Null at the start of each round, so GetJITXPageSplit receives null in its
                    // second argument; on failure it carries the message to Label.
                    string runbatchOne = null;
                    try
                    {
                        // Reset each round so that only this round's pages decide whether the
                        // window moves.
                        is_do_change_time = false;
                        // One batch id per round; replaced for every page unless is_Guard is set.
                        string runbatch = Md5.getGUID();


                        // Only handlers implementing IAuthentication are checked, and a null
                        // result counts as success.
                        if (obj is IAuthentication)
                        {
                            IAuthentication a = obj as IAuthentication;
                            AuthenticationResult rau = a.Authenticate(dr_New, "JITX寻仓订单下载", runbatch);
                            if (rau != null && (!rau.IsSuccess))
                            {
                                success = false;
                                runbatchOne = rau.ErrorMessage;
                                goto Label;
                            }
                        }
                        //截取时间
                        startTime = getIncrementTime(startTime);
                        DateTime start_time = Convert.ToDateTime(startTime);
                        DateTime end_time = Convert.ToDateTime(endTime);
                        int queryTimeSpanint = 29;
                        // Anything above 29 is cut to 29, and non-numeric text yields 0 because
                        // TryParse writes 0 to its output on failure.
                        int.TryParse(queryTimeSpan, out queryTimeSpanint);
                        if (queryTimeSpanint > 29) { queryTimeSpanint = 29; }
                        List<IncrementDateTime> sdates = splitDateTime(start_time, end_time, queryTimeSpanint);
                        // Shared by all windows of the round: after one page fails, neither the
                        // per-window time update nor the round-end time change happens for the
                        // rest of the round.
                        bool has_failed_page = false;
                        foreach (IncrementDateTime sitem in sdates)
                        {
                            string orderstart = sitem.StartTime;
                            string orderend = sitem.EndTime;
                            for (int i = 0; i < userstates.Count; i++)
                            {
                                Dictionary<int, int> page = new Dictionary<int, int>();
                                // The reflective calls read mode and window bounds from the row,
                                // so these are written before each status pass.
                                dr_New["同步方式"] = "增量";
                                syncMode = dr_New["同步方式"].ToString();
                                dr_New["开始时间"] = orderstart;
                                dr_New["结束时间"] = orderend;
                                try
                                {
                                    dr_New.Table.TableName = "Table_AX";
                                    // MethodInfo.Invoke copies ref and out values back into this
                                    // array, so after the call parmpage[1] holds any message the
                                    // page-split method wrote.
                                    object[] parmpage = { dr_New, runbatchOne, userstates[i].ToString().Trim()};
                                    try
                                    {
                                        MethodInfo menpage = var.GetMethod("GetJITXPageSplit");
                                        // If the reflection call throws, syncing stops as for an
                                        // error message.
                                        page = (Dictionary<int, int>)menpage.Invoke(obj, parmpage);
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.WriteLogs("", "", "GetJITXPageSplit", accountmess + ex.ToString() + ex.Source + ex.TargetSite + ex.Data, System.Windows.Forms.Application.StartupPath + "\\rundebug_分页异常.log", false);
                                        runbatchOne = "获取寻仓订单分页异常,停止同步执行!";
                                        success = false;
                                        goto Label;
                                    }
                                    // A non-empty message stops syncing entirely rather than
                                    // skipping this status.
                                    if (parmpage[1]!=null && parmpage[1].ToString()!=string.Empty)
                                    {
                                        string mssg= parmpage[1].ToString();
                                        Log.WriteLogs("", "", "", string.Format("获取寻仓订单分页异常:{0} 主账号:{1} 平台类型:{2} 店铺编码:{3}", mssg, main_user_id, platform, seller_id), string.Format("{0}\\Log\\同步寻仓订单异常", System.Windows.Forms.Application.StartupPath), false);
                                        runbatchOne = mssg + "!获取寻仓订单分页异常,停止同步执行!";
                                        success = false;
                                        goto Label;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions here are only logged; page keeps its
                                    // current value, so an empty map still falls back to a single
                                    // page below.
                                    Log.WriteLogs("", "", "GetJITXPageSplit", accountmess + ex.ToString() + ex.Source + ex.TargetSite + ex.Data, System.Windows.Forms.Application.StartupPath + "\\rundebug.log", false);
                                }
                                // With no page ranges, the download is still tried once for page 1
                                // to 1.
                                if (page.Count==0)
                                    page.Add(1, 1);
                                // Each entry is a start page (key) and an end page (value),
                                // written into the row for men1 to read.
                                foreach (KeyValuePair<int, int> item in page)
                                {
                                    System.Data.DataSet ds = new System.Data.DataSet();
                                    try
                                    {
                                        ZendazoDataCheck.UpdateRowSource(dr_New, item.Key.ToString(), "开始页码");
                                        ZendazoDataCheck.UpdateRowSource(dr_New, item.Value.ToString(), "结束页码");
                                        // Without is_Guard every page gets its own batch id; with
                                        // it, all pages of the round share the round's id.
                                        if (!is_Guard)
                                            runbatch = Md5.getGUID();
                                        Trade_Result call_back = default(Trade_Result);
                                        dr_New.Table.TableName = "Table_AX";
                                        // parm[1] is read back after Invoke because the download
                                        // method returns its Trade_Result through that slot.
                                        object[] parm = { dr_New,  call_back, runbatch, userstates[i].Trim() };
                                        string updatetime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");
                                        ds = (DataSet)men1.Invoke(obj, parm);
                                        call_back =(Trade_Result)parm[1];
                                        fileName_baseOne = call_back.filepath_base;
                                        // A download error ends the loop; the finally below still
                                        // disposes ds on the way to Label.
                                        if (!string.IsNullOrEmpty(call_back.errmsg))
                                        {
                                            string mssg= call_back.errmsg;
                                            Log.WriteLogs("", "", "", string.Format("增量获取寻仓订单异常:{0} 主账号:{1} 平台类型:{2} 店铺编码:{3}", mssg, main_user_id, platform, seller_id), string.Format("{0}\\Log\\增量同步订单异常", System.Windows.Forms.Application.StartupPath), false);
                                            runbatchOne = "寻仓订单下载异常,停止同步执行!";
                                            success = false;
                                            goto Label;
                                        }
                                        string starttime = orderstart;
                                        string modetype = "增量";
                                        if (string.IsNullOrEmpty(syncMode))
                                            syncMode = "普通";
                                        string endtime = orderend;
                                        string[] fileNames;
                                        // The import fills call_back.errmsg and fileNames; message
                                        // is its text summary, which the status checks below
                                        // search.
                                        string message = import_orders.ImportJITXTradeData(connection, ds, cols, platform, seller_id, main_user_id, op_user_id, runbatch, opType, out call_back.errmsg, out fileNames, webUrl);
                                        string excutetime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");
                                        run_msg_old_one.Dr = dr_New;
                                        run_msg_old_one.EndTime = endtime;
                                        run_msg_old_one.ExcuteEndTime = excutetime;
                                        run_msg_old_one.StartTime = starttime;
                                        run_msg_old_one.ExcuteStartTime = updatetime;
                                        run_msg_old_one.fileNameList = fileNames;
                                        // success is always true at this point, since every path
                                        // that clears it jumps to Label, so the handler's runmsg
                                        // is stored.
                                        run_msg_old_one.ExcuteRunMsg = (success) ? call_back.runmsg : "同步寻仓单失败!";
                                        run_msg_old_one.runbatch = runbatch;
                                        run_msg_old_one.RunModel = modetype;

                                        string runMsgErr = null;
                                        int runStatus = 0;
                                        // A page succeeds when the import reported no error and
                                        // its message contains 成功 or 下载0, so an empty page also
                                        // counts as success.
                                        if (string.IsNullOrEmpty(call_back.errmsg) && (message.ToString().Contains("成功")) ||
                                        (string.IsNullOrEmpty(call_back.errmsg) && (message.ToString().Contains("下载0"))))
                                        {
                                            runStatus = 1;
                                        }
                                        // Overrides the rule above: if the handler's run message
                                        // reports 条寻仓单 without 共0条, while the import message
                                        // contains 下载0,导入0,更新0!, the handler saw orders that the
                                        // import did not take in, and the page counts as failed.
                                        if (!string.IsNullOrEmpty(run_msg_old_one.ExcuteRunMsg) && run_msg_old_one.ExcuteRunMsg.Contains("条寻仓单") && !run_msg_old_one.ExcuteRunMsg.Contains("共0条") && message.ToString().Contains("下载0,导入0,更新0!"))
                                        {
                                            runStatus = 0;
                                        }
                                        if (runStatus == 1)
                                        {
                                            run_msg_old_one.ExcuteMsg = message;
                                            run_msg_old_one.Success = "成功";

                                      

                                            import_orders.InsertTradeRunMsg(connection, run_msg_old_one, opType, out runMsgErr, webUrl);
                                            // The time moves forward only when no page of the
                                            // round failed.
                                            is_do_change_time = !has_failed_page;

                                        }//修改增量时间
                                        else
                                        {
                                            // Marking the failure keeps the time window from
                                            // moving for the rest of this round, even when later
                                            // pages succeed.
                                            is_do_change_time = false;
                                            has_failed_page = true;
                                            run_msg_old_one.ExcuteMsg = message + call_back.errmsg;
                                            run_msg_old_one.Success = "失败";

                                       

                                            import_orders.InsertTradeRunMsg(connection, run_msg_old_one, opType, out runMsgErr, webUrl);
                                        }
                                        // Only a failure to store the run message is logged here;
                                        // the page outcome is already recorded.
                                        if (!string.IsNullOrEmpty(runMsgErr))
                                        {
                                            Log.WriteLogs("", "", "", accountmess + string.Format("增量寻仓订单下载{0}{1}", call_back.errmsg, runMsgErr), System.Windows.Forms.Application.StartupPath + "\\runinsertdebug.log", false);
                                        }
                                    }
                                    finally
                                    {
                                        // Runs on every exit from the page block, including the
                                        // goto to Label.
                                        if (ds != null)
                                            ds.Dispose();
                                    }
                                }

                            }
                            //增量时间调整
                            if (success && !has_failed_page)
                            {
                                string strErrorMessageModifyTime = null;
                                // The window's end is stored as soon as all of its statuses and
                                // pages succeeded, before the next window runs.
                                DortaRo.Common.ExcuteSql.UpdateIncrementTime(connection, dr_New["主帐号"] + ".", dr_New["店铺编号"].ToString(), orderend, opType, out strErrorMessageModifyTime);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged but success stays true, so the finally still
                        // sleeps and the loop goes on to the next round.
                        Log.WriteLogs("", "", "错误", accountmess + "\r\n:" + ex.ToString() + "\r\nSource:" + ex.Source + "\r\nTargetSite:" + ex.TargetSite + "\r\nData:" + ex.Data, System.Windows.Forms.Application.StartupPath + "\\rundebug.log", false);
                    }
                    finally
                    {
                        // Also runs when a goto leaves the try; with success false nothing happens
                        // here, and Label handles the failure.
                        if (success)
                        {
                            if (!IsVM)
                            {
                                Log.WriteLogs("", "", "", string.Format("休眠:{0}{1} 账号:{2} 店铺:{3} 平台:{4};休眠时间{5} ", runbatchOne, opType, main_user_id, seller_id, platform, sleepminite + "分钟"), string.Format("{0}\\{1}.log", System.Windows.Forms.Application.StartupPath, "线程休眠_寻仓订单下载"), false);
                                // The interval is in minutes: 同步间隔 "5" gives 5 * 1000 * 60 =
                                // 300000 ms. IsVM skips the sleep.
                                Thread.Sleep(sleepminite * 1000 * 60);
                            }
                            // True only when the round's last page succeeded and no earlier page
                            // failed; a round with no pages leaves it false.
                            if (is_do_change_time)
                            {
                                ZendazoDataCheck.UpdateRowSource(dr_New, "增量", "同步方式");
                                string newEndTime = (System.DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss");
                                // The next start is endTime as read at the top of this round, not
                                // the current time, and the new end is the current time. A round
                                // that ran up to 10:00 is therefore followed by one from 10:00 to
                                // the moment of this write, so windows join without gaps.
                                ZendazoDataCheck.UpdateRowSource(dr_New, endTime, "增量开始时间");
                                ZendazoDataCheck.UpdateRowSource(dr_New, newEndTime, "结束时间");
                                Log.WriteLogs("", "", "", string.Format(":{0}{1} 账号:{2} 平台:{3} 店铺:{4};现在增量开始时间{5};现在结束时间{6};原来增量开始时间：{7};原来结束时间：{8}", runbatchOne, opType, main_user_id, platform, seller_id, endTime, newEndTime,startTime,endTime), string.Format("{0}\\{1}.log", System.Windows.Forms.Application.StartupPath, "线程修改增量间隔时间_增量寻仓订单下载"), false);
                            }
                            else
                            {
                                // Only the end moves to now; the start read next round is left as
                                // it is, so the next round covers a wider range from the same
                                // start.
                                ZendazoDataCheck.UpdateRowSource(dr_New, (System.DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss"), "结束时间");
                            }
                        }
                    }
                Label:
                    if (!success)
                    {
                        string timenow = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        // The message is cut to 500 bytes before it is stored.
                        runbatchOne = DortaRo.Common.Helper.StringHelper.SubStringByByteLength(runbatchOne, 500);
                        run_msg_old_one = new RunMsg()
                        {
                            Dr = dr_New,
                            EndTime = timenow,
                            ExcuteEndTime = timenow,
                            ExcuteStartTime = timenow,
                            StartTime = timenow,
                            RunModel = "增量",
                            runbatch = Md5.getGUID(),
                            Success = "失败",
                            ExcuteMsg = runbatchOne,
                            ExcuteRunMsg = runbatchOne,
                            fileNameList = null
                        };
                       
                        Log.WriteLogs("", "", "", string.Format("停止执行{0}{1} 主账号:{2} 平台类型:{3} 店铺编码:{4}", runbatchOne, opType, main_user_id, platform, seller_id), string.Format("{0}\\{1}.log", System.Windows.Forms.Application.StartupPath, opType), false);

                        // The out argument overwrites runbatchOne with any storage error; it is
                        // cleared right after, and the loop ends.
                        import_orders.InsertTradeRunMsg(connection, run_msg_old_one, opType, out runbatchOne, webUrl);

                        // Passes arr, the row and opType to threadList.Dispose before leaving the
                        // loop, as the stop path below also does.
                        threadList.Dispose(arr, dr_New, opType);

                        runbatchOne = "";
                        break;
                    }
                    else
                    {
                        // Checked only after a round without a handler error; dic_exit decides
                        // whether this account and operation should stop.
                        if (DortaRo.Common.RunList.stopRun(dic_exit, dr_New, opType))
                        {
                            threadList.Dispose(arr, dr_New, opType);
                            Log.WriteLogs("", "", "", accountmess + string.Format("{0:yyyy-MM-dd HH:mm:ss}:{1}停止执行!", DateTime.Now, opType), string.Format("{0}\\{1}.log", System.Windows.Forms.Application.StartupPath, opType), false);
                            break;
                        }
                    }
                    // With IsVM set, exactly one round runs and no sleep happens.
                    if (IsVM)
                    {
                        break;
                    }
                    #endregion
                }
                #endregion
            }
            catch (ThreadAbortException a)
            {
                // In .NET Framework the runtime raises ThreadAbortException again at the end of
                // this block unless the abort is reset; only a log entry is written.
                Log.WriteLogs("", "", "", "线程终止捕获异常" + string.Format("{0}{1}{2}停止执行!异常信息:{3};{4};Message{5}", userid, mess, opType, a.ExceptionState, a.StackTrace, a.Message), string.Format("{0}\\{1}.log", System.Windows.Forms.Application.StartupPath, "线程终止捕获异常"), false);

            }
            catch (Exception ec)
            {
                // Errors outside a round, such as a missing column in the first block, end Execute
                // after logging, and no failure run message is stored.
                Log.WriteLogs("", "", "", "寻仓订单异常" + string.Format("{0}{1}{2}停止执行!stack:{3};message:{4};tostring{5}", userid, mess, opType, ec.StackTrace, ec.Message, ec.ToString()), string.Format("{0}\\{1}.log", System.Windows.Forms.Application.StartupPath, "同步订单异常"), false);
            }
        }
    }
}
