/*
 * Runs per-shop background loops that fetch product data, or on/off-shelf data page by page,
 * through a method called by reflection and import the result. GetItems and UpdateUpDownInfo each
 * loop until a stop condition. On each pass they call the supplied MethodInfo on the supplied
 * object, read by-reference results back from the argument array, hand the DataSet to ImportData
 * and record a RunMsg row. Both first run an optional IAuthentication check. On failure they call
 * writeAuthenticationFaileLog, which records a failed run and releases the thread entry, and then
 * leave the loop. JudgeOperItem and GetSyncTime limit product sync to a daily time window for one
 * platform type.
 */
namespace DortaRo.OPClass
{
    #region 命名空间
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    using DortaRo.Common;
    using DortaRo.Interface;
    #endregion

    /// <summary>
    /// 同步商品
    /// </summary>
    class OPItem : OpenBaseClass
    {
        /// <summary>
        /// 是否自动确认列表
        /// </summary>
        private Dictionary<string, int> autoList = new Dictionary<string, int>();

        #region 抓取商品
        /// <summary>
        /// 获取商品信息
        /// </summary>
        /// <param name="drShop">Shop DataRow</param>
        /// <param name="men1">MethodInfo</param>
        /// <param name="opType">操作类型</param>
        /// <param name="dic_exit">DataSet</param>
        /// <param name="arr">ThreadList</param>
        /// <param name="isGuard">守护线程</param>
        /// <param name="obj">对象</param>
        /// <param name="dic_thread">线程运行</param>
        /// <param name="webUrl">网址</param>
        public void GetItems(string connection, DataRow drShop, MethodInfo men1, string opType, Dictionary<string, string> dic_exit, threadList arr, object obj, bool isGuard, Dictionary<string, ThreadRun> dic_thread, string webUrl = null)
        {
            #region 变量
            // The shop's identity fields are captured once, before the loop, so that every pass
            // can compare them with the live row.
            string shopId = drShop["店铺编号"].ToString();
            string webCode = drShop["主帐号"].ToString();
            string webOrderUser = drShop["操作帐号"].ToString();
            string platformType = drShop["平台类型"].ToString();
            string key1 = drShop["key1"].ToString();
            string key2 = drShop["key2"].ToString();
            string key3 = drShop["key3"].ToString();
            string key4 = drShop["key4"].ToString();
            // In GetItems splitTime is in minutes: the finally block sleeps splitTime * 60000 ms,
            // so 10 gives 600000 ms between passes.
            int splitTime = 10;
            // On a parse failure TryParse writes 0, not the default 10. In that case the default
            // 10 is set again.
            if (!int.TryParse(drShop["同步间隔"].ToString(), out splitTime))
                splitTime = 10;
            // One ImportData instance serves every pass, both for importing and for writing run
            // messages.
            ImportData ip = new ImportData();
            #endregion

            // Each pass fetches, imports and records once. The loop ends on a changed shop row, an
            // authentication or fetch error, a stop request from RunList.stopRun, or after one
            // pass when IsVM is set.
            while (true)
            {
                #region 数据出错
                // Only the main account, operator account, shop number and key3 are compared; a
                // change in key1, key2 or key4 alone does not stop the loop.
                if (webCode != drShop["主帐号"].ToString() || webOrderUser != drShop["操作帐号"].ToString() || shopId != drShop["店铺编号"].ToString() || key3 != drShop["key3"].ToString())
                {
                    string strErr = "";
                    string errorMsg = string.Format("dr(主帐号:{0},操作帐号:{1},店铺编号:{2},key1:{3},key2:{4},key3:{5},key4:{6}),变量(主帐号:{7},操作帐号:{8},店铺编号:{9},key1:{10}:key2:{11},key3:{12},key4:{13})",
                        drShop["主帐号"].ToString(), drShop["操作帐号"].ToString(), drShop["店铺编号"].ToString(), drShop["key1"].ToString(), drShop["key2"].ToString(), drShop["key3"].ToString(), drShop["key4"].ToString(), webCode, webOrderUser, shopId, key1, key2, key3, key4);

                    // Thread entries are released for both the captured identity and the row's
                    // current one, since after a change these can name different entries.
                    threadList.Dispose(arr, webCode, shopId, opType);
                    threadList.Dispose(arr, drShop["主帐号"].ToString(), drShop["店铺编号"].ToString(), opType);
                    // The email record and the log line both carry the row values and the captured
                    // values side by side.
                    Utils.InsertEmail(connection, webCode, shopId, errorMsg, out strErr);
                    Log.WriteLogs("", "", "OPTrade.Execute", errorMsg + strErr, Application.StartupPath + @"\商品串店.log");
                    break;
                }
                #endregion

                #region 抓取
                DataSet dsOrder = new DataSet();
                // Set only by a ThreadAbortException, so the finally block skips the sleep.
                bool abort = false;
                try
                {
                    #region 变量
                    string str = string.Empty;
                    string msg = string.Empty;
                    string logPath = string.Empty;
                    string fileTypeName = string.Empty;
                    // One GUID per pass ties the authentication call, the fetch, the import and
                    // the run message to the same batch.
                    string exGuid = Md5.getGUID();
                    RunMsg rm = new RunMsg();
                    string startRunTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");
                    // MethodInfo.Invoke writes by-reference parameters back into this array, so
                    // index 3 (log path) and index 4 (error text) are read after the call. The
                    // element order must match the target method's parameters.
                    object[] o = { drShop, exGuid, isGuard, fileTypeName, str, };
                    #endregion

                    #region 抓取订单数据
                    // 判断是否可以抓取数据
                    if (JudgeOperItem(connection, drShop, isGuard, platformType, splitTime, out msg))
                    {
                        // 授权验证
                        if (obj is IAuthentication)
                        {
                            IAuthentication auth = obj as IAuthentication;
                            // Authentication runs only when the target implements IAuthentication,
                            // and a null result counts as success.
                            AuthenticationResult authResult = auth.Authenticate(drShop, "同步商品", exGuid);
                            if (authResult != null && !authResult.IsSuccess)
                            {
                                string logStr = authResult.ErrorMessage;
                                writeAuthenticationFaileLog(connection, drShop, opType, arr, webUrl, logStr, logStr, ip);
                                // This break leaves the outer loop, but the finally block runs
                                // first: dsOrder is disposed and, unless aborted or IsVM, the
                                // thread sleeps one interval.
                                break;
                            }
                        }

                        // The result is cast to DataSet, so the target must return a DataSet or
                        // null.
                        dsOrder = (DataSet)men1.Invoke(obj, o);

                        // 获取路径出错
                        if (o[4] != null && o[4].ToString() != string.Empty)
                        {
                            // A non-empty o[4] means the fetch reported an error; it is logged,
                            // recorded as a failed run, and the loop stops.
                            str = o[4].ToString();

                            // 记录读取路径出错
                            Log.WriteLogs("", "", "", "获取商品异常:" + str + " 主账号:" + webCode + " 平台类型:" + platformType + " 店铺编码:" + shopId,
                                string.Format(@"{0}\Log\同步商品异常", Application.StartupPath));

                            string logStr = "同步商品异常,停止同步执行!";

                            writeAuthenticationFaileLog(connection, drShop, opType, arr, webUrl, logStr, str, ip);
                            str = "";
                            break;
                        }
                        // When the fetch leaves o[3] null, the application folder is used as the
                        // import log path.
                        logPath = o[3] != null ? o[3].ToString() : Application.StartupPath;

                        // 不解析相关字段中的换行
                        string[] fieldList = { "产品简介" };

                        // 判断导入数据与店铺信息的变化
                        if (webCode != drShop["主帐号"].ToString() || webOrderUser != drShop["操作帐号"].ToString() || shopId != drShop["店铺编号"].ToString() || key3 != drShop["key3"].ToString())
                        {
                            // Because the check is repeated after the fetch, data fetched under
                            // the captured identity is never imported once the row no longer
                            // matches.
                            string strErr = "";
                            string errorMsg = string.Format("dr(主帐号:{0},操作帐号:{1},店铺编号:{2},key1:{3},key2:{4},key3:{5},key4:{6}),变量(主帐号:{7},操作帐号:{8},店铺编号:{9},key1:{10}:key2:{11},key3:{12},key4:{13})",
                                drShop["主帐号"].ToString(), drShop["操作帐号"].ToString(), drShop["店铺编号"].ToString(), drShop["key1"].ToString(), drShop["key2"].ToString(), drShop["key3"].ToString(), drShop["key4"].ToString(), webCode, webOrderUser, shopId, key1, key2, key3, key4);

                            threadList.Dispose(arr, webCode, shopId, opType);
                            threadList.Dispose(arr, drShop["主帐号"].ToString(), drShop["店铺编号"].ToString(), opType);

                            Utils.InsertEmail(connection, webCode, shopId, errorMsg, out strErr);
                            Log.WriteLogs("", "", "OPTrade.Execute", errorMsg + strErr, Application.StartupPath + @"\商品串店.log");
                            dsOrder.Dispose();
                            break;
                        }

                        // 导入数据
                        msg = ip.ImportTradeData(connection, dsOrder, drShop, fieldList, logPath, exGuid, opType, isGuard ? "1" : "0", out str, webUrl);
                    }
                    #endregion

                    #region 守护线程
                    // str holds the import's out error. It is also empty when JudgeOperItem
                    // refused the pass and nothing was fetched, so later passes still run as guard
                    // passes and the start/end dates are updated.
                    if (string.IsNullOrEmpty(str))
                    {
                        // From here on, JudgeOperItem applies its time window and the fetch and
                        // import receive the guard flag.
                        isGuard = true;
                        SelectUpDateWay(drShop, platformType, splitTime);
                    }
                    #endregion

                    #region 记录抓单信息
                    // A run message is written on every pass that reaches here, with Success fixed
                    // to "成功". msg is either the import result or the time-window message.
                    rm.Dr = drShop;
                    rm.Success = "成功";
                    rm.RunModel = opType;
                    rm.runbatch = exGuid;
                    rm.ExcuteRunMsg = msg;
                    rm.ExcuteStartTime = rm.StartTime = startRunTime;
                    rm.ExcuteEndTime = rm.EndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");
                    // Only the first table is counted: 30 rows give "同步产品30条", and a DataSet with
                    // no tables gives an empty message.
                    rm.ExcuteMsg = dsOrder.Tables.Count > 0 ? string.Format("同步产品{0}条", dsOrder.Tables[0].Rows.Count) : string.Empty;

                    ip.InsertTradeRunMsg(connection, rm, opType, out str, webUrl);
                    #endregion
                }
                catch (ThreadAbortException ex)
                {
                    #region ThreadAbortException
                    // The runtime raises ThreadAbortException again when this catch ends, so the
                    // finally block runs without sleeping and the exit checks below are not
                    // reached.
                    abort = true;
                    #endregion
                }
                catch (Exception oe)
                {
                    #region 记录错误
                    StringBuilder msgDay = new StringBuilder("");
                    // Every column of the shop row is appended as name:value, so the log shows the
                    // exact row that the failing pass used.
                    foreach (DataColumn od in drShop.Table.Columns)
                    {
                        msgDay.Append(od.ColumnName).Append(":").Append(drShop[od.ColumnName].ToString()).Append(",");
                    }

                    // 记录日志
                    Log.WriteLogs("", "", "", "同步商品异常:" + oe.ToString() + "原始数据为：" + msgDay.ToString(),
                        Application.StartupPath + @"\rundebug_同步商品异常.log");
                    #endregion
                }
                finally
                {
                    if (dsOrder != null)
                        dsOrder.Dispose();
                    if (!abort && !IsVM)
                    {
                        // This also runs after a break inside the try, so an exit caused by an
                        // authentication or fetch error waits one interval first.
                        Thread.Sleep(splitTime * 1000 * 60);
                    }
                }
                #endregion

                #region 判断运行退出
                // The stop request is checked only after the sleep, so it can take effect up to
                // one interval late.
                if (RunList.stopRun(dic_exit, drShop, opType))
                {
                    threadList.Dispose(arr, drShop, opType);

                    Log.WriteLogs("", "", "", string.Format("{0:yyyy-MM-dd HH:mm:ss}:{1}停止执行!", DateTime.Now, opType),
                        string.Format(@"{0}\{1}.log", Application.StartupPath, opType));
                    break;
                }

                // IsVM comes from OpenBaseClass; when it is set, each call does a single pass
                // without sleeping.
                if (IsVM)
                {
                    break;
                }
                #endregion
            }

        }
        #endregion

        #region【更新上下架信息】
        /// <summary>
        /// 更新上下架信息
        /// </summary>
        /// <param name="drShop">Shop DataRow</param>
        /// <param name="men1">MethodInfo</param>
        /// <param name="opType">操作类型</param>
        /// <param name="dic_exit">DataSet</param>
        /// <param name="arr">ThreadList</param>
        /// <param name="obj">对象</param>
        /// <param name="dic_thread">线程运行</param>
        /// <param name="webUrl">网址</param>
        public void UpdateUpDownInfo(string connection, DataRow drShop, MethodInfo men1, string opType, Dictionary<string, string> dic_exit, threadList arr, object obj, bool isInterval, Dictionary<string, ThreadRun> dic_thread, string webUrl = null)
        {
            #region 变量
            // What splitTime means depends on isInterval. When it is true, splitTime is a sleep in
            // minutes. When it is false, splitTime is a clock time read as HHmm, for example 930
            // for 09:30.
            int splitTime = 10;
            if (!int.TryParse(drShop["同步间隔"].ToString(), out splitTime))
                splitTime = 10;
            // Holds the "yyyyMMddHH" key of the hour in which the scheduled run started. It is
            // local, so it starts empty on each call.
            string ExecuteHour = string.Empty;
            ImportData ip = new ImportData();
            #endregion

            while (true)
            {
                DataSet ds = new DataSet();
                DataSet upDownProdNew = new DataSet();
                string filePath = string.Empty;
                #region 抓取
                bool abort = false;
                try
                {
                    #region 变量
                    // In interval mode this loop exits at once. In scheduled mode it polls until
                    // the clock reaches splitTime or has passed it.
                    while (true)
                    {
                        if (!isInterval)
                        {
                            // Example: with splitTime 930, at 09:30 with ExecuteHour empty,
                            // ExecuteHour takes the current hour key and the pass runs.
                            if (splitTime == Convert.ToInt32(DateTime.Now.ToString("HHmm")) && ExecuteHour != DateTime.Now.ToString("yyyyMMddHH"))
                            {
                                ExecuteHour = DateTime.Now.ToString("yyyyMMddHH");
                                break;
                            }
                            else
                            {
                                // Before the target minute, for example 09:29 giving 929 < 930,
                                // the thread sleeps 10 seconds and checks again.
                                if (splitTime > Convert.ToInt32(DateTime.Now.ToString("HHmm")))
                                {
                                    Thread.Sleep(10000);
                                    continue;
                                }
                                else
                                {
                                    // This branch is reached once the minute has passed, or when
                                    // the minute still matches but the hour key is already set.
                                    // After the 09:30 run, scheduled mode skips the sleep, comes
                                    // back here and stops, so a scheduled call performs one run.
                                    ExecuteHour = string.Empty;
                                    threadList.Dispose(arr, drShop, opType);

                                    Log.WriteLogs("", "", "", string.Format("{0:yyyy-MM-dd HH:mm:ss}:{1}停止执行!splitTime:{2},ExecuteHour:{3},Now:{4},店铺编号:{5}", DateTime.Now, opType, splitTime, ExecuteHour, DateTime.Now.ToString("yyyyMMddHH"), drShop["店铺编号"].ToString()),
                                        string.Format(@"{0}\{1}－定时.log", Application.StartupPath, opType));
                                    abort = true;
                                    break;
                                }
                            }
                        }
                        else
                            break;
                    }
                    // Here abort comes from the schedule, not from a thread abort; the break
                    // leaves the outer loop after the finally block runs.
                    if (abort)
                    {
                        break;
                    }

                    string str = drShop["店铺编号"].ToString();
                    // Each new shop number gets the dictionary's current size as its value, 0 for
                    // the first shop and 1 for the second; repeats are ignored. The field is
                    // shared by all calls on the same instance.
                    if (!autoList.ContainsKey(str))
                    {
                        autoList.Add(str, autoList.Count);
                    }
                    string webPath = "";
                    string fileTypeName = string.Empty;
                    // webPath comes back as an out value and is passed to each page's fetch.
                    ds = ExcuteSql.GetUpDownList(connection, drShop["主帐号"].ToString() + ".", drShop["主帐号"].ToString(), "读取", drShop["店铺编号"].ToString(), drShop["平台类型"].ToString(), out webPath, webUrl);
                    string exGuid = Md5.getGUID();
                    RunMsg rm = new RunMsg();
                    string startRunTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");
                    string msg = string.Empty;
                    #endregion
                    #region 抓取订单数据
                    // When the first row's "msg" column is empty, there is data to process; when
                    // it holds text, that text is an error.
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Columns.Contains("msg") && string.IsNullOrEmpty(ds.Tables[0].Rows[0]["msg"].ToString()))
                    {
                        // 授权验证
                        if (obj is IAuthentication)
                        {
                            IAuthentication auth = obj as IAuthentication;
                            AuthenticationResult authResult = auth.Authenticate(drShop, "上下架", exGuid);
                            if (authResult != null && !authResult.IsSuccess)
                            {
                                string logStr = authResult.ErrorMessage;
                                writeAuthenticationFaileLog(connection, drShop, opType, arr, webUrl, logStr, logStr, ip);
                                break;
                            }
                        }
                        // The returned list is walked in order, and each DataSet is passed as the
                        // fetch's second argument.
                        List<DataSet> listWebPath = ItemPage.GetItemPage(ds);
                        for (int i = 0; i < listWebPath.Count; i++)
                        {
                            // fileTypeName goes in at index 3 and is read back after the call, so
                            // the value one page's call sets becomes the input of the next page's
                            // call.
                            object[] args = { drShop, listWebPath[i], exGuid, fileTypeName, webPath };
                            upDownProdNew = (DataSet)men1.Invoke(obj, args);

                            fileTypeName = args[3] == null ? "" : args[3].ToString();
                            // An empty name is only logged; the import still runs with it.
                            if (string.IsNullOrEmpty(fileTypeName))
                            {
                                Log.WriteLogs("", "", "", "上下架路径为空:" + drShop["主帐号"].ToString() + ";店铺：" + drShop["店铺编号"].ToString() + ";平台类型:" + drShop["平台类型"].ToString(), Application.StartupPath + @"\rundebug_上下架路径为空.log");
                            }

                            // Kept outside the page loop so the outer catch can log the last path
                            // used.
                            filePath = fileTypeName;
                            // The import's error text is kept apart, so webPath stays the path of
                            // the next page's call.
                            string errMsg = string.Empty;
                            // If one page's import fails, it is logged and the loop carries on
                            // with the next page.
                            try
                            {
                                msg = ip.ImportUpDownData(connection, upDownProdNew, drShop, null, fileTypeName, exGuid, opType, out errMsg, webUrl);
                                // One run message is written per page, counting that page's rows
                                // and sharing the pass's startRunTime.
                                InsertUpDownRunMsg(connection, drShop, listWebPath[i], opType, startRunTime, msg);
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLogs("", "", "", "上下架A:" + ex.ToString() + ";StackTrace：" + ex.StackTrace + ";filePath:" + filePath + "errorMsg:" + errMsg + ";ExcuteMsg" + msg + "ds数量:" + (upDownProdNew == null ? "null" : upDownProdNew.Tables == null ? "tnull" : upDownProdNew.Tables.Count.ToString()), Application.StartupPath + @"\rundebug_上下架.log");
                            }

                        }

                    }
                    else if (ds != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Columns.Contains("msg") && !string.IsNullOrEmpty(ds.Tables[0].Rows[0]["msg"].ToString()))
                    {
                        // The query's error text becomes the run message.
                        msg = ds.Tables[0].Rows[0]["msg"].ToString();
                        InsertUpDownRunMsg(connection, drShop, ds, opType, startRunTime, msg);
                    }
                    else
                    {
                        // Reached when ds is null or has no rows; InsertUpDownRunMsg counts -1
                        // when ds is null or has no tables.
                        msg = "没有上下架商品数据";
                        InsertUpDownRunMsg(connection, drShop, ds, opType, startRunTime, msg);
                    }
                    #endregion
                }
                catch (ThreadAbortException ex)
                {
                    #region ThreadAbortException
                    abort = true;
                    #endregion
                }
                catch (Exception oe)
                {
                    #region 记录错误
                    StringBuilder msgDay = new StringBuilder("");
                    foreach (DataColumn od in drShop.Table.Columns)
                    {
                        msgDay.Append(od.ColumnName).Append(":").Append(drShop[od.ColumnName].ToString()).Append(",");
                    }

                    // 记录日志
                    Log.WriteLogs("", "", "", "上下架q:" + oe.ToString() + "\r\nSource:" + oe.Source + "\r\nTargetSite:" + oe.TargetSite + ";StackTrace：" + oe.StackTrace + ";\r\n原始数据：filePath:" + filePath + msgDay.ToString(),
                        Application.StartupPath + @"\rundebug_上下架.log");
                    #endregion
                }
                finally
                {
                    if (ds != null)
                        ds.Dispose();
                    if (upDownProdNew != null)
                        upDownProdNew.Dispose();
                    // The thread sleeps only in interval mode without an abort; scheduled mode
                    // goes straight back to its own 10-second polling.
                    if (!(abort || !isInterval))
                    {
                        if (!IsVM)
                        {
                            Thread.Sleep(splitTime * 1000 * 60);
                        }
                    }
                }
                #endregion

                #region 判断运行退出
                if (RunList.stopRun(dic_exit, drShop, opType))
                {
                    threadList.Dispose(arr, drShop, opType);

                    Log.WriteLogs("", "", "", string.Format("{0:yyyy-MM-dd HH:mm:ss}:{1}停止执行!", DateTime.Now, opType),
                        string.Format(@"{0}\{1}.log", Application.StartupPath, opType));
                    break;
                }

                if (IsVM)
                {
                    break;
                }

                #endregion
            }

        }
        #endregion

        #region【上下架日志】
        /// <summary>
        /// 上下架日志
        /// </summary>
        public void InsertUpDownRunMsg(string connection, DataRow drShop, DataSet ds, string opType, string ExcuteStartTime, string ExcuteMsg)
        {
            // Builds and inserts one run record; the start time comes from the caller and the end
            // time is now.
            RunMsg rm = new RunMsg();
            ImportData ip = new ImportData();
            string error = string.Empty;
            string webUrl = null;

            rm.Success = "成功";
            rm.Dr = drShop;
            rm.ExcuteEndTime = rm.EndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");
            rm.ExcuteStartTime = rm.StartTime = ExcuteStartTime;
            // A page of 25 rows gives "上下架25条"; a null or tableless ds gives "上下架-1条".
            rm.ExcuteRunMsg = string.Format("上下架{0}条", ds != null && ds.Tables.Count > 0 ? ds.Tables[0].Rows.Count.ToString() : "-1");
            rm.ExcuteMsg = ExcuteMsg;
            // Each record gets a fresh GUID, not the batch GUID of the calling pass.
            rm.runbatch = Md5.getGUID();
            rm.RunModel = opType;
            if (rm.ExcuteMsg == null)
            {
                rm.ExcuteMsg = "";
            }
            // webUrl is always null here, and the out error is not checked.
            ip.InsertTradeRunMsg(connection, rm, opType, out error, webUrl);
        }
        #endregion

        #region 写授权失败信息
        /// <summary>
        /// 写入授权失败日志
        /// </summary>
        /// <param name="connection">连接字符串</param>
        /// <param name="drShop">店铺账号信息</param>
        /// <param name="opType">动作名称</param>
        /// <param name="arr">线程集合</param>
        /// <param name="webUrl">请求地址</param>
        /// <param name="strErr">运行错误信息</param>
        /// <param name="errorMsg">平台错误信息</param>
        /// <param name="importData">写日志接口</param>
        private void writeAuthenticationFaileLog(string connection, DataRow drShop, string opType, threadList arr, string webUrl, string strErr, string errorMsg, ImportData importData)
        {
            // Only the run text is cut to 500 bytes; errorMsg, which is written to the log below,
            // keeps its full length.
            strErr = DortaRo.Common.Helper.StringHelper.SubStringByByteLength(strErr, 500);

            // All four timestamps come from the same moment. RunModel is "增量" only when 同步方式 is
            // exactly that; any other value becomes "普通".
            RunMsg rm = new RunMsg
            {
                Dr = drShop,
                EndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                ExcuteEndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                ExcuteStartTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                StartTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                RunModel = drShop["同步方式"].ToString() != "增量" ? "普通" : drShop["同步方式"].ToString(),
                runbatch = Md5.getGUID(),
                Success = "失败",
                ExcuteMsg = strErr,
                ExcuteRunMsg = strErr,
                fileNameList = null
            };
            Log.WriteLogs("", "", "", string.Format("停止执行{0}{1} 主账号:{2} 平台类型:{3} 店铺编码:{4}",
                errorMsg, opType, drShop["主帐号"].ToString(), drShop["平台类型"].ToString(), drShop["店铺编号"].ToString()), string.Format(@"{0}\{1}.log", Application.StartupPath, opType));
            // errorMsg is overwritten with the insert's out error; the log line above already used
            // the original text.
            importData.InsertTradeRunMsg(connection, rm, opType, out errorMsg, webUrl);
            // Because the thread entry is released here, callers only need to break after this
            // call.
            threadList.Dispose(arr, drShop, opType);
        }

        #endregion

        #region 判断是否允许执行
        /// <summary>
        /// 判断是否允许执行
        /// </summary>
        /// <param name="dr">箱含有店铺信息</param>
        /// <param name="msg">错误消息</param>
        /// <returns></returns>
        private bool JudgeOperItem(string connection, DataRow dr, bool isGuard, string platType, int splitTime, out string msg)
        {
            // The pass is allowed by default; only a guard pass on the "淘宝分销" platform is checked
            // against a time window.
            msg = string.Empty;
            bool flag = true;

            try
            {
                string time = string.Empty;
                if (isGuard && platType.Equals("淘宝分销"))
                {
                    // Only the out value is used; the return value, which maps empty to "12:00",
                    // is discarded.
                    GetSyncTime(connection, dr, out time);

                    int flagTime = 720;
                    int hour = 0, minute = 0;
                    int nowTime = DateTime.Now.Hour * 60 + DateTime.Now.Minute;

                    // Only a four-character HHmm value is parsed, so "0830" gives 8 and 30.
                    // "12:00" or an empty string leaves both at 0, which moves the window to
                    // midnight.
                    if (time.Length == 4)
                    {
                        int.TryParse(time.Substring(0, 2), out hour);
                        int.TryParse(time.Substring(2, 2), out minute);
                    }

                    flagTime = hour * 60 + minute;

                    // The window is inclusive. With flagTime 510 ("0830") and splitTime 10, passes
                    // from 08:30 to 08:40 are allowed. nowTime tops out at 1439, so a window that
                    // crosses midnight does not wrap.
                    flag = (nowTime >= flagTime && nowTime <= (flagTime + splitTime)) ? true : false;

                    msg = flag ? string.Empty : string.Format("同步商品时间未到！");
                }
            }
            catch (Exception ex)
            {
                // If an exception occurs, flag stays true and the pass is allowed.
                Log.WriteLogs("", "", "", "同步商品:" + ex.ToString() + "判断是否允许执行更新", Application.StartupPath + @"\rundebug.log");
            }

            return flag;
        }

        /// <summary>
        /// 获取同步商品时间
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetSyncTime(string connection, DataRow dr, out string syncTime)
        {
            DataSet ds = new DataSet();
            syncTime = string.Empty;
            try
            {
                string msg = string.Empty;
                ds = ExcuteSql.GetSyncProcuctTime(connection, dr["主帐号"].ToString(), dr["软件版本"].ToString(), out msg);
                if (ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];

                    // An empty table gives "12:00"; otherwise the first row's 同步商品时间 value is used
                    // as stored.
                    syncTime = dt.Rows.Count > 0 ? dt.Rows[0]["同步商品时间"].ToString() : "12:00";
                }
                else
                {
                    // If the query returns no tables, syncTime stays empty and the query's msg is
                    // logged.
                    Log.WriteLogs("", "", "", string.Format("执行 GetSyncTime 失败，msg：{0}", msg), Application.StartupPath + @"\rundebug.log");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLogs("", "", "", string.Format("GetSyncTime，异常信息:{0}", ex.ToString()), Application.StartupPath + @"\rundebug.log");
            }

            ds.Dispose();
            // The return value maps empty to "12:00", but the out value keeps the empty string.
            return string.IsNullOrEmpty(syncTime) ? "12:00" : syncTime;
        }

        /// <summary>
        /// 选择更新方式
        /// </summary>
        /// <param name="platForm">平台类型</param>
        /// <param name="splitTime">同步商品间隔</param>
        private static void SelectUpDateWay(DataRow dr, string platForm, int splitTime)
        {
            // For "淘宝分销" the call gets today's date at 00:00:00 and splitTime; other platforms use
            // the one-argument overload.
            if (platForm.Equals("淘宝分销"))
            {
                ZendazoDataCheck.UpdateStartEndDate(dr, DateTime.Now.ToString("yyyy-MM-dd 00:00:00"), splitTime);
            }
            else
            {
                ZendazoDataCheck.UpdateStartEndDate(dr);
            }
        }
        #endregion 判断是否允许执行
    }
}
