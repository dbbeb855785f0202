/*
 * Runs one account's incremental refund sync as a long-lived loop. Each pass reads the incremental
 * start and end from the working row, authenticates when the target supports it, splits the span
 * into windows, and for every window and every configured document status invokes the reflected
 * download method, imports the DataSet it returns and records a success or failure run message.
 * When the pass's imports all succeed, the stored incremental start moves forward; otherwise only
 * the end time moves, so the next pass covers the same start again. The pass then sleeps for the
 * sync interval unless IsVM is set. The loop ends on an identity change, an authorization failure,
 * a stop request, or after one pass under IsVM.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;
using System.Threading;
using ElogsCBase;
using System.Windows.Forms;
using System.Web.Services;
using System.Web;
using DortaRo.Interface;
using DortaRo.Common;
using System.Data.Common;
using System.Reflection.Emit;
using MIDETORPublic;
using System.Xml.Serialization;

using Refund_Result = DortaRo.Interface.PpRefund_Result;
namespace DortaRo.OPClass
{
    /// <summary>
    /// 增量获取
    /// </summary>
    public class OPIncrementRefund : OPIncrement, IOPRefund
    {
        /// <summary>
        /// Backing field of Dr, the source row that Execute reads through DataCopy when it starts.
        /// </summary>
        private DataRow Dr_;

        /// <summary>
        /// 增量获取退款单
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="var"></param>
        /// <param name="obj"></param>
        /// <param name="men1"></param>
        /// <param name="opType"></param>
        /// <param name="dic_exit"></param>
        /// <param name="arr"></param>
        public void Execute(string connection, Type var, Object obj, MethodInfo men1, string opType, Dictionary<string, string> dic_exit, DortaRo.Common.threadList arr, bool is_Guard, Dictionary<string, bool> dic_Lock, Dictionary<string, ThreadRun> dic_thread, string exprie = "30", string webUrl = null)
        {
            DataTable dt = new DataTable();
            DataRow drs = dt.NewRow();


            // The loop reads and rewrites drs, the row DataCopy returns for Dr, so Dr must be set
            // before Execute is called.
            drs = DataCopy(Dr);

            // These values are captured once; each pass compares the row with them to notice that
            // it now describes another account or shop.
            string shopid = drs["店铺编号"].ToString();
            string dbname = drs["主帐号"].ToString();
            string optdbname = drs["操作帐号"].ToString();
            string plattype = drs["平台类型"].ToString();
            string key1 = drs["key1"].ToString();
            string key2 = drs["key2"].ToString();
            string key3 = drs["key3"].ToString();
            string key4 = drs["key4"].ToString();
            string syninterval = drs["同步间隔"].ToString();
            string docstatus = drs["单据状态"].ToString();

            string starttime = drs["开始时间"].ToString();
            string endtime = drs["结束时间"].ToString();
            int runCount = 0;
            string modeltype = "";

            string strMsg1 = "主账号{0},平台类型{1},操作类型{2},店铺编号{3},";

            // modeltype is the account, platform, operation and shop prefix put in front of this
            // thread's log messages.
            modeltype = string.Format(strMsg1, drs["主帐号"], drs["平台类型"], opType, drs["店铺编号"]);


            int intSynInterval = 10;
            // A non-numeric interval makes TryParse set 0, so the default of 10 is restored.
            if (!int.TryParse(syninterval, out intSynInterval))
                intSynInterval = 10;
            // blnSignal turns false only on an authorization failure and is never set back, so it
            // ends the thread after the current pass.
            bool blnSignal = true;
            ImportData importData = new ImportData();
            bool is_succ = false;
            while (true)
            {

                // Read again every pass because the finally block below rewrites these row fields;
                // 增量开始时间 wins over 开始时间 whenever the column exists and is not empty.
                starttime = drs["开始时间"].ToString();
                //判断是否有增量的开始时间
                if (drs.Table.Columns.Contains("增量开始时间") && !string.IsNullOrEmpty(drs["增量开始时间"].ToString()))
                {
                    starttime = drs["增量开始时间"].ToString();
                }

                endtime = drs["结束时间"].ToString();

                // If the main account, operator account, shop or key3 in the row no longer match
                // the captured values, the thread removes itself from arr, queues a mail with both
                // sets of values, logs, and exits without sleeping.
                if (dbname != drs["主帐号"].ToString() || optdbname != drs["操作帐号"].ToString() || shopid != drs["店铺编号"].ToString() || key3 != drs["key3"].ToString())
                {
                    string strMsg = "";

                    string strMsgDr_dr = "dr(主帐号:{0},操作帐号:{1},店铺编号:{2},key1:{3},key2:{4},key3:{5},key4:{6}),变量(主帐号:{7},操作帐号:{8},店铺编号:{9},key1:{10}:key2:{11},key3:{12},key4:{13})";
                    strMsgDr_dr = string.Format(strMsgDr_dr,
                        drs["主帐号"].ToString(), drs["操作帐号"].ToString(), drs["店铺编号"].ToString(), drs["key1"].ToString(), drs["key2"].ToString(), drs["key3"].ToString(), drs["key4"].ToString(),
                        dbname, optdbname, shopid, key1, key2, key3, key4);

                    //发送邮件
                    threadList.Dispose(arr, dbname, shopid, opType);//从列表中移除该账号
                    Utils.InsertEmail(connection, dbname, shopid, strMsgDr_dr, out strMsg, null);

                    if (string.IsNullOrEmpty(strMsg))
                    {
                        strMsg = "邮件已发送";
                    }
                    Log.WriteLogs("", "", "OPRefunds.Execute", strMsgDr_dr + strMsg, Application.StartupPath + "\\DRChangeItem.log", false);
                    break;

                }


                //增加执行次数
                runCount = runCount + 1;
                // runCount only feeds this per-pass log line; key1 is logged under the label
                // appkey.
                Log.WriteLogs_Lock("", "", "OPRefunds.Execute", string.Format("主账号:{0},平台类型:{1},操作类型:{2},店铺编号:{3},appkey:{4},key2:{5},key3:{6},key4:{7},执行次数:【{8}】",
                    drs["主帐号"], drs["平台类型"], opType, drs["店铺编号"], drs["key1"], drs["key2"], drs["key3"], drs["key4"], runCount), Application.StartupPath + "\\同步退款单记录", true);
                //拆分获取多个状态的订单
                string[] sArray = docstatus.Split(',');
                RunMsg runMsg = new RunMsg();
                string authMsg = null;//授权错误信息
                try
                {
                    try
                    {
                        // Reset every pass. After the loop it is true only if no import in the
                        // pass failed.
                        is_succ = false;
                        bool passFailed = false;

                        // One GUID per pass is shared by authentication, every download call and
                        // every run message as the batch id.
                        string uuid = Md5.getGUID();
                        //如果obj是IAuthentication则是edb授权
                        if (obj is IAuthentication)
                        {
                            // Only objects implementing IAuthentication are authenticated, and a
                            // null result counts as success.
                            IAuthentication iAuth = obj as IAuthentication;
                            AuthenticationResult authentication = iAuth.Authenticate(drs, "退款订单", uuid);

                            if (authentication != null && !authentication.IsSuccess)
                            {
                                blnSignal = false;
                                authMsg = authentication.ErrorMessage;
                            }
                        }

                        if (blnSignal)
                        {
                            // Convert.ToDateTime throws on text it cannot parse; the catch below
                            // logs it, and the pass still sleeps.
                            starttime = getIncrementTime(starttime);
                            DateTime start = Convert.ToDateTime(starttime);
                            DateTime end = Convert.ToDateTime(endtime);

                            // The windows are walked in order, so after the pass the row's 开始时间
                            // and 结束时间 hold the last window reached.
                            List<IncrementDateTime> lstIncrDT = splitDateTime(start, end);

                            foreach (var iDT in lstIncrDT)
                            {
                                string startT = iDT.StartTime;
                                string endT = iDT.EndTime;

                                //循环账号的订单状态
                                foreach (string ss in sArray)
                                {
                                    // The window and the incremental mode are written into drs so
                                    // that the row passed to the call carries the current range.
                                    drs["同步方式"] = "增量";
                                    drs["开始时间"] = startT;
                                    drs["结束时间"] = endT;
                                    string declareModel = drs["同步方式"].ToString();
                                    string startModel = drs["开始时间"].ToString();
                                    string endModel = drs["结束时间"].ToString();
                                    DataSet ds = new DataSet();
                                    try
                                    {

                                        Refund_Result rr = new Refund_Result();

                                        // Each comma-separated status from 单据状态 is trimmed and
                                        // passed as the fourth argument; for example "a, b" gives
                                        // two calls per window, with a and with b.
                                        var args = new object[] { drs, rr, uuid, ss.Trim() };
                                        string starttimecs = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");


                                        // Reflection copies by-ref and out arguments back into
                                        // args, so the result object is read from args[1] after
                                        // the call.
                                        ds = (DataSet)men1.Invoke(obj, args);
                                        rr = (Refund_Result)args[1];
                                        // The authorization-code error stops every remaining
                                        // status and window: this break leaves the status loop,
                                        // and the blnSignal check after it leaves the window loop.
                                        if (!string.IsNullOrEmpty(rr.errmsg) && rr.errmsg.Equals("授权码填写错误"))
                                        {
                                            blnSignal = false;
                                            break;
                                        }
                                        string startTimeModel = startModel;
                                        {
                                            string modelType = declareModel != "增量" ? "普通" : declareModel;
                                            string endTimeModel = endModel;

                                            string[] fileNameList;
                                            // The import assigns rr.errmsg through its out
                                            // parameter, so the download's error text is replaced
                                            // by the import's.
                                            string strSuccess = importData.ImportRefundsTradeData(connection, ds, null, rr.filepath, plattype, shopid, dbname, optdbname, uuid, opType, is_Guard ? "1" : "0", out rr.errmsg, out fileNameList, null);

                                            string endtimecs = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");

                                            runMsg.Dr = drs;
                                            runMsg.EndTime = endTimeModel;
                                            runMsg.ExcuteEndTime = endtimecs;
                                            runMsg.StartTime = startTimeModel;
                                            runMsg.ExcuteStartTime = starttimecs;
                                            runMsg.fileNameList = fileNameList;
                                            runMsg.ExcuteRunMsg = blnSignal ? rr.runmsg : "授权码填写错误,停止同步执行!";
                                            runMsg.runbatch = uuid;
                                            runMsg.RunModel = modelType;

                                            string debugMsg = null;
                                            // && binds tighter than ||, so success needs an empty
                                            // error together with a result that contains 成功 or
                                            // 下载0.
                                            if (string.IsNullOrEmpty(rr.errmsg) && strSuccess.ToString().Contains("成功") || string.IsNullOrEmpty(rr.errmsg) && strSuccess.ToString().Contains("下载0"))
                                            {
                                                runMsg.ExcuteMsg = strSuccess;
                                                runMsg.Success = "成功";
                                                importData.InsertTradeRunMsg(connection, runMsg, opType, out debugMsg, webUrl);
                                                is_succ = !passFailed;
                                            }
                                            else
                                            {
                                                // A failure holds for the rest of the pass: with
                                                // statuses a,b, a failing and b succeeding still
                                                // leaves is_succ false, because the success branch
                                                // checks passFailed.
                                                is_succ = false;
                                                passFailed = true;
                                                runMsg.ExcuteMsg = strSuccess + rr.errmsg;
                                                runMsg.Success = "失败";
                                                importData.InsertTradeRunMsg(connection, runMsg, opType, out debugMsg, webUrl);
                                            }
                                            if (!string.IsNullOrEmpty(debugMsg))
                                            {
                                                Log.WriteLogs("", "", "", modeltype + string.Format("同步退款单{0}{1}", rr.errmsg, debugMsg), Application.StartupPath + "\\runinsertdebug.log", false);
                                            }
                                        }
                                    }
                                    finally
                                    {
                                        // Runs after every status call even when the download or
                                        // import throws, so the DataSet is disposed and
                                        // ZendazoDataCheck.LockFree gets dic_Lock each time.
                                        if (ds != null)
                                            ds.Dispose();
                                        ZendazoDataCheck.LockFree(drs, dic_Lock);
                                    }
                                }
                                if (!blnSignal)
                                    break;
                                //修改下门的增量开始时间
                                string countIncrementStartTime = null;
                                // Stores the window end as the next incremental start once all
                                // statuses are done, unless an import of the pass failed.
                                if (!passFailed)
                                    ExcuteSql.UpdateIncrementTime(connection, drs["主帐号"] + ".", drs["店铺编号"].ToString(), endT, opType, out countIncrementStartTime);
                            }
                        }
                    }
                    catch (Exception ee)
                    {
                        // An exception skips the remaining windows and statuses of the pass; it is
                        // logged, and the finally block still sleeps and updates the times.
                        Log.WriteLogs("", "", "错误", modeltype + "\r\n:" + ee.ToString() + "\r\nSource:" + ee.Source + "\r\nTargetSite:" + ee.TargetSite + "\r\nData:" + ee.Data, Application.StartupPath + "\\rundebug.log", false);
                    }
                }
                finally
                {
                    //执行成功/失败都睡眠同步间隔的分钟数
                    if (blnSignal)
                    {
                        // The interval is in minutes, so the default of 10 sleeps 600,000 ms. IsVM
                        // skips the wait because that mode runs a single pass.
                        if (IsVM == false)
                        {
                            Thread.Sleep(intSynInterval * 1000 * 60);
                        }
                        // On success the incremental start moves to the end time read at the top
                        // of the pass and 结束时间 becomes now, so the next pass starts where this one
                        // stopped.
                        if (is_succ)
                        {
                            ZendazoDataCheck.UpdateRowSource(drs, "增量", "同步方式");
                            ZendazoDataCheck.UpdateStartEndDate(drs, intSynInterval);
                            string nowTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            ZendazoDataCheck.UpdateRowSource(drs, endtime, "增量开始时间");
                            ZendazoDataCheck.UpdateRowSource(drs, nowTime, "结束时间");

                            Log.WriteLogs("", "", "", string.Format(":{0}{1} 账号:{2} 平台:{3} 店铺:{4};现在增量开始时间{5};现在结束时间{6};原来增量开始时间：{7};原来结束时间：{8}",
                            authMsg, opType, dbname, plattype, shopid, endtime, nowTime, starttime, endtime), string.Format("{0}\\{1}.log", Application.StartupPath,
                            "线程修改增量间隔时间_增量获取退款单"), false);
                        }
                        else if (!is_succ)
                        {
                            // On failure only 结束时间 moves to now and 增量开始时间 is left as it was, so
                            // the next pass covers the failed span again.
                            ZendazoDataCheck.UpdateRowSource(drs, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "结束时间");
                        }
                    }
                }

                //授权信息不匹配,跳出该循环结束线程
                if (!blnSignal)
                {
                    // The failure record for an authorization stop uses the current time for every
                    // time field and a fresh batch id.
                    runMsg = new RunMsg();
                    runMsg.Dr = drs;
                    runMsg.EndTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    runMsg.ExcuteEndTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    runMsg.ExcuteStartTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    runMsg.StartTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    runMsg.RunModel = drs["同步方式"].ToString() != "增量" ? "普通" : drs["同步方式"].ToString();
                    runMsg.runbatch = Md5.getGUID();
                    runMsg.Success = "失败";
                    runMsg.ExcuteMsg = "授权码填写错误,停止同步执行!";
                    runMsg.ExcuteRunMsg = authMsg;
                    runMsg.fileNameList = null;

                    string debugMsg = null;
                    importData.InsertTradeRunMsg(connection, runMsg, opType, out debugMsg, null);//插入线程执行失败状态
                    Log.WriteLogs("", "", "", string.Format("授权错误!停止执行{0}{1} 主账号:{2} 平台类型:{3} 店铺编码:{4}", authMsg, opType, dbname, plattype, shopid),
                        string.Format("{0}\\{1}.log", Application.StartupPath, opType), false);

                    threadList.Dispose(arr, drs, opType);
                    break;
                }

                //判断是否守护中停止
                if (RunList.stopRun(dic_exit, drs, opType))
                {
                    // When RunList.stopRun returns true for this row and opType, the thread
                    // removes itself from arr and exits.
                    threadList.Dispose(arr, drs, opType);
                    Log.WriteLogs("", "", "", modeltype + string.Format("{0:yyyy-MM-dd HH:mm:ss}:{1}停止执行!", System.DateTime.Now, opType), string.Format("{0}\\{1}.log", Application.StartupPath, opType), false);
                    break;
                }

                //判断是否是随时同步--如果是随时同步不允许循环此代码
                if (IsVM) break;
            }
        }

        /// <summary>
        /// Source row for Execute. Setting it after Execute has started does not affect the running
        /// loop, which already holds drs.
        /// </summary>
        public DataRow Dr
        {
            get
            {
                return Dr_;
            }
            set
            {
                Dr_ = value;
            }
        }
    }
}
