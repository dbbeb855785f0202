/*
 * Runs a repeating refund download for one shop row. Execute works on a private copy of Dr made by
 * DataCopy. On each pass it authenticates when the plugin object implements IAuthentication. For
 * each comma-separated status it then calls the plugin method by reflection and hands the returned
 * DataSet to ImportData, which imports it and records the run. After a pass it sleeps for the
 * configured interval unless IsVM is set, then moves the row's sync window forward on success or
 * sets its end time to now on failure. The loop ends on an identity mismatch, a failed
 * authentication, a stop request from RunList.stopRun, or after one pass under IsVM.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Generic;
using DortaRo.Common;
using DortaRo.Interface;
using System.Threading;


using Refund_Result = DortaRo.Interface.PpRefund_Result;
namespace DortaRo.OPClass
{
    class OPRefunds : OpenBaseClass, IOPRefund
    {
        /// <summary>
        /// Row set by the caller before Execute runs; Execute reads it only once, to copy it.
        /// </summary>
        private DataRow dr;

        /// <summary>
        /// 当前传入的行
        /// </summary>
        public DataRow Dr
        {
            get { return dr; }
            set { dr = value; }
        }

        /// <summary>
        /// men1 is invoked on obj with four arguments (row, result holder, batch id, trimmed
        /// status) and must return a DataSet; the result holder is read back after each call.
        /// </summary>
        public void Execute(string connection, Type var, object obj, MethodInfo men1, string opType, Dictionary<string, string> dic_exit, threadList arr, bool is_Guard, Dictionary<string, bool> dic_Lock, Dictionary<string, ThreadRun> dic_thread, string exprie = "30", string webUrl = null)
        {
            DataTable data = new DataTable();
            DataRow data_dr = data.NewRow();
            // The row made on the line above is thrown away. DataCopy returns a row in a cloned
            // table, so later writes through ZendazoDataCheck change only this copy, not Dr.
            data_dr = DataCopy(Dr);

            string shopId = data_dr["店铺编号"].ToString();
            string userId = data_dr["主帐号"].ToString();//主帐号
            string operatorUserId = data_dr["操作帐号"].ToString();//操作员帐号
            string appType = data_dr["平台类型"].ToString();//接口类型
            string key1 = data_dr["key1"].ToString();//授权令牌
            string key2 = data_dr["key2"].ToString();
            string key3 = data_dr["key3"].ToString();
            string key4 = data_dr["key4"].ToString();
            string intervalTime = data_dr["同步间隔"].ToString();
            string data_order_status = data_dr["单据状态"].ToString();
            int countnumber = 0;
            // Prefix that names account, platform, operation and shop in the run logs below.
            string runmsg_start = string.Format("主账号{0},平台类型{1},操作类型{2},店铺编号{3},", data_dr["主帐号"], data_dr["平台类型"], opType, data_dr["店铺编号"]);

            int intervalTime_mi = 10;//间隔时间
            // If 同步间隔 is not an integer, the default of 10 minutes is kept.
            bool int_bool = int.TryParse(intervalTime, out intervalTime_mi);
            if (!int_bool)
                intervalTime_mi = 10;
            // Goes false when authentication fails or the plugin reports 授权码填写错误; after that pass
            // the failure is recorded and Execute returns.
            bool he_bool = true;
            int trueNumber = 0;   //计数作用
            ImportData db = new ImportData();
            // Holds the outcome of the last status imported in a pass; the finally block uses it
            // to choose how to move the time window.
            bool b = false;
            while (true)
            {
                // Compares the copy with the values read before the loop. On any mismatch the
                // thread entry is disposed, both sets of values are emailed and logged, and
                // Execute returns without the normal stop path.
                if (userId != data_dr["主帐号"].ToString() || operatorUserId != data_dr["操作帐号"].ToString() || shopId != data_dr["店铺编号"].ToString() || key3 != data_dr["key3"].ToString())
                {
                    string electContent = "";
                    string runmsg = string.Format("dr(主帐号:{0},操作帐号:{1},店铺编号:{2},key1:{3},key2:{4},key3:{5},key4:{6}),变量(主帐号:{7},操作帐号:{8},店铺编号:{9},key1:{10}:key2:{11},key3:{12},key4:{13})", 
                        data_dr["主帐号"].ToString(), data_dr["操作帐号"].ToString(), data_dr["店铺编号"].ToString(), data_dr["key1"].ToString(), data_dr["key2"].ToString(),
                        data_dr["key3"].ToString(), data_dr["key4"].ToString(), userId, operatorUserId, shopId, key1, key2, key3,key4);

                    threadList.Dispose(arr, userId, shopId, opType);
                    DortaRo.Common.Utils.InsertEmail(connection,userId, shopId, runmsg, out electContent, null);
                    // InsertEmail may leave electContent empty; a fixed note is then logged in its
                    // place.
                    if (string.IsNullOrEmpty(electContent))
                    {
                        electContent = "邮件已发送";
                    }
                    DortaRo.Common.Log.WriteLogs("", "", "OPRefunds.Execute", runmsg + electContent, Application.StartupPath + "\\DRChangeItem.log",false);
                    
                    return;
                }

                countnumber++;

                DortaRo.Common.Log.WriteLogs_Lock("", "", "OPRefunds.Execute",
                string.Format("主账号:{0},平台类型:{1},操作类型:{2},店铺编号:{3},appkey:{4},key2:{5},key3:{6},key4:{7},执行次数:【{8}】", data_dr["主帐号"], data_dr["平台类型"],
                opType, data_dr["店铺编号"], data_dr["key1"], data_dr["key2"], data_dr["key3"], data_dr["key4"], countnumber),
                Application.StartupPath + "\\同步退款单记录", true);//显示文本

                // For example 单据状态 "1, 2" yields "1" and " 2"; each status is trimmed when passed
                // to the plugin.
                string[] data_order_status_str = data_order_status.Split(',');//下载数据状态

                RunMsg runmsg1 = new RunMsg();
                string filepath_base = null;

                string excute_msg = null;
                try
                {
                    b = false;
                    // One batch id per pass, shared by authentication, every status call and every
                    // run record of that pass.
                    string runbatch = DortaRo.Common.Md5.getGUID();
                    if (obj is IAuthentication)
                    {
                        var aut = obj as IAuthentication;
                        var authentication_Result = aut.Authenticate(data_dr, "退款订单", runbatch);
                        // A null result counts as success; only a non-null result with IsSuccess
                        // false stops the sync.
                        if (authentication_Result != null && !authentication_Result.IsSuccess)
                        {
                            he_bool = false;
                            excute_msg = authentication_Result.ErrorMessage;
                        }
                    }
                    foreach (var start_download_order_status in data_order_status_str)
                    {
                        // Skips the remaining statuses once authentication or the key check has
                        // failed.
                        if (!he_bool)
                            break;
                        string intervalMode = data_dr["同步方式"].ToString();
                        string startTime = data_dr["开始时间"].ToString();
                        string endTime = data_dr["结束时间"].ToString();
                        DataSet ds = new DataSet();

                        try
                        {

                            Refund_Result parm = new Refund_Result();
                            // Arguments sit in an array because Invoke writes ref or out parameter
                            // values back into it; index 1 is read back as the filled result.
                            object[] objs ={ data_dr, parm, runbatch, start_download_order_status.Trim() };
                            string runbeidan = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");
                            ds = (DataSet)men1.Invoke(obj, objs);
                            parm = (Refund_Result)objs[1];
                            filepath_base = parm.filepath_base;
                            // Only this exact error text stops the sync; other plugin errors fall
                            // through to the import and are recorded as a failure.
                            if (!string.IsNullOrEmpty(parm.errmsg) && parm.errmsg.Equals("授权码填写错误"))
                            {
                                he_bool = false;
                                break;
                            }


                            string startTime2 = startTime;
                            // Every mode other than 增量 is recorded as 普通.
                            string runModel = intervalMode != "增量" ? "普通" : intervalMode;
                            string endTime2 = endTime;
                            string[] fileNameList;
                            // The import's error text overwrites parm.errmsg, so the success test
                            // below sees the import's error, not the plugin's.
                            string result_f = db.ImportRefundsTradeData(connection, ds, null, parm.filepath, appType, shopId, userId, operatorUserId, runbatch, opType, is_Guard ? "1" : "0", out parm.errmsg, out fileNameList, null);

                            string runbeidan2 = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");
                            runmsg1.Dr = data_dr;
                            runmsg1.EndTime = endTime2;
                            runmsg1.ExcuteEndTime = runbeidan2;
                            runmsg1.StartTime = startTime2;
                            runmsg1.ExcuteStartTime = runbeidan;
                            runmsg1.fileNameList = fileNameList;
                            runmsg1.ExcuteRunMsg = he_bool ? parm.runmsg : "授权码填写错误,停止同步执行!";
                            runmsg1.runbatch = runbatch;
                            runmsg1.RunModel = runModel;
                            string insertMsg = null;
                            // && binds before ||, so success needs an empty errmsg plus a result
                            // containing 成功 or 下载0; for example "下载0条" with no error counts as
                            // success.
                            if (string.IsNullOrEmpty(parm.errmsg) && result_f.ToString().Contains("成功") || string.IsNullOrEmpty(parm.errmsg) && result_f.ToString().Contains("下载0"))
                            {
                                runmsg1.ExcuteMsg = result_f;
                                runmsg1.Success = "成功";
                                db.InsertTradeRunMsg(connection, runmsg1, opType, out insertMsg, webUrl);
                                b = true;
                            }
                            else
                            {
                                b = false;
                                runmsg1.ExcuteMsg = result_f + parm.errmsg;
                                runmsg1.Success = "失败";
                                db.InsertTradeRunMsg(connection, runmsg1, opType, out insertMsg, webUrl);
                            }

                            // insertMsg is set only when writing the run record reports something;
                            // that is logged separately.
                            if (!string.IsNullOrEmpty(insertMsg))
                            {
                                DortaRo.Common.Log.WriteLogs("", "", "", runmsg_start + string.Format("同步退款单{0}{1}", parm.errmsg, insertMsg), Application.StartupPath + "\\runinsertdebug.log", false);
                            }


                        }
                        finally
                        {
                            if (ds != null)
                                ds.Dispose();
                            // Releases the row's lock after each status, even when the download or
                            // import throws.
                            ZendazoDataCheck.LockFree(data_dr, dic_Lock);
                        }
                    }
                    if (he_bool)
                        trueNumber++;
                }
                catch (Exception e)
                {

                    // The exception is only logged. The finally block still sleeps and updates the
                    // window, and the loop keeps going.
                    DortaRo.Common.Log.WriteLogs("", "", "错误", runmsg_start + "\r\n:" + e.ToString() + "\r\nSource:" + e.Source + "\r\nTargetSite:" + e.TargetSite + "\r\nData:" + e.Data + "" + "", Application.StartupPath + "\\rundebug.log",false);

                }
                finally
                {
                    if (he_bool)
                    {
                        if (!IsVM)
                        {
                            // The interval is in minutes; 同步间隔 15 gives 15*1000*60 = 900000 ms.
                            Thread.Sleep(intervalTime_mi * 1000 * 60);
                        }
                        if (b)
                        {
                            // After a successful pass the row switches to incremental mode and its
                            // start/end dates are advanced by the interval.
                            ZendazoDataCheck.UpdateRowSource(data_dr, "增量", "同步方式");
                            ZendazoDataCheck.UpdateStartEndDate(data_dr, intervalTime_mi);
                        }
                        else if (!b)
                        {
                            // After a failed pass only 结束时间 moves to now; 同步方式 stays as it was.
                            ZendazoDataCheck.UpdateRowSource(data_dr, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "结束时间");
                        }
                    }

                }
                if (!he_bool)
                {
                    // Every time field is now. ExcuteRunMsg carries the authentication error,
                    // which stays null when the stop came from the plugin's key error.
                    RunMsg runmsg = new RunMsg() { Dr = data_dr, EndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ExcuteEndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ExcuteStartTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), StartTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), RunModel = data_dr["同步方式"].ToString() != "增量" ? "普通" : data_dr["同步方式"].ToString(), runbatch = DortaRo.Common.Md5.getGUID(), Success = "失败", ExcuteMsg = "授权码填写错误,停止同步执行!", ExcuteRunMsg = excute_msg, fileNameList = null };
                    // excute_msg is reused here as the out message of the insert, and that message
                    // is what the next log line prints.
                    db.InsertTradeRunMsg(connection, runmsg, opType, out excute_msg, null);
                    Log.WriteLogs("", "", "", string.Format("授权错误!停止执行{0}{1} 主账号:{2} 平台类型:{3} 店铺编码:{4}", excute_msg,opType,userId,appType,shopId), string.Format("{0}\\{1}.log", Application.StartupPath, opType),false);
                    threadList.Dispose(arr, data_dr, opType);
                    return;
                }

                // The stop check runs only after a complete pass, including its sleep.
                if (RunList.stopRun(dic_exit, data_dr, opType))
                {
                    threadList.Dispose(arr, data_dr, opType);
                    Log.WriteLogs("", "", "", runmsg_start + string.Format("{0:yyyy-MM-dd HH:mm:ss}:{1}停止执行!", DateTime.Now, opType), string.Format("{0}\\{1}.log", Application.StartupPath, opType),false);
                    break;
                }
                // Under IsVM the loop runs a single pass with no sleep.
                if (IsVM)
                {
                    break;
                }

            }


        }


        /// <summary>
        /// 把DataRow转化为新的DataRow
        /// </summary>
        /// <param name="tableRow">原来的DataRow</param>
        /// <returns></returns>
        public DataRow DataCopy(DataRow tableRow)
        {
            DataTable dtt_new = new DataTable();
            // The new table is replaced at once by the source row's own table.
            dtt_new = tableRow.Table;

            // Clone copies columns and constraints but no rows, so the new row has the same
            // schema.
            DataTable dtb_var = dtt_new.Clone();//拷贝类结构
            DataRow dr_var = dtb_var.NewRow();
            try
            {
                for (int i = 0; i < dtt_new.Columns.Count; i++)
                {
                    string tableColums = dtt_new.Columns[i].ColumnName;
                    string tableValue = tableRow[dtt_new.Columns[i].ColumnName].ToString();
                    // Empty 开始页码 or 结束页码 becomes "0". Other non-string columns keep their typed
                    // value, and string columns get the ToString text.
                    if ((tableColums == "开始页码" || tableColums == "结束页码") && tableValue == "")
                        tableValue = "0";
                    else if (dtt_new.Columns[i].DataType != typeof(string))
                    {
                        dr_var[tableColums] = tableRow[tableColums];
                        continue;
                    }
                    dr_var[tableColums] = tableValue;
                }
                // The row is added to the cloned table, so the caller gets a row that belongs to a
                // table but is detached from the source.
                dtb_var.Rows.Add(dr_var);
                return dr_var;
            }
            catch (Exception e)
            {
                // On any failure the error is logged to 新数据行_err.log and null is returned.
                Common.Log.WriteLogs("DataCopy", "DataCopy", "DataCopy", string.Format("{0:yyyy-MM-dd HH:mm:ss}:{1}", DateTime.Now, e.Message), string.Format("{0}\\{1}.log", Application.StartupPath, "新数据行_err"),false);
                dr_var = null;
                return null;
            }
        }
    }




}
