/*
 * Runs a repeating order-download loop for one shop row. Each pass takes the sync window from the
 * row and may authenticate against the target object. It cuts the window into time slices, asks
 * the target by reflection for page ranges per order status, then downloads, imports and records
 * each range. A slice in which no page of the pass has failed moves the stored increment time
 * forward. After the pass the row's window either moves forward (success) or only has its end
 * refreshed (failure), and the thread sleeps the configured interval. The loop ends when right is
 * cleared, when the row's account or shop stops matching the values captured at entry, on a
 * RunList.stopRun request, or after one pass when IsVM is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using DortaRo.Common;
using DortaRo.Common.Helper;
using DortaRo.ZENDAZOEncryption;
using DortaRo.Interface;

namespace DortaRo.OPClass
{
    /// <summary>
    /// Adds the IOPTrade download loop to OPIncrement; its only own state is the source row in dr,
    /// and three private helpers write the extra run records for the service list and discount
    /// details.
    /// </summary>
    public class OPIncrementTrade : OPIncrement, IOPTrade
    {
        private DataRow dr;

        /// <summary>
        /// Execute reads this row at its start through DataCopy, so it must be assigned before
        /// Execute is called; it carries the account, keys, platform, sync mode, window and paging
        /// columns.
        /// </summary>
        public DataRow Dr
        {
            get { return dr; }
            set { dr = value; }
        }

        /// <summary>
        /// Blocks the calling thread until a stop condition is met. var and obj supply GetPageSplit
        /// by reflection, men1 is the download method invoked on obj, and dr_New hands the working
        /// row back. is_Guard switches to 240 rows per page, one authentication code per pass, no
        /// per-page Lock_IsLock, and a window refresh through UpdateTradeStartEndDate in place of
        /// the success/failure update.
        /// </summary>
        public void Execute(string connection, Type var, out DataRow dr_New, object obj, System.Reflection.MethodInfo men1, string opType, Dictionary<string, string> dic_exit, threadList arr, bool is_Guard, Dictionary<string, bool> dic_Lock, Dictionary<string, ThreadRun> dic_thread, string exprie = "360", string webUrl = null)
        {
            // dr_New is assigned before anything can throw, so the out parameter is set even when
            // the outer catch is reached.
            dr_New = null;
            // sid and pid live outside the try so that both outer catch blocks can put them in
            // their log lines.
            string sid = "";
            string pid = "";
            try
            {
                DataTable dt = new DataTable();
                dr_New = dt.NewRow();
                // From here on, every read and write goes to the row DataCopy returns, and the
                // caller receives that same row through dr_New.
                dr_New = this.DataCopy(dr);
                string shopid = dr_New["店铺编号"].ToString();
                string parentId = dr_New["主帐号"].ToString();
                string filtername = dr_New["操作帐号"].ToString();
                string platformType = dr_New["平台类型"].ToString();
                string key1 = dr_New["key1"].ToString();
                string key2 = dr_New["key2"].ToString();
                string key3 = dr_New["key3"].ToString();
                string key4 = dr_New["key4"].ToString();
                string setMethod = dr_New["同步方式"].ToString();
                string syncIntervalTime = dr_New["同步间隔"].ToString();
                string ordertype = dr_New["单据状态"].ToString();
                string isOrderType = dr_New["状态必传"].ToString();
                string startDate = dr_New["开始时间"].ToString();
                string ordertimedelay = dr_New["订单延时时间"].ToString();
                string endDate = dr_New["结束时间"].ToString();
                string pagesize = dr_New["分页条数"].ToString();
                // These captured identities are compared with the row before each pass and again
                // after each page download; a mismatch is handled as shop mixing and stops the
                // loop.
                sid = shopid; pid = parentId;

                int ordertimemindelay = 0;
                // TryParse leaves 0 when the value is missing or not numeric; the number goes to
                // getIncrementTime together with each pass's start time.
                int.TryParse(ordertimedelay, out ordertimemindelay);


                // Common prefix for the log lines below, built once from the row as it stood at
                // entry.
                string logmemo = string.Format("主账号{0},平台类型{1},操作类型{2},店铺编号{3},", dr_New["主帐号"], dr_New["平台类型"], opType, dr_New["店铺编号"]);
                string[] ordermemo = { "订单备注", "买家留言" };
                int synctimes = 10;
                // A failed parse here keeps the default of 10 minutes.
                if (!int.TryParse(syncIntervalTime, out synctimes))
                    synctimes = 10;
                // right starts true and is cleared by a failed authentication, page split or
                // download; nothing sets it back, so once it is false the loop ends after the
                // current pass.
                bool right = true;
                int layer = 0;

                ImportData data = new ImportData();
                string dr_Type = ordertype;
                // successRunTrade and pageFailed are reset at the start of each pass; shopMixed is
                // only set by the mismatch check after a download and ends the loop.
                bool successRunTrade = false;
                bool pageFailed = false;
                bool shopMixed = false;
                while (true)
                {
                    // Each pass recomputes its window. The start is 增量开始时间 when that column exists
                    // and is not empty, otherwise 开始时间. endDate keeps 结束时间 as it stood before the
                    // slices below overwrite it, and the finally block uses that value.
                    startDate = dr_New["开始时间"].ToString();
                    if (dr_New.Table.Columns.Contains("增量开始时间") && !string.IsNullOrEmpty(dr_New["增量开始时间"].ToString()))
                    {
                        startDate = dr_New["增量开始时间"].ToString();
                    }
                    endDate = dr_New["结束时间"].ToString();
                    //记录第待执行提示
                    ThreadRun threadRun = new ThreadRun();
                    threadRun.ThreadType = opType;
                    threadRun.ThreadName = opType + parentId + shopid;
                    threadRun.ThreadRunTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    threadRun.ThreadExprieTime = exprie;
                    ThreadStateLook.writeState(dic_thread, threadRun);

                    // With 状态必传 = "1" or a mode other than 增量, the configured status list is used.
                    // Otherwise dr_Type becomes empty, and Split then yields a single empty
                    // status, so each slice is fetched once with an empty status. Without the
                    // column, dr_Type keeps its earlier value.
                    if (dr_New.Table.Columns.Contains("状态必传"))
                    {
                        if (new List<string>() { "1" }.Contains(isOrderType) || dr_New["同步方式"].ToString() != "增量")
                        {
                            dr_Type = ordertype;
                        }
                        else
                        {
                            dr_Type = "";
                        }
                    }

                    // A comma list such as "A,B" gives two statuses, and every slice runs a full
                    // page-split and download cycle for each; the entries are trimmed when passed
                    // on.
                    string[] ordertypes = dr_Type.Split(',');
                    List<string> ordertypeList = new List<string>();
                    foreach (string s in ordertypes)
                    {
                        ordertypeList.Add(s);
                    }
                    // Guard mode asks for 240 rows per page; otherwise 10.
                    int per_page_size = 10;
                    if (is_Guard) per_page_size = 240;

                    RunMsg rm = new RunMsg();
                    string filename = null;
                    string runmsg = null;
                    try
                    {
                        // Shop-mixing guard: the threads registered under both the captured and
                        // the current identity are disposed, an email with both sets of keys is
                        // inserted, and the while loop is left; the finally block of this pass
                        // still runs first.
                        if (pid != dr_New["主帐号"].ToString() || sid != dr_New["店铺编号"].ToString())
                        {
                            string msg = "", key;
                            key = string.Format("dr(主帐号:{0},操作帐号:{1},店铺编号:{2},key1:{3},key2:{4},key3:{5},key4:{6}),变量(主帐号:{7},操作帐号:{8},店铺编号:{9},key1:{10}:key2:{11},key3:{12},key4:{13})",
                           dr_New["主帐号"].ToString(),
                           dr_New["操作帐号"].ToString(),
                           dr_New["店铺编号"].ToString(),
                           dr_New["key1"].ToString(),
                           dr_New["key2"].ToString(),
                           dr_New["key3"].ToString(),
                           dr_New["key4"].ToString(),
                           pid, filtername, sid, key1, key2, key3, key4);
                            try
                            {
                                // A failure while disposing is only logged, so the email and the
                                // log record still follow.
                                threadList.Dispose(arr, pid, sid, opType);
                                threadList.Dispose(arr, dr_New["主帐号"].ToString(), dr_New["店铺编号"].ToString(), opType);
                            }
                            catch (Exception e)
                            {
                                Log.WriteLogs("", "", "OPTrade.Execute", "订单串店释放线程异常:" + e.StackTrace + ";" + e.Message + ";" + key, Application.StartupPath + "\\串店释放_异常", false);
                            }
                            Utils.InsertEmail(connection, pid, sid, key, out msg, webUrl);
                            Log.WriteLogs("", "", "OPTrade.Execute", "订单串店:两个店铺线程关闭，已经停止" + key, Application.StartupPath + "\\串店记录", false);
                            break;
                        }
                        successRunTrade = false;
                        pageFailed = false;
                        // One GUID per pass goes to Authenticate; in guard mode the same code is
                        // reused as the batch code for every page of the pass.
                        string authenticateCode = Md5.getGUID();
                        // Authentication only happens when obj implements IAuthentication, and a
                        // null result counts as success.
                        if (obj is IAuthentication)
                        {
                            IAuthentication ia = obj as IAuthentication;
                            AuthenticationResult ar = ia.Authenticate(dr_New, "订单下载", authenticateCode);
                            if (ar != null && !ar.IsSuccess)
                            {
                                right = false;
                                runmsg = ar.ErrorMessage;
                            }
                        }
                        if (right)
                        {
                            // An unparsable start or end time makes Convert.ToDateTime throw into
                            // the pass-level catch, which leaves right true, so the next pass
                            // retries after the sleep.
                            startDate = getIncrementTime(startDate, ordertimemindelay);
                            DateTime dt_startDate = Convert.ToDateTime(startDate);
                            DateTime time11 = DateTime.Now;
                            string tempDate = "22:30"; string tempDate2 = "6:00";
                            // DateTime.Parse of a time alone yields today at that time, so the
                            // check is true after 22:30 or before 06:00 of the current day; for
                            // example 23:10 and 05:59 match, 12:00 does not.
                            DateTime dateTime = DateTime.Parse(tempDate);
                            DateTime dateTime2 = DateTime.Parse(tempDate2);
                            if (time11 > dateTime || time11 < dateTime2)
                            {
                                // At night, in 普通 or empty mode, a start inside the last 24 hours
                                // is replaced by the row's 开始时间 as read directly. Once a slice has
                                // been processed, setMethod holds 增量, so this only applies before
                                // the first slice of this Execute call.
                                if (string.IsNullOrEmpty(setMethod) || setMethod == "普通")
                                {
                                    DateTime dt_startDate2 = Convert.ToDateTime(dr_New["开始时间"]);
                                    if (DateTime.Now.AddHours(-24) < dt_startDate)
                                    {
                                        dt_startDate = dt_startDate2;
                                    }
                                }
                            }
                            DateTime dt_endDate = Convert.ToDateTime(endDate);
                            List<IncrementDateTime> splitTimes = null;
                            // For 唯品会JITX the slice length in days comes from 分页条数 and is capped
                            // at 29; other platforms use the default split.
                            if (platformType == "唯品会JITX")
                            {
                                int days = 29;
                                int.TryParse(pagesize, out days);
                                if (days > 29)
                                {
                                    days = 29;
                                }
                                splitTimes = splitDateTime(dt_startDate, dt_endDate, days); //唯品会JIT平台最多29天
                            }
                            else
                            {
                                splitTimes = splitDateTime(dt_startDate, dt_endDate);
                            }
                            // Each slice is processed in order, and its end time is what
                            // UpdateIncrementTime stores once the slice finishes.
                            foreach (IncrementDateTime date in splitTimes)
                            {
                                string sPartEndDate = date.StartTime;
                                string ePartEndDate = date.EndTime;
                                for (int iType = 0; iType < ordertypeList.Count; iType++)
                                {
                                    // The row is switched to 增量 mode and narrowed to the slice
                                    // bounds, so GetPageSplit and the download both see only this
                                    // slice; dicPageCount starts empty for each status.
                                    Dictionary<int, int> dicPageCount = new Dictionary<int, int>();
                                    dr_New["同步方式"] = "增量";
                                    setMethod = dr_New["同步方式"].ToString();
                                    dr_New["开始时间"] = sPartEndDate;
                                    dr_New["结束时间"] = ePartEndDate;
                                    int pagecount = 2;
                                    try
                                    {
                                        dr_New.Table.TableName = "Table_AX";
                                        // MethodInfo.Invoke writes by-ref arguments back into this
                                        // array, which is why runmsg and pagecount are read back
                                        // from args[1] and args[3] after the call.
                                        object[] args = { dr_New, runmsg, ordertypeList[iType].ToString().Trim(), pagecount, per_page_size };
                                        try
                                        {
                                            System.Reflection.MethodInfo GetPageSplit = var.GetMethod("GetPageSplit");
                                            dicPageCount = (Dictionary<int, int>)GetPageSplit.Invoke(obj, args);
                                        }
                                        catch (Exception e)
                                        {
                                            Log.WriteLogs("", "", "GetPageSplit", logmemo + e + e.Source + e.TargetSite + e.Data, Application.StartupPath + "\\rundebug_分页异常.log", false);
                                            runmsg = "获取分页订单异常,停止同步执行!";
                                            right = false;
                                            // This break leaves the status loop, and the cleared
                                            // right then ends the slice loop and the pass.
                                            break;
                                        }
                                        int.TryParse(args[3].ToString(), out pagecount);
                                        // A non-empty message written back by GetPageSplit counts
                                        // as failure, even though the call itself returned.
                                        if (args[1] != null && args[1].ToString() != string.Empty)
                                        {
                                            string runMsg = args[1].ToString();
                                            Log.WriteLogs("", "", "", string.Format("增量获取分页订单异常:{0} 主账号:{1} 平台类型:{2} 店铺编码:{3}", runMsg, pid, platformType, sid), string.Format("{0}\\Log\\增量同步订单异常", Application.StartupPath), false);
                                            runmsg = runMsg + "!获取分页订单异常,停止同步执行!";
                                            right = false;
                                            break;
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        // Errors thrown outside the reflective call are only
                                        // logged, and processing goes on with whatever
                                        // dicPageCount holds.
                                        Log.WriteLogs("", "", "GetPageSplit", logmemo + e + e.Source + e.TargetSite + e.Data, Application.StartupPath + "\\rundebug.log", false);
                                    }
                                    // When no ranges come back, pages 1 to 1 are downloaded once.
                                    if (dicPageCount.Count == 0)
                                        dicPageCount.Add(1, 1);
                                    //循环进行增量调试
                                    bool isContinue = true;
                                    // Each entry is a start page and an end page; for example
                                    // {1:5, 6:10} gives two downloads, and the range reaches the
                                    // download method through the row's 开始页码 and 结束页码 columns.
                                    foreach (KeyValuePair<int, int> kp in dicPageCount)
                                    {
                                        DataSet ds = new DataSet();
                                        try
                                        {
                                            ZendazoDataCheck.UpdateRowSource(dr_New, kp.Key.ToString(), "开始页码");
                                            ZendazoDataCheck.UpdateRowSource(dr_New, kp.Value.ToString(), "结束页码");

                                            // Outside guard mode each page range gets its own
                                            // GUID, used both as the import code and as the run
                                            // batch of its records.
                                            if (!is_Guard) authenticateCode = Md5.getGUID();

                                            Trade_Result tr = new Trade_Result();
                                            dr_New.Table.TableName = "Table_AX";
                                            object[] args = { dr_New, tr, authenticateCode, ordertypeList[iType].Trim(), is_Guard };

                                            string excuteStartTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");
                                            // The download returns the DataSet, and the
                                            // Trade_Result it fills is read back from args[1] the
                                            // same way as for GetPageSplit.
                                            ds = (DataSet)men1.Invoke(obj, args);
                                            tr = (Trade_Result)args[1];
                                            filename = tr.filepath_base;
                                            // A download error ends the page loop; the finally
                                            // block still disposes ds and frees the lock.
                                            if (!string.IsNullOrEmpty(tr.errmsg))
                                            {
                                                string runmsg1 = tr.errmsg;
                                                Log.WriteLogs("", "", "", string.Format("增量获取订单异常:{0} 主账号:{1} 平台类型:{2} 店铺编码:{3}", runmsg1, pid, platformType, sid), string.Format("{0}\\Log\\增量同步订单异常", Application.StartupPath), false);
                                                runmsg = "同步订单异常,停止同步执行!";
                                                right = false;
                                                break;
                                            }
                                            // The stop flag lets this page finish its import and
                                            // records, then skips the remaining pages of the
                                            // current status only.
                                            if (!string.IsNullOrEmpty(tr.IsStopRds) && tr.IsStopRds.Equals("停止同步订单"))
                                            {
                                                isContinue = false;
                                            }

                                            //给job端赋值
                                            string st1 = sPartEndDate;
                                            // setMethod was set to 增量 when this status loop began,
                                            // so runmodel is 增量 here.
                                            string runmodel = setMethod != "增量" ? "普通" : setMethod;
                                            if (string.IsNullOrEmpty(setMethod))
                                                setMethod = "普通";
                                            string ed1 = ePartEndDate;
                                            // Per-page lock outside guard mode; the matching
                                            // LockFree sits in this page's finally block.
                                            if (!is_Guard)
                                                ZendazoDataCheck.Lock_IsLock(dr_New, dic_Lock);

                                            // The DataSet passes through getEncryptionTrade only
                                            // when the row has 是否加密 = "1".
                                            if (dr_New.Table.Columns.Contains("是否加密"))
                                            {
                                                string isencryption = dr_New["是否加密"].ToString();
                                                if (isencryption == "1")
                                                {
                                                    data.getEncryptionTrade(ds);
                                                }
                                            }
                                            // Second shop-mixing check, after the download. It
                                            // sets shopMixed, and the breaks that follow carry the
                                            // exit through the status, slice and while loops, with
                                            // the pass's finally block, including the sleep when
                                            // right is true, running on the way out.
                                            if (pid != dr_New["主帐号"].ToString() || sid != dr_New["店铺编号"].ToString())
                                            {
                                                string emailMsg = "", shopKey;
                                                shopKey = string.Format("dr(主帐号:{0},操作帐号:{1},店铺编号:{2},key1:{3},key2:{4},key3:{5},key4:{6}),变量(主帐号:{7},操作帐号:{8},店铺编号:{9},key1:{10}:key2:{11},key3:{12},key4:{13})",
                                               dr_New["主帐号"].ToString(),
                                               dr_New["操作帐号"].ToString(),
                                               dr_New["店铺编号"].ToString(),
                                               dr_New["key1"].ToString(),
                                               dr_New["key2"].ToString(),
                                               dr_New["key3"].ToString(),
                                               dr_New["key4"].ToString(),
                                               pid, filtername, sid, key1, key2, key3, key4);
                                                try
                                                {
                                                    threadList.Dispose(arr, pid, sid, opType);
                                                    threadList.Dispose(arr, dr_New["主帐号"].ToString(), dr_New["店铺编号"].ToString(), opType);
                                                }
                                                catch (Exception e)
                                                {
                                                    Log.WriteLogs("", "", "OPTrade.Execute", "订单串店释放线程异常:" + e.StackTrace + ";" + e.Message + ";" + shopKey, Application.StartupPath + "\\串店释放_异常", false);
                                                }
                                                Utils.InsertEmail(connection, pid, sid, shopKey, out emailMsg, webUrl);
                                                Log.WriteLogs("", "", "OPTrade.Execute", "订单串店:两个店铺线程关闭，已经停止" + shopKey, Application.StartupPath + "\\串店记录", false);
                                                shopMixed = true;
                                                break;
                                            }
                                            try
                                            {
                                                // The service-list record is written only for
                                                // Version "2", platform 天猫 and a DataSet with at
                                                // least three tables. Its errors are swallowed so
                                                // the order import still runs. It comes before rm is
                                                // filled below because the helper puts its own
                                                // values into rm.
                                                if (SysInfo.Version == "2" && platformType.Trim() == "天猫" && ds != null && ds.Tables.Count > 2 && ds.Tables[2] != null)
                                                {
                                                    insertOrderService(connection, ds, dr_New, tr, rm, data, st1, excuteStartTime, authenticateCode, webUrl);
                                                }
                                            }
                                            catch (Exception)
                                            {
                                            }
                                            ZendazoEncryptionUtils.ZENDAZOEncryption(ds);
                                            // ImportTradeData returns a result text and hands back
                                            // the error text and table names as out values; guard
                                            // mode is passed as "1" or "0".
                                            string importtextresult = data.ImportTradeData(connection, ds, ordermemo, tr.filepath, platformType, shopid, parentId, filtername, authenticateCode, opType, is_Guard ? "1" : "0", out tr.errmsg, out string[] strTableNameList, webUrl);
                                            string excuteEndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");

                                            // rm is filled only now, so the order record carries
                                            // this page's window, times and batch code rather than
                                            // the values left by the service-list record.
                                            rm.Dr = dr_New;
                                            rm.EndTime = ed1;
                                            rm.ExcuteEndTime = excuteEndTime;
                                            rm.StartTime = st1;
                                            rm.ExcuteStartTime = excuteStartTime;
                                            rm.fileNameList = strTableNameList;
                                            rm.ExcuteRunMsg = right ? tr.runmsg : "授权码填写错误,停止同步执行!";
                                            rm.runbatch = authenticateCode;
                                            rm.RunModel = runmodel;
                                            string break_msg = null;
                                            int runTradeOKCount = 0;
                                            // && binds tighter than ||, so this reads as (no error
                                            // and the result contains 成功) or (no error and it
                                            // contains 下载0).
                                            if (string.IsNullOrEmpty(tr.errmsg) && importtextresult.ToString().Contains("成功") || string.IsNullOrEmpty(tr.errmsg) && importtextresult.ToString().Contains("下载0"))
                                            {
                                                runTradeOKCount = 1;
                                            }
                                            // A success is overridden when the fetch message
                                            // reports an order count other than 共0条订单 while the
                                            // import result is exactly 下载0,导入0,更新0!, that is,
                                            // orders were reported but nothing was imported.
                                            if (!string.IsNullOrEmpty(rm.ExcuteRunMsg) && rm.ExcuteRunMsg.Contains("条订单") && !rm.ExcuteRunMsg.Contains("共0条订单") && importtextresult.ToString().Contains("下载0,导入0,更新0!"))
                                            {
                                                runTradeOKCount = 0;
                                            }

                                            if (runTradeOKCount == 1)
                                            {
                                                rm.ExcuteMsg = importtextresult;
                                                rm.Success = "成功";
                                                data.InsertTradeRunMsg(connection, rm, opType, out break_msg, webUrl);
                                                // successRunTrade = !pageFailed keeps a pass
                                                // unsuccessful once any page has failed; pages ok,
                                                // failed, ok leave it false.
                                                successRunTrade = !pageFailed;
                                            }
                                            else
                                            {
                                                // A failed page also blocks UpdateIncrementTime for
                                                // this slice and every later slice of the pass,
                                                // because pageFailed is only reset when the next
                                                // pass starts.
                                                successRunTrade = false;
                                                pageFailed = true;
                                                rm.ExcuteMsg = importtextresult + tr.errmsg;
                                                rm.Success = "失败";
                                                data.InsertTradeRunMsg(connection, rm, opType, out break_msg, webUrl);
                                            }
                                            // break_msg from the insert is only logged and does
                                            // not change the flow.
                                            if (!string.IsNullOrEmpty(break_msg))
                                            {
                                                Log.WriteLogs("", "", "", logmemo + string.Format("增量同步订单{0}{1}", tr.errmsg, break_msg), Application.StartupPath + "\\runinsertdebug.log", false);
                                            }

                                            try//增加订单优惠明细和服务商列表的数据
                                            {
                                                bool isRight = true;
                                                bool isDiscount = true;
                                                // Discount and logistics data are only handled for
                                                // Version "2"; failures here are logged and do not
                                                // affect the order result.
                                                if (SysInfo.Version == "2")
                                                {
                                                    if (platformType.Trim() == "淘宝" || platformType.Trim() == "天猫")
                                                    {
                                                        // Taobao and Tmall carry discounts in table 3, 京东2
                                                        // in table 2; when the table is missing a failure
                                                        // record is written in its place.
                                                        if (ds != null && ds.Tables.Count > 3 && ds.Tables[3] != null)
                                                        {
                                                            insertPreferential(connection, webUrl, data, ds, ds.Tables[3], dr_New, ref isDiscount, rm, st1, excuteStartTime, authenticateCode, runmodel);
                                                        }
                                                        else
                                                        {
                                                            promptInsertPreferentialFail(connection, webUrl, rm, dr_New, ed1, excuteEndTime, st1, excuteStartTime, authenticateCode, runmodel, data);
                                                        }
                                                    }
                                                    else if (platformType.Trim() == "京东2")
                                                    {
                                                        if (ds != null && ds.Tables.Count > 2 && ds.Tables[2] != null)
                                                        {
                                                            insertPreferential(connection, webUrl, data, ds, ds.Tables[2], dr_New, ref isDiscount, rm, st1, excuteStartTime, authenticateCode, runmodel);
                                                        }
                                                        else
                                                        {
                                                            promptInsertPreferentialFail(connection, webUrl, rm, dr_New, ed1, excuteEndTime, st1, excuteStartTime, authenticateCode, runmodel, data);
                                                        }
                                                    }

                                                    // Logistics rows in table 4 are written only when
                                                    // there are any; an empty table writes nothing, and
                                                    // a missing one writes a failure record.
                                                    if (platformType.Trim() == "淘宝" || platformType.Trim() == "天猫")
                                                    {
                                                        if (ds != null && ds.Tables.Count > 4 && ds.Tables[4] != null)
                                                        {
                                                            if (ds.Tables[4].Rows.Count > 0)
                                                            {
                                                                InsertLogisticsOrdersData.SetLogisticsOrdersWrite(connection, ds.Tables[4], rm, dr_New, st1, excuteStartTime, authenticateCode, runmodel);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            InsertLogisticsOrdersData.SetLogisticsOrdersFail(connection, rm, dr_New, endDate,excuteEndTime, st1, excuteStartTime, authenticateCode, runmodel);
                                                        }
                                                    }

                                                  
                                                }
                                            }
                                            catch (Exception e)
                                            {
                                                Log.WriteLogs("", "", "错误", "同步订单服务商列表或者同步订单优惠明细表异常:" + e.ToString(), Application.StartupPath + "\\rundebug.log", false);
                                            }
                                        }
                                        finally
                                        {
                                            // Runs on every exit from a page, including the breaks
                                            // above, so the DataSet is disposed and the lock taken
                                            // by Lock_IsLock is released.
                                            if (ds != null)
                                                ds.Dispose();
                                            ZendazoDataCheck.LockFree(dr_New, dic_Lock);
                                        }

                                        if (!isContinue)
                                        {
                                            break;
                                        }
                                    }
                                    // Passes the break outward from the status loop; the check
                                    // after it does the same for the slice loop.
                                    if (!right || shopMixed)
                                    {
                                        break;
                                    }
                                }
                                if (!right || shopMixed)
                                {
                                    break;
                                }
                                string msg;
                                // The stored increment time moves forward only after every status
                                // and page in the slice has finished without !right and no page of
                                // the pass failed. A failed slice stays where it was so it is
                                // fetched again next time.
                                if (!pageFailed)
                                    ExcuteSql.UpdateIncrementTime(connection, dr_New["主帐号"] + ".", dr_New["店铺编号"].ToString(), ePartEndDate, opType, out msg);
                            }
                            layer++;
                            // Leaves the while loop directly after a shop mix; the finally block
                            // below runs before the exit.
                            if (shopMixed) break;
                        }
                    }
                    catch (Exception e)
                    {
                        string text;
                        // Any exception inside a pass is logged and swallowed; right keeps its
                        // value, so the finally block and, when right is true, the next pass still
                        // run.
                        text = logmemo + "\r\n:" + e.ToString() + "\r\nSource:" + e.Source + "\r\nTargetSite:" + e.TargetSite + "\r\nData:" + e.Data;
                        Log.WriteLogs("", "", "错误", text, Application.StartupPath + "\\rundebug.log", false);
                    }
                    finally
                    {
                        try
                        {
                            // Guard mode always refreshes the row's window through
                            // UpdateTradeStartEndDate with the sync interval, whatever the pass
                            // result.
                            if (is_Guard)
                            {
                                ZendazoDataCheck.UpdateRowSource(dr_New, "增量", "同步方式");
                                ZendazoDataCheck.UpdateTradeStartEndDate(dr_New, synctimes);
                            }
                        }
                        catch (Exception e)
                        {
                            Log.WriteLogs("", "", "UpdateStartEndDate", logmemo + e.ToString() + e.Source + e.TargetSite, Application.StartupPath + "\\rundebug.log", false);
                        }
                        finally
                        {
                            // The lock is released again at the end of the pass, whichever way the
                            // pass ended.
                            ZendazoDataCheck.LockFree(dr_New, dic_Lock);
                        }
                        // Sleep and window update only happen while right holds; otherwise the row
                        // keeps the slice bounds and control goes straight to the stop handling.
                        if (right)
                        {
                            if (!IsVM)
                            {
                                Log.WriteLogs("", "", "", string.Format("休眠:{0}{1} 账号:{2} 店铺:{3} 平台:{4};休眠时间{5} ", runmsg, opType, pid, shopid, platformType, synctimes + "分钟"), string.Format("{0}\\{1}.log", Application.StartupPath, "线程休眠_同步订单"), false);
                                // The interval is in minutes; 10 sleeps 600,000 ms.
                                Thread.Sleep(synctimes * 1000 * 60);
                            }
                            // On success the next pass starts where this window ended and ends at
                            // the current time. Example: a window of 08:00 to 08:10 that succeeds,
                            // followed by a 10-minute sleep, gives 增量开始时间 08:10 and 结束时间 about
                            // 08:20.
                            if (successRunTrade && !is_Guard)
                            {
                                ZendazoDataCheck.UpdateRowSource(dr_New, "增量", "同步方式");
                                string nowDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                ZendazoDataCheck.UpdateRowSource(dr_New, endDate, "增量开始时间");
                                ZendazoDataCheck.UpdateRowSource(dr_New, nowDate, "结束时间");
                                Log.WriteLogs("", "", "", string.Format(":{0}{1} 账号:{2} 平台:{3} 店铺:{4};现在增量开始时间{5};现在结束时间{6};原来增量开始时间：{7};原来结束时间：{8}", runmsg, opType, pid, platformType, shopid, endDate, nowDate, startDate, endDate), string.Format("{0}\\{1}.log", Application.StartupPath, "线程修改增量间隔时间_增量获取订单"), false);
                            }
                            else if(!successRunTrade && !is_Guard)
                            {
                                // On failure only the end moves to now and 增量开始时间 stays, so the
                                // next pass fetches again from the same start. If that column is
                                // absent or empty, the next pass starts from 开始时间, which now holds
                                // the last slice's start.
                                ZendazoDataCheck.UpdateRowSource(dr_New, "" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "结束时间");//还原结束时间为下载时间
                            }
                                
                        }
                    }
                    if (!right)
                    {
                        try
                        {
                            // Pulls out the text between the $@$ and @$@ markers; for
                            // "x$@$timeout@$@y" start is 1 and end is 11, giving Substring(4, 7) =
                            // "timeout". With the page-error phrase but no markers, Substring
                            // throws, the catch logs it, and runmsg keeps its full text.
                            if (runmsg.Contains("$@$") && runmsg.Contains("@$@") || runmsg.Contains("订单页码计算错误"))
                            {
                                if (runmsg.Contains("订单页码计算错误") || runmsg.Contains("$@$"))
                                {
                                    int start = runmsg.IndexOf("$@$");
                                    int end = runmsg.IndexOf("@$@");
                                    runmsg = runmsg.Substring(start + 3, end - start - 3);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            Log.WriteLogs("", "", "HttpTimeOutInsertEmail", string.Format("停止执行{0}{1} 主账号:{2} 平台类型:{3} 店铺编码:{4} 异常信息：{5}", runmsg, opType, pid, platformType, shopid, e.ToString()), string.Format("{0}\\{1}.log_err", Application.StartupPath, opType), false);
                        }
                        // StringHelper.SubStringByByteLength limits the message to 500 before it
                        // is stored.
                        runmsg = StringHelper.SubStringByByteLength(runmsg, 500);
                        // The stop record stamps all four times with the current time and gets its
                        // own GUID, separate from any batch code of the pass.
                        rm = new RunMsg { Dr = dr_New, EndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ExcuteEndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ExcuteStartTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), StartTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), RunModel = dr_New["同步方式"].ToString() != "增量" ? "普通" : dr_New["同步方式"].ToString(), runbatch = Md5.getGUID(), Success = "失败", ExcuteMsg = runmsg, ExcuteRunMsg = runmsg, fileNameList = null };
                        Log.WriteLogs("", "", "", string.Format("停止执行{0}{1} 主账号:{2} 平台类型:{3} 店铺编码:{4}", runmsg, opType, pid, platformType, shopid), string.Format("{0}\\{1}.log", Application.StartupPath, opType), false);
                        // runmsg is reused to receive the insert's out message and is then
                        // cleared.
                        data.InsertTradeRunMsg(connection, rm, opType, out runmsg, webUrl);
                        threadList.Dispose(arr, dr_New, opType);
                        runmsg = "";
                        break;
                    }
                    // A stop request in dic_exit for this row and opType releases the thread entry
                    // and ends the loop.
                    if (RunList.stopRun(dic_exit, dr_New, opType))
                    {
                        threadList.Dispose(arr, dr_New, opType);
                        Log.WriteLogs("", "", "", logmemo + string.Format("{0:yyyy-MM-dd HH:mm:ss}:{1}停止执行!", DateTime.Now, opType), string.Format("{0}\\{1}.log", Application.StartupPath, opType), false);
                        break;
                    }
                    // With IsVM set, no sleep happened above and the loop runs exactly one pass.
                    if (IsVM) { break; }
                }

            }
            catch (ThreadAbortException e)//线程异常
            {
                // Logged apart from other errors; on .NET Framework the runtime raises this
                // exception again when the catch block ends, unless the abort is reset.
                Log.WriteLogs("", "", "", "线程终止捕获异常" + string.Format("{0}{1}{2}停止执行!异常信息:{3};{4};Message{5}", pid, sid, opType, e.ExceptionState, e.StackTrace, e.Message), string.Format("{0}\\{1}.log", Application.StartupPath, "线程终止捕获异常"), false);
            }
            catch (Exception e)
            {
                Log.WriteLogs("", "", "", "同步订单异常" + string.Format("{0}{1}{2}停止执行!stack:{3};message:{4};tostring{5}", pid, sid, opType, e.StackTrace, e.Message, e.ToString()), string.Format("{0}\\{1}.log", Application.StartupPath, "同步订单异常"), false);
            }
        }

        /// <summary>
        /// Imports the Tmall service list from the downloaded DataSet and writes one run record for
        /// it under the operation type 同步订单服务商, with RunModel fixed at 普通.
        /// </summary>
        private void insertOrderService(string connection, DataSet ds, DataRow dr_New, Trade_Result tr, RunMsg rm, ImportData importData, string startTime, string excuteStartTime, string runbatch, string webUrl)
        {
            string break_msg = string.Empty;
            bool right = true;
            // The error text comes back in tr.errmsg; any non-empty value marks the record as
            // failed and swaps the run message for a fixed failure text.
            string textresult = importData.ImportServerListWrite(connection, ds, dr_New, "", null, out tr.errmsg, webUrl);
            if (!string.IsNullOrEmpty(tr.errmsg))
            {
                right = false;
            }
            rm.Dr = dr_New;
            // Both end times are stamped with the current time when the record is built, not taken
            // from the slice.
            rm.EndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");
            rm.ExcuteEndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");
            rm.StartTime = startTime;
            rm.ExcuteStartTime = excuteStartTime;
            rm.fileNameList = null;
            rm.ExcuteRunMsg = right ? textresult : "同步订单服务商异常!";
            rm.runbatch = runbatch;
            rm.RunModel = "普通";
            rm.ExcuteMsg = textresult;
            rm.Success = right ? "成功" : "失败";
            importData.InsertTradeRunMsg(connection, rm, "同步订单服务商", out break_msg, webUrl);
        }

        /// <summary>
        /// Writes a fixed failure record under 获取订单优惠明细 when the DataSet lacks the discount table,
        /// using the slice and batch values passed in.
        /// </summary>
        private static void promptInsertPreferentialFail(string connection, string webUrl, RunMsg rm, DataRow dr_New, string EndTime, string ExcuteEndTime, string StartTime, string ExcuteStartTime, string runbatch, string RunModel, ImportData importData)
        {
            rm.Dr = dr_New;
            rm.EndTime = EndTime;
            rm.ExcuteEndTime = ExcuteEndTime;
            rm.StartTime = StartTime;
            rm.ExcuteStartTime = ExcuteStartTime;
            rm.fileNameList = null;
            rm.ExcuteRunMsg = "获取订单优惠明细异常";
            rm.runbatch = runbatch;
            rm.RunModel = RunModel;
            rm.ExcuteMsg = "获取订单优惠明细异常";
            rm.Success = "失败";
            string break_msg;
            importData.InsertTradeRunMsg(connection, rm, "获取订单优惠明细", out break_msg, webUrl);
        }

        /// <summary>
        /// Imports the discount table passed in and writes one run record under 获取订单优惠明细 with the
        /// imported result text.
        /// </summary>
        private static void insertPreferential(string connection, string webUrl, ImportData importData, DataSet ds, DataTable discountDataTable, DataRow dr_New, ref bool right, RunMsg rm, string StartTime, string ExcuteStartTime, string runbatch, string RunModel)
        {
            // A fresh Trade_Result serves only to receive the out error text from
            // GetOrderPreferential.
            Trade_Result tr = new Trade_Result();
            string break_msg;
            string textresult = importData.GetOrderPreferential(connection, ds, discountDataTable, dr_New, "", null, out tr.errmsg, webUrl);
            if (!string.IsNullOrEmpty(tr.errmsg))
            {
                // right is only ever cleared here, so a false passed in by the caller stays false
                // and the record is marked 失败.
                right = false;
            }
            rm.Dr = dr_New;
            rm.EndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");
            rm.ExcuteEndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");
            rm.StartTime = StartTime;
            rm.ExcuteStartTime = ExcuteStartTime;
            rm.fileNameList = null;
            rm.ExcuteRunMsg = textresult;
            rm.runbatch = runbatch;
            rm.RunModel = RunModel;
            rm.ExcuteMsg = textresult;
            rm.Success = right ? "成功" : "失败";
            importData.InsertTradeRunMsg(connection, rm, "获取订单优惠明细", out break_msg, webUrl);
        }
    }
}
