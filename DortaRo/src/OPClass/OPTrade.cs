/*
 * Runs a repeating order download for one shop configuration row and records each outcome. Execute
 * copies the row set through Dr. On every pass it writes a heartbeat, checks authorization, asks
 * the plugin object for page ranges per order status through the reflected GetPageSplit, fetches
 * each range through men1, imports the returned DataSet with ImportData and writes a run message.
 * Between passes it sleeps and moves the row's start and end times; an error path writes a failure
 * record, releases the thread through threadList and ends the loop. The helpers below fill one
 * shared RunMsg in turn, and Read runs a separate timed loop that reads order info for the account
 * and logs each entry.
 */
using DortaRo.Common;
using DortaRo.Common.Helper;
using DortaRo.ZENDAZOEncryption;
using DortaRo.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace DortaRo.OPClass
{
    /// <summary>
    /// The configuration row is kept in dr; Dr must be assigned before Execute runs, since Execute
    /// starts by copying it.
    /// </summary>
    class OPTrade : OpenBaseClass, IOPTrade
    {
        /// <summary>
        /// Execute never writes to this row; all per-pass changes to times, pages and mode go to
        /// the copy returned in dr_New.
        /// </summary>
        private DataRow dr;

        public DataRow Dr
        {
            get { return dr; }
            set { dr = value; }
        }

        /// <summary>
        /// var is the type searched for GetPageSplit and men1 the fetch method, both invoked on
        /// obj. exprie is only passed on as the heartbeat's expiry text, while arr, dic_Lock and
        /// dic_thread are handed to threadList, the lock helpers and ThreadStateLook. The method
        /// returns only when the loop breaks or an exception escapes it.
        /// </summary>
        public void Execute(string connection, Type var, out DataRow dr_New, object obj, MethodInfo men1, string opType, Dictionary<String, string> dic_exit, threadList arr, bool is_Guard, Dictionary<String, bool> dic_Lock, Dictionary<String, ThreadRun> dic_thread, string exprie = "360", string webUrl = null)
        {
            // An out parameter must be assigned on every path, including the catch blocks at the
            // end, so it starts as null.
            dr_New = null;
            // Declared outside the try so the two catch blocks at the end can name the shop in
            // their logs; they stay empty if the copy fails before they are set.
            String allSources = "";
            String allUserId = "";
            try
            {
                DataTable dt = new DataTable();
                dr_New = dt.NewRow();
                // The job works on a private copy of its row, so its writes to time and page
                // fields do not touch the shared table.
                dr_New = DataCopy(this.Dr);
                // If DataCopy returned null, this first index throws; a column missing from the
                // row throws here the same way. In both cases the outer catch logs it, dr_New
                // stays null and Execute returns without running a pass.
                String sources = dr_New["店铺编号"].ToString();
                String userId = dr_New["主帐号"].ToString();
                String mid = dr_New["操作帐号"].ToString();
                String flat = dr_New["平台类型"].ToString();
                String key1 = dr_New["key1"].ToString();
                String key2 = dr_New["key2"].ToString();
                String key3 = dr_New["key3"].ToString();
                String key4 = dr_New["key4"].ToString();
                String type = dr_New["同步方式"].ToString();
                String interval = dr_New["同步间隔"].ToString();
                String same = dr_New["单据状态"].ToString();
                String necessaryStatus = dr_New["状态必传"].ToString();
                //开始时间 
                String startTimeTemp = dr_New["开始时间"].ToString();
                //结束时间
                String endTimeTmp = dr_New["结束时间"].ToString();
                allSources = sources;
                allUserId = userId;
                // Prefix naming account, platform, operation and shop, put in front of several log
                // messages below.
                String error = string.Format("主账号{0},平台类型{1},操作类型{2},店铺编号{3},", dr_New["主帐号"], dr_New["平台类型"], opType, dr_New["店铺编号"]);
                // Passed unchanged to ImportTradeData on every page as the list of column names.
                String[] col = { "订单备注", "买家留言" };
                int intervalInt = 10;
                // If interval does not parse, intervalInt falls back to 10.
                if (!int.TryParse(interval, out intervalInt)) intervalInt = 10;
                DateTime precessDate = DateTime.Now;
                StringBuilder stringBuilder = new StringBuilder("执行方法时间" + precessDate.ToString("yyyy-MM-dd HH:mm:ss"));
                // Starts true and is set false only right before a goto to sleepAndDo. The finally
                // reads it to decide whether to sleep and move the window, and the code after
                // sleepAndDo reads it to write the failure record and stop.
                bool exprieFlag = true;
                //记录执行次数
                int exceTimes = 0;
                // One ImportData instance serves every pass, page and helper call of this job.
                ImportData importData = new ImportData();
                //状态必传
                string tempSame = same;  //换下一个订单状态
                // Set per imported page, so at the end of a pass it holds the outcome of the last
                // page handled, which picks the window update in the finally.
                bool yes = false;
                while (true)
                {
                    //这些数据始终获取最新的，一个进程循环会修改这些值
                    startTimeTemp = dr_New["开始时间"].ToString();
                    endTimeTmp = dr_New["结束时间"].ToString();
                    ThreadRun threadRun = new ThreadRun();
                    threadRun.ThreadType = opType;
                    // The heartbeat name joins operation, account and shop, so opType "A", userId
                    // "u1" and sources "s1" give "Au1s1"; a new ThreadRun with the current time is
                    // written on each pass.
                    threadRun.ThreadName = opType + userId + sources;
                    threadRun.ThreadRunTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    threadRun.ThreadExprieTime = exprie;
                    ThreadStateLook.writeState(dic_thread, threadRun);
                    //状态下载切换
                    if (dr_New.Table.Columns.Contains("状态必传"))
                    {
                        // necessaryStatus was read once before the loop. "1" always sends the
                        // configured statuses; any other value sends them only outside incremental
                        // mode.
                        switch (necessaryStatus)
                        {
                            case "1":
                                {
                                    // tempSame keeps the configured list, because same is
                                    // overwritten on every pass by this switch.
                                    same = tempSame;
                                    break;
                                }
                            default:
                                {
                                    //增量下载时不传状态
                                    if (dr_New["同步方式"].ToString() == "增量")
                                    {
                                        // For example, a configured list "a,b" in 增量 mode without
                                        // "1" becomes "", so the status loop runs once with an
                                        // empty status.
                                        same = "";
                                    }
                                    else
                                    {
                                        same = tempSame;
                                    }
                                    break;
                                }
                        }
                    }

                    // An empty status string still splits into one empty entry, so the status loop
                    // always runs at least once.
                    string[] array_same = same.Split(',');
                    // The list holds the statuses in their configured order, each one untrimmed;
                    // they are trimmed where they are passed to the plugin.
                    List<string> l_same = new List<string>();
                    foreach (string item in array_same)
                    {
                        l_same.Add(item);
                    }
                    //每页返回的主键个数
                    int result_count = 10;
                    // result_count above goes to GetPageSplit in the last slot. This RunMsg is
                    // reused for the whole pass: insertOrderService, the main import and the
                    // discount and logistics helpers all overwrite its fields before each insert.
                    RunMsg rm = new RunMsg();
                    string filepath_base = null;
                    string errMsg = null;
                    try
                    {
                        // userId and sources were read once before the loop. If the shared row now
                        // shows another account or shop, both shops' threads are released, an
                        // alert row is written, and the loop stops.
                        if (userId != dr_New["主帐号"].ToString() || sources != dr_New["店铺编号"].ToString())
                        {
                            //如果执行过程中发生了串店
                            //循环必须停止，停止前向邮件表插入一条信息通知客服
                            //这种现象只有多线程的时候才会发生，单线程永远不会发生，
                            //除非配置信息中程序指向配置表中的同一条数据
                            //出现这条异常的通常情况是服务器上ebay店铺多于4个，或者服务器正在执行其他队列都集中在当前用户，
                            //或者服务器cpu太低！
                            String prompt = "";
                            String datamsg = string.Format("dr(主帐号:{0},操作帐号:{1},店铺编号:{2},key1:{3},key2:{4},key3:{5},key4:{6}),变量(主帐号:{7},操作帐号:{8},店铺编号:{9},key1:{10}:key2:{11},key3:{12},key4:{13})",
                                dr_New["主帐号"].ToString(), dr_New["操作帐号"].ToString(), dr_New["店铺编号"].ToString(), dr_New["key1"].ToString(),
                                dr_New["key2"].ToString(), dr_New["key3"].ToString(), dr_New["key4"].ToString(), userId, mid,
                                sources, key1, key2, key3, key4);
                            try
                            {
                                // Both the original pairing and the one now in the row are
                                // released, since either thread may be working on the wrong shop.
                                threadList.Dispose(arr, userId, sources, opType);
                                threadList.Dispose(arr, dr_New["主帐号"].ToString(), dr_New["店铺编号"].ToString(), opType);
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLogs("", "", "OPTrade.Execute", "订单串店释放线程异常:" + ex.StackTrace + ";" + ex.Message + ";" + datamsg, Application.StartupPath + "\\串店释放_异常", false);
                            }
                            // The alert row carries the account and shop read before the loop,
                            // with both pairings spelled out in datamsg.
                            Utils.InsertEmail(connection, userId, sources, datamsg, out prompt, webUrl);//发邮件通知开发人员
                            Log.WriteLogs("", "", "OPTrade.Execute", "订单串店:两个店铺线程关闭，已经停止" + datamsg, Application.StartupPath + "\\串店记录");
                            // Leaving the try with break still runs the finally below. Since
                            // exprieFlag is still true, the thread first sleeps and, outside guard
                            // mode, moves the end time before the loop ends, and no failure record
                            // is written.
                            break;
                        }
                        // Cleared at the start of each pass, so a pass that imports no page counts
                        // as failed in the finally.
                        yes = false;//每个账号每次同步是否成功
                        // A new batch key each pass; the orders import has no idempotency check,
                        // so the key tags this run's rows.
                        String key = Md5.getGUID();//插件入参的md5值，因为订单没有幂等校验
                        //授权认证检测
                        if (obj is IAuthentication)
                        {
                            // Only plugins that implement IAuthentication are checked; others go
                            // straight to the status loop.
                            IAuthentication authentication = obj as IAuthentication;
                            AuthenticationResult result = authentication.Authenticate(dr_New, "订单下载", key);
                            // A null result counts as passing; only an explicit failure stops the
                            // job.
                            if (result != null && !result.IsSuccess)
                            {
                                exprieFlag = false;
                                errMsg = result.ErrorMessage;
                                // Leaving the try with goto still runs the finally below, but its
                                // body is gated on exprieFlag, which is now false, so nothing
                                // sleeps or moves.
                                goto sleepAndDo;
                            }
                        }
                        //按每个单据状态分页下载
                        for (int i = 0; i < l_same.Count; i++)
                        {
                            //存储对应的key和value，key为开始页码，value为结束页码的键值对
                            Dictionary<int, int> keyValuePair = new Dictionary<int, int>();
                            //同步方式
                            type = dr_New["同步方式"].ToString();
                            //每次循环返回的页码数目
                            int pagePageNum = 2;
                            // Each status gets its own page split and page loop. The mode is
                            // re-read for each status because an earlier pass's finally may have
                            // switched the row to 增量.
                            try
                            { 
                                // This renames the copy's cloned table, not the table of the row
                                // set through Dr.
                                dr_New.Table.TableName = "Table_AX"; 
                                // Slots 1 and 3 are read back after the reflective call: the
                                // plugin reports errors through slot 1 and may change the page
                                // count in slot 3.
                                object[] parameters = new object[] { dr_New, errMsg, l_same[i].ToString().Trim(), pagePageNum, result_count };
                                try
                                {
                                    // GetMethod returns null when the type has no public method of
                                    // that name; Invoke then throws, the catch logs it,
                                    // keyValuePair stays empty and the fallback below gives one
                                    // range.
                                    MethodInfo getPage = var.GetMethod("GetPageSplit");
                                    // Each entry maps a start page to an end page, and each entry
                                    // becomes one fetch in the page loop.
                                    keyValuePair = (Dictionary<int, int>)getPage.Invoke(obj, parameters);
                                }
                                catch (Exception ex)
                                {

                                    Log.WriteLogs("", "", "GetPageSplit", error + ex + ex.Source + ex.TargetSite + ex.Data, Application.StartupPath + "\\rundebug_分页异常.log", false);
                                } 
                                // If the call threw, slot 3 still holds the value passed in, so
                                // pagePageNum keeps 2.
                                int.TryParse(parameters[3].ToString(), out pagePageNum);
                                //判断分页计算是否有异常，有异常直接返回，并发送邮件和记录日志
                                if (parameters[1] != null && parameters[1].ToString() != string.Empty)
                                {
                                    // Any non-empty text in slot 1 stops the job: a stop note is
                                    // appended to errMsg and control jumps to sleepAndDo.
                                    errMsg = parameters[1].ToString();
                                    Log.WriteLogs("", "", "", string.Format("获取分页订单异常:{0} 主账号:{1} 平台类型:{2} 店铺编码:{3}", errMsg, userId, flat,  sources), Application.StartupPath + @"\Log\同步订单异常");
                                    errMsg = errMsg + "!获取分页订单异常,停止同步执行!";
                                    exprieFlag = false;
                                    goto sleepAndDo;
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLogs("", "", "GetPageSplit", error + ex + ex.Source + ex.TargetSite + ex.Data, Application.StartupPath + "\\rundebug.log", false);
                            }
                            //为了保证功能的完整性保留这段代码
                            if (keyValuePair.Count == 0)
                                keyValuePair.Add(1, 1);
                            //flat1表明当程序报警时传开始时间，结束时间循环要用
                            int flag1 = 0;
                            //hasdata==true表明获取的数据不为空可以进行数据插入
                            bool hasdata = true;
                            // After a failed or empty split, the fallback above makes this loop
                            // fetch the single range from page 1 to page 1.
                            foreach (KeyValuePair<int, int> item in keyValuePair)
                            {
                                DataSet ds = new DataSet();
                                try
                                {
                                    //将开始页码和结束页码信息更新到配置信息表
                                    ZendazoDataCheck.UpdateRowSource(dr_New, item.Key.ToString(), "开始页码");
                                    // The range is written into the copied row before the fetch,
                                    // so the row passed to the plugin carries the current pages.
                                    ZendazoDataCheck.UpdateRowSource(dr_New, item.Value.ToString(), "结束页码");
                                    // In guard mode the key made after the mismatch check is
                                    // reused for every page of the pass; otherwise each page is
                                    // imported under its own key.
                                    if (!is_Guard)
                                        key = Md5.getGUID();//插件入参的md5值，因为订单没有幂等校验
                                    Trade_Result tr = new Trade_Result();
                                    dr_New.Table.TableName = "Table_AX";
                                    // Slot layout: copied row, empty result holder, batch key,
                                    // trimmed status, guard flag.
                                    object[] parameters = new object[] { dr_New, tr, key, l_same[i].ToString().Trim(), is_Guard };
                                    string executeStartTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");
                                    // Slot 1 is read back after the call; the plugin returns its
                                    // Trade_Result through the parameter array.
                                    ds = (DataSet)men1.Invoke(obj, parameters);
                                    // If men1 throws instead, the rest of the pass is skipped:
                                    // this page's finally runs, then the pass-level catch logs the
                                    // exception.
                                    tr = (Trade_Result)parameters[1];
                                    filepath_base = tr.filepath_base;
                                    // A fetch error stops the job. The goto first runs this page's
                                    // finally, which disposes ds and frees the lock, then the pass
                                    // finally with its body skipped.
                                    if (!string.IsNullOrEmpty(tr.errmsg))
                                    {
                                        errMsg = tr.errmsg;
                                        Log.WriteLogs("", "", "", string.Format("获取订单异常:{0} 主账号:{1} 平台类型:{2} 店铺编码:{3}", errMsg, userId, flat, sources), Application.StartupPath + @"\Log\同步订单异常");
                                        errMsg = "同步订单异常,停止同步执行!";//也警
                                        exprieFlag = false;
                                        goto sleepAndDo;
                                    }
                                    // A stop signal from the plugin still imports this page, then
                                    // leaves the page loop once the finally block has run.
                                    if (!string.IsNullOrEmpty(tr.IsStopRds) && tr.IsStopRds.Equals("停止同步订单"))
                                    {
                                        hasdata = false;
                                    }
                                    String StartTime = startTimeTemp;
                                    // RunModel is recorded as "普通" for any mode other than "增量",
                                    // including an empty one.
                                    String RunModel = type != "增量" ? "普通" : type;
                                    // Set after RunModel is taken, so an empty mode is recorded as
                                    // 普通 and also counts as 普通 for the 30-minute widening in the
                                    // finally.
                                    if (string.IsNullOrEmpty(type)) type = "普通";
                                    String EndTime = endTimeTmp;
                                    if (!is_Guard)
                                        ZendazoDataCheck.Lock_IsLock(dr_New, dic_Lock);//加锁
                                    if (dr_New.Table.Columns.Contains("是否加密"))
                                    {
                                        string IsEncryption = dr_New["是否加密"].ToString();
                                        // Only the text "1" turns on phone decryption of the
                                        // fetched dataset; a missing column skips it.
                                        if (IsEncryption == "1")
                                        {
                                            //解密手机号
                                            importData.getEncryptionTrade(ds);
                                        }
                                    }
                                    // Checked again after the fetch, because the row can change
                                    // while the plugin call runs; break here only leaves the page
                                    // loop.
                                    if (userId != dr_New["主帐号"].ToString() || sources != dr_New["店铺编号"].ToString())
                                    {
                                        //如果执行过程中发生了串店
                                        //循环必须停止，停止前向邮件表插入一条信息通知客服
                                        //这种现象只有多线程的时候才会发生，单线程永远不会发生，
                                        //除非配置信息中程序指向配置表中的同一条数据
                                        //出现这条异常的通常情况是服务器上ebay店铺多于4个，或者服务器正在执行其他队列都集中在当前用户，
                                        //或者服务器cpu太低！
                                        String prompt = "";
                                        String datamsg = string.Format("dr(主帐号:{0},操作帐号:{1},店铺编号:{2},key1:{3},key2:{4},key3:{5},key4:{6}),变量(主帐号:{7},操作帐号:{8},店铺编号:{9},key1:{10}:key2:{11},key3:{12},key4:{13})",
                                        dr_New["主帐号"].ToString(), dr_New["操作帐号"].ToString(), dr_New["店铺编号"].ToString(), dr_New["key1"].ToString(),
                                        dr_New["key2"].ToString(), dr_New["key3"].ToString(), dr_New["key4"].ToString(), userId, mid,
                                        sources, key1, key2, key3, key4);
                                        try
                                        {
                                            threadList.Dispose(arr, userId, sources, opType);
                                            threadList.Dispose(arr, dr_New["主帐号"].ToString(), dr_New["店铺编号"].ToString(), opType);
                                        }
                                        catch (Exception ex)
                                        {
                                            Log.WriteLogs("", "", "OPTrade.Execute", "订单串店释放线程异常:" + ex.StackTrace + ";" + ex.Message + ";" + datamsg, Application.StartupPath + "\\串店释放_异常", false);
                                        }
                                        Utils.InsertEmail(connection, userId, sources, datamsg, out prompt, webUrl);//发邮件通知开发人员
                                        Log.WriteLogs("", "", "OPTrade.Execute", "订单串店:两个店铺线程关闭，已经停止" + datamsg, Application.StartupPath + "\\串店记录");
                                        // This break leaves the page loop, whose finally still
                                        // runs, and the status loop goes on to the next status. If
                                        // the mismatch is still there on the next pass, the check
                                        // before the status loop ends the job.
                                        break;
                                    }
                                    try
                                    {
                                        // Service data is read from table index 2 only for 天猫
                                        // under version 2; its failures are swallowed so the main
                                        // import still runs.
                                        if (SysInfo.Version == "2" && flat.Trim() == "天猫" && ds != null && ds.Tables.Count > 2 && ds.Tables[2] != null)
                                        {
                                            // This runs before the main record is filled and
                                            // overwrites both rm and tr.errmsg; the main import
                                            // below replaces tr.errmsg again through its out
                                            // parameter.
                                            insertOrderService(connection, ds, dr_New, tr, rm, importData, StartTime, executeStartTime, key, webUrl);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    // This runs after the service import above, so that step sees
                                    // the dataset before this call.
                                    ZendazoEncryptionUtils.ZENDAZOEncryption(ds);
                                    string[] fileNameList;
                                    // Guard mode is passed as "1" or "0". tr.errmsg and
                                    // fileNameList are replaced by the out parameters, so the
                                    // error tested below comes from this import alone.
                                    string result = importData.ImportTradeData(connection, ds, col, tr.filepath, flat, sources, userId, mid, key, opType, is_Guard ? "1" : "0", out tr.errmsg, out fileNameList, webUrl);
                                    String ExcuteEndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");

                                    stringBuilder.Append("导入完成时间:" + ExcuteEndTime);

                                    // rm is filled here, after the service step, so the main
                                    // record does not carry that step's fields.
                                    rm.Dr = dr_New;
                                    rm.EndTime = EndTime;
                                    rm.ExcuteEndTime = ExcuteEndTime;
                                    rm.StartTime = StartTime;
                                    rm.ExcuteStartTime = executeStartTime;
                                    rm.fileNameList = fileNameList;
                                    rm.ExcuteRunMsg = exprieFlag ? tr.runmsg : "授权码填写错误,停止同步执行!";
                                    rm.runbatch = key;
                                    rm.RunModel = RunModel;
                                    String error1 = null;
                                    int Success = 0;
                                    // Success needs an empty error and a result holding either
                                    // "成功" or "下载0".
                                    if (string.IsNullOrEmpty(tr.errmsg) && result.ToString().Contains("成功") || string.IsNullOrEmpty(tr.errmsg) && result.ToString().Contains("下载0"))
                                    {
                                        // && binds tighter than ||, so the test reads as empty
                                        // error and (成功 or 下载0). For example, an empty error with
                                        // result "下载0,导入0,更新0!" passes through the "下载0" case.
                                        Success = 1;

                                    }
                                    //有订单但全部未下载时视为失败
                                    if (!string.IsNullOrEmpty(rm.ExcuteRunMsg) && rm.ExcuteRunMsg.Contains("条订单") && !rm.ExcuteRunMsg.Contains("共0条订单") && result.ToString().Contains("下载0,导入0,更新0!"))
                                    {
                                        // Continuing that example, a run message "共5条订单" sets
                                        // Success back to 0, while "共0条订单" leaves it at 1.
                                        Success = 0;
                                    }
                                    // Both branches insert one record under opType; only the
                                    // success branch sets yes, which the finally uses to move the
                                    // window.
                                    if (Success == 1)
                                    {
                                        rm.ExcuteMsg = result;
                                        rm.Success = "成功";
                                        importData.InsertTradeRunMsg(connection, rm, opType, out error1, webUrl);
                                        yes = true;
                                    }
                                    else
                                    {
                                        yes = false;
                                        rm.ExcuteMsg = result + tr.errmsg;
                                        rm.Success = "失败";
                                        importData.InsertTradeRunMsg(connection, rm, opType, out error1, webUrl);
                                    }




                                    // error1 is the insert's error text and is only logged; the
                                    // pass continues.
                                    if (!string.IsNullOrEmpty(error1))
                                    {
                                        Log.WriteLogs("", "", "", error + string.Format("同步订单{0}{1}", tr.errmsg, error1), Application.StartupPath + "\\runinsertdebug.log", false);
                                    }
                                    //订单服务商列表数据入库 && 订单优惠明细入库
                                    try
                                    {
                                        bool bIsInsertSuccess = true;
                                        bool bIsDisCountSuccess = true;
                                        // The extra tables are read only when SysInfo.Version is
                                        // "2"; other versions import the orders alone.
                                        if (SysInfo.Version == "2")
                                        {
                                            if (flat.Trim() == "淘宝" || flat.Trim() == "天猫")
                                            {
                                                // Discount details sit at table index 3 for 淘宝 and
                                                // 天猫, and at index 2 for 京东2; if the table is
                                                // missing, a failure record is written.
                                                if (ds != null && ds.Tables.Count > 3 && ds.Tables[3] != null)
                                                {
                                                    // These helpers overwrite rm again and insert their
                                                    // own records after the main record has been
                                                    // written. bIsDisCountSuccess starts true on every
                                                    // page.
                                                    insertPreferential(connection, webUrl,
                                                        importData, ds, ds.Tables[3],
                                                        dr_New, ref bIsDisCountSuccess,
                                                        rm, StartTime, executeStartTime,
                                                        key, RunModel);
                                                }
                                                else
                                                {
                                                    //如果明细数据返回异常则直接提示
                                                    promptInsertPreferentialFail(connection,
                                                        webUrl, rm, dr_New, EndTime, ExcuteEndTime,
                                                        StartTime, executeStartTime,
                                                        key, RunModel, importData);
                                                }
                                            }
                                            else if (flat.Trim() == "京东2")
                                            {
                                                // For 京东2 the discount table is at index 2, and no
                                                // logistics step follows.
                                                if (ds != null && ds.Tables.Count > 2 && ds.Tables[2] != null)
                                                {
                                                    insertPreferential(connection, webUrl,
                                                        importData, ds, ds.Tables[2],
                                                        dr_New, ref bIsDisCountSuccess,
                                                        rm, StartTime, executeStartTime,
                                                        key, RunModel);
                                                }
                                                else
                                                {
                                                    //如果明细数据返回异常则直接提示
                                                    promptInsertPreferentialFail(connection,
                                                        webUrl, rm, dr_New, EndTime, ExcuteEndTime,
                                                        StartTime, executeStartTime,
                                                        key, RunModel, importData);
                                                }
                                            }
                                            // Logistics orders are handled for 淘宝 and 天猫.
                                            if (flat.Trim() == "淘宝" || flat.Trim() == "天猫")
                                            {
                                                // A present but empty logistics table writes
                                                // nothing; only a missing one writes a failure
                                                // record, using endTimeTmp, which holds the same
                                                // value as EndTime for this pass.
                                                if (ds != null && ds.Tables.Count > 4 && ds.Tables[4] != null)
                                                {
                                                    if (ds.Tables[4].Rows.Count > 0)
                                                    { //订单服务商数据写入
                                                        InsertLogisticsOrdersData.SetLogisticsOrdersWrite(connection, ds.Tables[4], rm, dr_New, StartTime, executeStartTime, key, RunModel);
                                                    }
                                                }
                                                else
                                                {
                                                    //如果明细数据返回异常则直接提示
                                                    InsertLogisticsOrdersData.SetLogisticsOrdersFail(connection, rm, dr_New, endTimeTmp, ExcuteEndTime, StartTime, executeStartTime, key, RunModel);
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failure in these extra imports is only logged; yes and
                                        // the main record were already set above.
                                        Log.WriteLogs("", "", "错误", "同步订单服务商列表或者同步订单优惠明细表异常:" + ex.ToString(), Application.StartupPath + "\\rundebug.log", false);
                                    }
                                    //如果执行这条语句说明不用重新休眠判断修改开始页码
                                    if (!string.IsNullOrEmpty(l_same[i].ToString().Trim()) && rm.Success == "失败" && dr_New["同步方式"].ToString() != "增量")
                                    {
                                        flag1 = 1;
                                    }
                                }
                                finally
                                {
                                    // Runs for every page whether the fetch succeeds, throws,
                                    // breaks or jumps with goto, so the dataset is disposed and
                                    // the row lock freed each time.
                                    if (ds != null) ds.Dispose();
                                    ZendazoDataCheck.LockFree(dr_New, dic_Lock);
                                }
                                //配置参数指示是否下载数据
                                if (!hasdata)
                                {
                                    // The stop signal ends the page loop for this status only; the
                                    // status loop then goes on to the next status.
                                    break;
                                }
                            }
                        }
                        // Counts only passes that reach the end of the try block.
                        exceTimes++;
                    }
                    catch (Exception ex)
                    {
                        // A pass that throws is only logged. exprieFlag stays true, so the finally
                        // still sleeps, and yes decides which window update runs.
                        Log.WriteLogs("", "", "错误", error + "\r\n:" + ex.ToString() + "\r\nSource:" + ex.Source + "\r\nTargetSite:" + ex.TargetSite + "\r\nData:" + ex.Data, Application.StartupPath + "\\rundebug.log", false);
                    }
                    #region 休眠设置整合
                    finally
                    {
                        // exprieFlag is false only after an error that jumps to sleepAndDo, so a
                        // failing pass neither sleeps nor moves the window.
                        if (exprieFlag)
                        {
                            // Outside VM mode the thread waits here between passes; in VM mode it
                            // skips the wait, and the loop ends after this pass.
                            if (!IsVM)
                            {
                                Log.WriteLogs("", "", "", "休眠:" + errMsg + opType + " 账号:" + userId + " 店铺:" + sources + " 平台:" + flat + ";休眠时间" + intervalInt + "分钟 ", string.Format("{0}\\{1}.log", Application.StartupPath, "线程休眠_同步订单"));
                                // intervalInt is in minutes; the default of 10 gives 10 * 1000 *
                                // 60 = 600000 ms. If the text does not parse, the default of 10
                                // is used.
                                Thread.Sleep(intervalInt * 1000 * 60);//线程休眠 
                            }

                            // After a successful pass outside guard mode the window moves forward
                            // and the mode switches to incremental for the next pass.
                            if (yes && !is_Guard)
                            {
                                // Guard mode skips both branches of this update, so its window
                                // never moves. Outside it, the step starts from the configured
                                // interval.
                                int temp = intervalInt;
                                // The step is capped at the minutes elapsed since the current
                                // start time, so the new end never passes now. With an interval of
                                // 10 and a start 4 minutes ago, the step is 4.
                                if (temp > ThreadStateLook.getExprieTimeInt(startTimeTemp, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")))
                                {
                                    // The elapsed value is computed a second time here, with a
                                    // fresh current time.
                                    temp = ThreadStateLook.getExprieTimeInt(startTimeTemp, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                }
                                // A first pass still in "普通" mode widens the step by 30 minutes,
                                // so an interval of 10 becomes 40.
                                if (type == "普通")//如果未增量还在普通下载说明这次获取的订单数太多则继续增量下载加大获取订单跨度
                                {
                                    temp = temp + 30;
                                }
                                // From here on the row is in 增量 mode, so later passes drop the
                                // statuses in the switch above unless 状态必传 is "1".
                                ZendazoDataCheck.UpdateRowSource(dr_New, "增量", "同步方式");
                                // The old times are kept only for the log line written after the
                                // update.
                                String previousStartTime = dr_New["开始时间"] == null ? "" : dr_New["开始时间"].ToString();
                                String previousEndTime = dr_New["结束时间"] == null ? "" : dr_New["结束时间"].ToString();
                                // The move itself is left to UpdateStartEndDate with the step
                                // computed above.
                                ZendazoDataCheck.UpdateStartEndDate(dr_New, temp);
                                String startTime = dr_New["开始时间"] == null ? "" : dr_New["开始时间"].ToString();
                                String endTime = dr_New["结束时间"] == null ? "" : dr_New["结束时间"].ToString();
                                Log.WriteLogs("", "", "", ":" + errMsg + opType + " 账号:" + userId + " 平台:" + flat + " 店铺:" + sources + ";开始时间" + startTime + ";结束时间" + endTime + ";原开始时间:" + previousStartTime + ";原结束时间" + previousEndTime, string.Format("{0}\\{1}.log", Application.StartupPath, "线程修改增量间隔时间"));
                            }
                            else if (!yes && !is_Guard)
                            {
                                // After a failed pass only the end time moves up to now, so the
                                // same start is fetched again over a wider window.
                                ZendazoDataCheck.UpdateRowSource(dr_New, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "结束时间");
                            }
                        }
                    }
                    #endregion
                // Reached by goto from an auth, page-split or fetch error, skipping the finally
                // block's sleep and time-window update, so a stopped job closes at once.
                sleepAndDo:
                    //如果报警时关闭线程
                    if (!exprieFlag)
                    {

                        //进程获取token或者刷新token失败，在存储过程中将本次p_error_mssage信息提示回net业务层
                        //返回检测命令到net业务层并提示分销客户端停止同步订单，但是不停止订单服务的命令执行，因为不会影响服务的执行
                        try
                        {
                            // The platform wraps its message between "$@$" and "@$@"; only the
                            // text between the markers is kept for the failure record.
                            if (errMsg.Contains("$@$") && errMsg.Contains("@$@") || errMsg.Contains("订单页码计算错误"))
                            {
                                // For example, errMsg "x$@$abc@$@" gives id1 1 and id2 7, so
                                // Substring(4, 3) keeps "abc".
                                if (errMsg.Contains("订单页码计算错误") || errMsg.Contains("$@$"))
                                {
                                    // When only "订单页码计算错误" is present, IndexOf returns -1 for both
                                    // markers, so the Substring length can go negative and throw;
                                    // the catch below logs it and errMsg keeps its full text.
                                    int id1 = errMsg.IndexOf("$@$");
                                    int id2 = errMsg.IndexOf("@$@");
                                    errMsg = errMsg.Substring(id1 + 3, id2 - id1 - 3);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLogs("", "", "HttpTimeOutInsertEmail", string.Format("停止执行{0}{1} 主账号:{2} 平台类型:{3} 店铺编码:{4} 异常信息：{5}", errMsg, opType, userId, flat, sources, ex.ToString()), string.Format("{0}\\{1}.log_err", Application.StartupPath, opType), false);
                        }
                        // The message is cut to 500 bytes before it is stored in the failure
                        // record.
                        errMsg = StringHelper.SubStringByByteLength(errMsg, 500);
                        // Every time field in the failure record is the current time, and it gets
                        // a new batch key rather than the failed pass's key.
                        rm = new RunMsg
                        {
                            Dr = dr_New,
                            EndTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            ExcuteEndTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            ExcuteStartTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            StartTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            RunModel = dr_New["同步方式"].ToString() != "增量" ? "普通" : dr_New["同步方式"].ToString(),
                            runbatch = Md5.getGUID(),
                            Success = "失败",
                            ExcuteMsg = errMsg,
                            ExcuteRunMsg = errMsg,
                            fileNameList = null
                        };
                        // Logged before the insert below, while errMsg still holds the trimmed
                        // message.
                        Log.WriteLogs("", "", "", string.Format("停止执行{0}{1} 主账号:{2} 平台类型:{3} 店铺编码:{4}", errMsg, opType, userId, flat, sources), string.Format("{0}\\{1}.log", Application.StartupPath, opType), false);
                        // The out parameter overwrites errMsg, so the message must already be
                        // copied into rm above.
                        importData.InsertTradeRunMsg(connection, rm, opType, out errMsg, webUrl);//同步订单异常增加一条记录
                        //如果店铺授权失效则将线程关闭
                        threadList.Dispose(arr, dr_New, opType);
                        // The thread has been released through the row just above; the loop then
                        // breaks, so this path ends the job for good.
                        errMsg = "";
                        //配置参数指示循环是否可以断开


                        break;

                    }

                    // Checked only after a pass that did not fail; a true result releases the
                    // thread and ends the loop.
                    if (RunList.stopRun(dic_exit, dr_New, opType))
                    {
                        threadList.Dispose(arr, dr_New, opType);
                        Log.WriteLogs("", "", "", error + string.Format("{0:yyyy-MM-dd HH:mm:ss}:{1}停止执行!", DateTime.Now, opType), string.Format("{0}\\{1}.log", Application.StartupPath, opType), false);
                        //配置参数指示循环是否可以断开
                        break;
                    }

                    //如果是虚拟机，该循环不需要循环
                    if (IsVM)
                    {
                        // VM mode runs a single pass.
                        break;
                    }
                }
            }
            catch (ThreadAbortException ex)
            {
                // Under .NET Framework the runtime raises the abort again at the end of this catch
                // unless it is reset, so this log does not stop the abort.
                Log.WriteLogs("", "", "", "线程终止捕获异常" + string.Format("{0}{1}{2}停止执行!异常信息:{3};{4};Message{5}", allUserId, allSources, opType, ex.ExceptionState, ex.StackTrace, ex.Message), string.Format("{0}\\{1}.log", Application.StartupPath, "线程终止捕获异常"));
            }
            catch (Exception ex)
            {
                // Any other exception that escapes the loop, such as from a failed copy, ends
                // Execute after this log.
                Log.WriteLogs("", "", "", "同步订单异常" + string.Format("{0}{1}{2}停止执行!stack:{3};message:{4};tostring{5}", allUserId, allSources, opType, ex.StackTrace, ex.Message, ex.ToString()), string.Format("{0}\\{1}.log", Application.StartupPath, "同步订单异常"));
            }
        }

        /// <summary>
        /// Writes the service-provider rows and records the outcome under "同步订单服务商"; the error
        /// lands in tr.errmsg, which the caller has already used.
        /// </summary>
        private void insertOrderService(string connection, DataSet ds,
            DataRow dr_New, Trade_Result tr, RunMsg rm, ImportData importData,
            string startTime, string excuteStartTime, string runbatch, string webUrl)
        {
            // Cleared when the server-list import reports an error.
            bool insertRight = true;
            string filename = string.Empty;
            // tr.errmsg is this call's out parameter, so the caller's tr now carries this step's
            // error.
            string result = importData.ImportServerListWrite(connection, ds, dr_New, "", null, out tr.errmsg, webUrl);
            if (!string.IsNullOrEmpty(tr.errmsg))
            {
                insertRight = false;
            }
            rm.Dr = dr_New;
            rm.EndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");
            rm.ExcuteEndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");
            rm.StartTime = startTime;
            rm.ExcuteStartTime = excuteStartTime;
            rm.fileNameList = null;
            // On error the run message says "同步订单服务商异常!", while ExcuteMsg keeps the import's own
            // result text.
            rm.ExcuteRunMsg = insertRight ? result : "同步订单服务商异常!";
            rm.runbatch = runbatch;
            rm.RunModel = "普通";
            rm.ExcuteMsg = result;
            rm.Success = insertRight ? "成功" : "失败";
            // Recorded under the fixed operation "同步订单服务商" with RunModel "普通", whatever the job's
            // mode.
            importData.InsertTradeRunMsg(connection, rm, "同步订单服务商", out filename, webUrl);
        }

        /// <summary>
        /// Writes one 失败 record for 获取订单优惠明细 when the expected discount table is missing. It
        /// overwrites the shared rm, so the caller's main record has to be inserted before this
        /// call.
        /// </summary>
        private static void promptInsertPreferentialFail(string connection, string webUrl, RunMsg rm, DataRow dr_New, String EndTime, String ExcuteEndTime, String StartTime,
            String ExcuteStartTime, String runbatch, String RunModel, ImportData importData)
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
            string filename;
            importData.InsertTradeRunMsg(connection, rm, "获取订单优惠明细", out filename, webUrl);
        }

        /// <summary>
        /// Imports discount details and records one run message; right is cleared only when there
        /// is an error, never set back to true.
        /// </summary>
        private static void insertPreferential(string connection, string webUrl,
            ImportData importData, DataSet ds, DataTable discountDataTable, DataRow dr_New, ref bool right, RunMsg rm,
            String StartTime, String ExecuteStartTime, String runbatch, String RunModel)
        {
            // A local Trade_Result only holds this import's error, so the caller's tr is left as
            // it is.
            Trade_Result tr = new Trade_Result();
            string filename = string.Empty;
            // discountDataTable is the table the caller picked by platform, passed along with the
            // whole dataset.
            string result = importData.GetOrderPreferential(connection, ds, discountDataTable, dr_New, "", null, out tr.errmsg, webUrl);
            if (!string.IsNullOrEmpty(tr.errmsg))
            {
                right = false;
            }
            rm.Dr = dr_New;
            rm.EndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");
            rm.ExcuteEndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");
            rm.StartTime = StartTime;
            rm.ExcuteStartTime = ExecuteStartTime;
            rm.fileNameList = null;
            rm.ExcuteRunMsg = result;
            rm.runbatch = runbatch;
            rm.RunModel = RunModel;
            rm.ExcuteMsg = result;
            // The caller passes a variable newly set to true on each page, so this reflects this
            // one import's error.
            rm.Success = right ? "成功" : "失败";
            importData.InsertTradeRunMsg(connection, rm, "获取订单优惠明细", out filename, webUrl);
        }

        /// <summary>
        /// Waits 10 minutes before the first read, then loops; a missing or non-positive interval
        /// falls back to 10 minutes.
        /// </summary>
        public void Read(DataRow dr, Dictionary<string, bool> dic_Lock, string connection, string webUrl = null)
        {
            Thread.Sleep(600000);
            ExcuteSql es = new ExcuteSql();
            while (true)
            {
                //每个线程休眠指定时间后执行下一次循环
                int needToSleepTime = 10;
                // TryParse writes 0 on failure, overwriting the 10 above; the next line turns any
                // value below 1 back into 10.
                int.TryParse(dr["同步间隔"].ToString(), out needToSleepTime);
                // The interval is re-read on each loop, so a changed row applies from the next
                // wait; "5" gives 5 * 1000 * 60 = 300000 ms.
                needToSleepTime = (needToSleepTime < 1 ? 10 : needToSleepTime) * 1000 * 60;
                try
                {
                    string error = null;
                    // A null prj throws on Length and is logged by the catch below; the wait still
                    // happens.
                    string[,] prj = es.ReadTradeInfo(dr["主帐号"].ToString(), connection, out error);
                    // prj has 4 columns per row, so Length / 4 gives the row count.
                    for (int i = 0; i < prj.Length / 4; i++)
                    {
                        string e = null;
                        // Columns 1, 2, 0 and 3 of each row go into the end-info record in that
                        // order, marked 成功 with both times set to now; the log line repeats
                        // columns 0 and 3.
                        ExcuteSql.RunEndInfo(dr["主帐号"].ToString(), dr["主帐号"].ToString(), "", "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), prj[i, 1], prj[i, 2], "成功", prj[i, 0], prj[i, 3], "", "", "", "", "读取订单数据", connection, out e, webUrl);
                        Log.WriteLogs("", dr["主帐号"].ToString(), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), string.Format("{0}:{1}", prj[i, 0], prj[i, 3]), Application.StartupPath + "\\读取订单数据.log");
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLogs("", "", "", "读取订单数据:" + ex, Application.StartupPath + "\\rundebug.log", false);
                }
                finally
                {
                    // The lock is freed and the sleep taken even when the read throws.
                    ZendazoDataCheck.LockFree(dr, dic_Lock);
                    Thread.Sleep(needToSleepTime);
                }
                // VM mode stops after one read and one wait.
                if (IsVM)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Copies the row into a clone of its table, turning every value of a text column into a
        /// string; empty page fields become "0". Returns null when any column rejects its value.
        /// </summary>
        public DataRow DataCopy(DataRow tableRow)
        {
            // The empty DataTable is replaced at once by the source row's own table.
            DataTable oldDataTable = new DataTable();
            oldDataTable = tableRow.Table;
            // Clone copies the columns and constraints but no rows, so the copy's table is
            // separate from the source table.
            DataTable newDataTable = oldDataTable.Clone();
            DataRow newdr = newDataTable.NewRow();//通过newDataTable克隆新的DataRow
            //将opeRow的值写入到newRow中
            try
            {
                for (int i = 0; i < oldDataTable.Columns.Count; i++)
                {
                    string columnName = oldDataTable.Columns[i].ColumnName;
                    // ToString turns DBNull into "", so an empty text value is copied as an empty
                    // string, and an empty page value is written as "0" whatever the column type.
                    string val = tableRow[oldDataTable.Columns[i].ColumnName].ToString();
                    if ((columnName == "开始页码" || columnName == "结束页码") && val == "")
                        val = "0";
                    else if (oldDataTable.Columns[i].DataType != typeof(string))
                    {
                        // Non-text columns get the original object, DBNull included, with no
                        // conversion.
                        newdr[columnName] = tableRow[columnName];
                        continue;
                    }
                    newdr[columnName] = val;
                }
                // The row is added to the cloned table so later code can reach its columns and
                // table name through dr_New.Table.
                newDataTable.Rows.Add(newdr);
                return newdr;
            }
            catch (Exception ex)
            {
                // Any failure during the copy is logged here, and the caller gets null.
                Log.WriteLogs("DataCopy", "DataCopy", "DataCopy", string.Format("{0:yyyy-MM-dd HH:mm:ss}:{1}", System.DateTime.Now, ex.Message), Application.StartupPath + "\\新数据行_err.log");
                newdr = null;
                return null;
            }
        }
    }
}
