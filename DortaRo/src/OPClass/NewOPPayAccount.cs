/*
 * Runs a repeating payment statement sync for one shop row. Each round checks for a stop, works
 * out a start time, optionally authenticates, and splits the range into day slices. For each slice
 * it asks the reflected GetPageSplit method for page ranges through GetPayAccountSplitPage, then
 * downloads and imports each range through GetPayAccountDS. When the error text reports too many
 * results, a slice is split further into hours and then minutes. The DataRow drShop is the shared
 * state: its start and end columns carry the current slice into the reflected calls, and its
 * incremental start and end move forward after a successful round.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Data;
using DortaRo.Common;
using WFPCSBase;
using System.Reflection;
using System.Windows.Forms;
using DortaRo.Interface;

namespace DortaRo.OPClass
{
    /// <summary>
    /// Has no fields; each call builds its own ImportData and InsertData helpers, so nothing
    /// carries over between calls except through drShop.
    /// </summary>
    public class NewOPPayAccount
    {
        /// <summary>
        /// Runs one shop's payment statement sync in a loop until the stop check fires or a run
        /// fails; drShop is changed in place as each slice is processed.
        /// </summary>
        public void ExecutePayAccount(string connection, DataRow drShop, object obj, MethodInfo men1, string opType, Dictionary<string, string> dic_exit, threadList arr, string webUrl = null, Type var = null)
        {
            int interval = 10;
            bool success = true;
            string message = string.Empty, errMessage = string.Empty;
            // Generated once per call, so every round's summary run message and any day-level
            // paging failure share this batch id, while each slice gets its own.
            string runbattch = Md5.getGUID();
            // A missing or non-numeric interval falls back to 10, giving a 10-minute sleep (60000
            // ms x 10) between rounds.
            if (!int.TryParse(drShop["同步间隔"].ToString(), out interval))
                interval = 10;
            DataSet dataSet = new DataSet();
            string endTime = drShop["结束时间"].ToString();//yyyy-MM-dd HH:mm:ss
            string runModel = drShop["同步方式"].ToString();
            ImportData impData = new ImportData();

            while (true)
            {
                try
                {
                    #region 定时停止
                    // Checked before any work in each round; after this break the finally block
                    // still sleeps one interval before the method returns.
                    if (RunList.stopRun(dic_exit, drShop, opType))
                    {
                        threadList.Dispose(arr, drShop, opType);
                        Log.WriteLogs("", "", "", "参数已关闭" + string.Format("{0:yyyy-MM-dd HH:mm:ss}:{1}停止执行!", DateTime.Now, opType), string.Format("{0}\\{1}.log", Application.StartupPath, opType), false);
                        break;
                    }
                    #endregion
                    // Reset each round because the catch block sets success to false without
                    // leaving the loop, so the next round is judged on its own outcome.
                    success = true;
                    string startTime = drShop["开始时间"].ToString();//yyyy-MM-dd HH:mm:ss

                    // When it is set, the stored incremental start overrides the plain start time.
                    if (drShop.Table.Columns.Contains("增量开始时间") && !string.IsNullOrEmpty(drShop["增量开始时间"].ToString()))
                    {
                        startTime = drShop["增量开始时间"].ToString();
                    }
                    // Re-read every round because the finally block writes a new end time into the
                    // row after a success. After an exception, this read instead sees the last
                    // slice end written by the slice loops.
                    endTime = drShop["结束时间"].ToString();//yyyy-MM-dd HH:mm:ss
                    string interval1 = drShop["订单延时时间"].ToString();
                    int padTime = 0;
                    // A non-numeric delay leaves padTime at 0, which getIncrementTime then raises
                    // to its 5-minute minimum.
                    int.TryParse(interval1, out padTime);

                    DateTime time = DateTime.Now;



                    string morn = "21:00";
                    string dine = "8:00";
                    // Parsing a time with no date gives that time on today's date, so the
                    // comparison below uses today's 21:00 and 08:00.
                    DateTime pm = DateTime.Parse(morn);
                    DateTime am = DateTime.Parse(dine);

                    Log.WriteLogs("ExecutePayAccount", "", "", "支付宝对账单:" + startTime + runModel, Application.StartupPath + "\\zhifubao.log", false);

                    // Between 21:00 and 08:00, a normal-mode start less than 12 hours old is moved
                    // back to now minus 12 hours, widening the window. At 23:00 with a start of
                    // 20:00, the start becomes 11:00.
                    if (time > pm || time < am)
                    {
                        // runModel is set to "增量" later in every round, so this widening can apply
                        // only on the first round of a call.
                        if (string.IsNullOrEmpty(runModel) || runModel == "普通")
                        {
                            // An unparsable start time throws here; the catch logs it and the loop
                            // goes on to another round after the finally sleep.
                            DateTime oldTime = Convert.ToDateTime(startTime);
                            if (DateTime.Now.AddHours(-12) < oldTime)
                            {
                                time = DateTime.Now;
                                time = time.AddHours(-12);
                                startTime = time.ToString("yyyy-MM-dd HH:mm:ss");
                            }
                        }
                    }


                    Log.WriteLogs("ExecutePayAccount", "", "", "支付宝对账单:" + startTime, Application.StartupPath + "\\zhifubao.log", false);







                    // From this point on the shop is always treated as incremental.
                    drShop["同步方式"] = "增量";
                    runModel = "增量";
                    string filepath = string.Empty;
                    bool aborted = false;
                    // Authentication runs only when obj implements IAuthentication. A null result
                    // is treated like a success, and only an explicit failure skips the slice
                    // work.
                    if (obj is IAuthentication)
                    {
                        IAuthentication authenObj = obj as IAuthentication;
                        AuthenticationResult authenResult = authenObj.Authenticate(drShop, "支付宝对账单", runbattch);
                        if (authenResult != null)
                        {
                            if (!authenResult.IsSuccess)
                            {
                                success = false;
                                message = authenResult.ErrorMessage;
                                aborted = true;
                            }
                        }
                    }

                    if (!aborted)
                    {
                        // Moves the start back by the delay, at least 5 minutes, so records that
                        // arrive late are still caught.
                        startTime = getIncrementTime(startTime, padTime);



                        DateTime startIncreTime = DateTime.Parse(startTime);
                        DateTime endIncreDateTime = DateTime.Parse(endTime);
                        // Day slices are tried first; only a slice that reports too many results
                        // is split into hours, and an hour that still does is split into minutes.
                        List<IncrementDateTime> listIncreTime = SplitDateTime.splitDateTime(startIncreTime, endIncreDateTime, new SplitDateTimeType().Day);
                        // Looked up once per round and reused for every slice. If no such method
                        // exists, the null pageSplit makes Invoke throw inside
                        // GetPayAccountSplitPage, which returns that message as a paging error.
                        MethodInfo pageSplit = var.GetMethod("GetPageSplit");

                        foreach (IncrementDateTime increTime in listIncreTime)
                        {

                            string startIncreNewTime = increTime.StartTime;
                            string endIncreNewTime = increTime.EndTime;

                            // The paging and download methods read the time range from these row
                            // fields, so they must be set before each call.
                            drShop["开始时间"] = startIncreNewTime;
                            drShop["结束时间"] = endIncreNewTime;

                            // Each day slice gets a new batch id, used both for paging and for the
                            // run messages of the pages it downloads.
                            string runBatch = Md5.getGUID();
                            // A reflection failure returns {0:0} with the exception message as
                            // the error, so that slice is handled as failed.
                            Dictionary<int, int> dic = GetPayAccountSplitPage(drShop, runBatch, pageSplit, obj, out errMessage);



                            //如果存在查询总数超限、结果超过最大数量，则对时间进行分割处理~
                            if (!string.IsNullOrEmpty(errMessage) && (errMessage.Contains("查询总数超限") || errMessage.Contains("结果超过最大数量")))
                            {
                                // The hour slices cover only the day slice that reported too many
                                // results; each one is paged again with its own batch id.
                                List<IncrementDateTime> listIncreDate = SplitDateTime.splitDateTime(Convert.ToDateTime(increTime.StartTime),
                                  Convert.ToDateTime(increTime.EndTime), new SplitDateTimeType().Hour);

                                foreach (IncrementDateTime increHourTime in listIncreDate)
                                {


                                    string runBatch1 = Md5.getGUID();
                                    string startIncreNewTime1 = increHourTime.StartTime;
                                    string endIncreNewTime1 = increHourTime.EndTime;

                                    drShop["开始时间"] = startIncreNewTime1;
                                    drShop["结束时间"] = endIncreNewTime1;

                                    Dictionary<int, int> dic1 = GetPayAccountSplitPage(drShop, runBatch1, pageSplit, obj, out errMessage);



                                    // Same check one level down. Minute slices are the last level,
                                    // so any error there counts as a failure, including a too-many
                                    // error.
                                    if (!string.IsNullOrEmpty(errMessage) && (errMessage.Contains("查询总数超限") || errMessage.Contains("结果超过最大数量")))
                                    {
                                        List<IncrementDateTime> listIncreMinute = SplitDateTime.splitDateTime(Convert.ToDateTime(increHourTime.StartTime),
                                 Convert.ToDateTime(increHourTime.EndTime), new SplitDateTimeType().Minute);

                                        foreach (IncrementDateTime increMinuteTime in listIncreMinute)
                                        {


                                            string runBatch2 = Md5.getGUID();
                                            string startIncreNewTime2 = increMinuteTime.StartTime;
                                            string endIncreNewTime2 = increMinuteTime.EndTime;

                                            drShop["开始时间"] = startIncreNewTime2;
                                            drShop["结束时间"] = endIncreNewTime2;

                                            Dictionary<int, int> dic2 = GetPayAccountSplitPage(drShop, runBatch2, pageSplit, obj, out errMessage);


                                            if (!string.IsNullOrEmpty(errMessage))
                                            {
                                                success = false;
                                                // The run message stores the day slice bounds as its
                                                // times and names the failing minute slice in the
                                                // text. The out argument then overwrites errMessage,
                                                // after it has been formatted in.
                                                impData.InsertTradeRunMsg(connection, GetRM(increTime.StartTime, increTime.EndTime, string.Format("获取开始时间{0}至结束时间{1}分页时异常，异常信息{2};", increMinuteTime.StartTime, increMinuteTime.EndTime, errMessage), runBatch2, false, drShop), opType, out errMessage, webUrl);
                                                message = string.Format("同步支付宝记录信息异常;开始时间{0},结束时间{1}", startIncreNewTime2, endIncreNewTime2);
                                                aborted = true;
                                                // This leaves only the minute loop; the aborted flag
                                                // then stops the hour loop and the day loop in turn.
                                                break;
                                            }
                                            else
                                            {
                                                // A null or empty page map means there is nothing to
                                                // download, and the slice counts as done.
                                                if (dic2 != null && dic2.Count > 0)
                                                {
                                                    if (!GetPayAccountDS(connection, drShop, dic2, runBatch2, men1, obj, opType, filepath, webUrl))
                                                    {
                                                        success = false;
                                                        message = string.Format("同步支付宝记录信息异常;开始时间{0},结束时间{1}", startIncreNewTime2, endIncreNewTime2);
                                                        aborted = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // At hour level, any error other than the two too-many
                                        // texts fails the slice; the aborted check below ends the
                                        // hour loop.
                                        if (!string.IsNullOrEmpty(errMessage))
                                        {
                                            success = false;
                                            impData.InsertTradeRunMsg(connection, GetRM(increTime.StartTime, increTime.EndTime, string.Format("获取开始时间{0}至结束时间{1}分页时异常，异常信息{2};", increHourTime.StartTime, increHourTime.EndTime, errMessage), runBatch1, false, drShop), opType, out errMessage, webUrl);
                                            message = string.Format("同步支付宝记录信息异常;开始时间{0},结束时间{1}", startIncreNewTime1, endIncreNewTime1);
                                            aborted = true;
                                        }
                                        else
                                        {
                                            if (dic1 != null && dic1.Count > 0)
                                            {
                                                // Runs only when the hour slice returned no error,
                                                // using the hour slice's own batch id.
                                                if (!GetPayAccountDS(connection, drShop, dic1, runBatch1, men1, obj, opType, filepath, webUrl))
                                                {
                                                    success = false;
                                                    message = string.Format("同步支付宝记录信息异常;开始时间{0},结束时间{1}", startIncreNewTime1, endIncreNewTime1);
                                                    aborted = true;
                                                }
                                            }
                                        }
                                    }

                                    if (aborted)
                                    {
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // Failing at day level stops the day loop but does not set
                                // aborted.
                                if (!string.IsNullOrEmpty(errMessage))
                                {
                                    success = false;
                                    // Unlike the hour and minute levels, the day-level failure is
                                    // recorded under the call-wide runbattch, not the slice's
                                    // runBatch.
                                    impData.InsertTradeRunMsg(connection, GetRM(increTime.StartTime, increTime.EndTime, string.Format("获取开始时间{0}至结束时间{1}分页时异常，异常信息{2};", increTime.StartTime, increTime.EndTime, errMessage), runbattch, false, drShop), opType, out errMessage, webUrl);
                                    message = string.Format("同步支付宝记录信息异常;开始时间{0},结束时间{1}", increTime.StartTime, increTime.EndTime);
                                    break;
                                }
                                else
                                {
                                    if (dic != null && dic.Count > 0)
                                    {
                                        if (!GetPayAccountDS(connection, drShop, dic, runBatch, men1, obj, opType, filepath, webUrl))
                                        {
                                            success = false;
                                            message = string.Format("同步支付宝记录信息异常;开始时间{0},结束时间{1}", increTime.StartTime, increTime.EndTime);
                                            break;
                                        }
                                    }
                                }
                            }

                            // Stops the day loop once an hour or minute slice has failed.
                            if (aborted)
                            {
                                break;
                            }
                        }
                    }

                    // Reached with success false after a refused authentication, any failed paging
                    // call or any failed page import.
                    if (!success)
                    {
                        // The summary uses this round's start time after the night widening and,
                        // unless authentication failed, after the delay adjustment. The end time
                        // is the one read at the top of the round.
                        impData.InsertTradeRunMsg(connection, GetRM(startTime, endTime, message, runbattch, false, drShop), opType, out errMessage, webUrl);
                        // On failure the thread waits one interval, releases its slot and leaves
                        // the loop; the finally block then waits a second interval.
                        Thread.Sleep(60000 * interval);
                        threadList.Dispose(arr, drShop, opType);
                        break;
                    }

                }
                catch (Exception ex)
                {
                    // No break here, so the loop continues. The finally block skips the row
                    // update, so the stored incremental start stays where it was for the next
                    // round.
                    success = false;
                    Log.WriteLogs("ExecutePayAccount", "", "", "下载支付宝对账单:" + ex.ToString(), Application.StartupPath + "\\rundebug_zhifubao.log", false);
                }
                finally
                {
                    if (dataSet != null)
                    {
                        dataSet.Dispose();
                    }
                    // Runs on every round, including the one that ends with break.
                    Thread.Sleep(60000 * interval);
                    // The next incremental start becomes the end of this round, and the end
                    // becomes now. The value written is the endTime read at the top of this round,
                    // not a slice end.
                    if (success)
                    {
                        DateTime time = DateTime.Now;
                        string endTime1 = time.ToString("yyyy-MM-dd HH:mm:ss");
                        ZendazoDataCheck.UpdateRowSource(drShop, endTime, "增量开始时间");
                        ZendazoDataCheck.UpdateRowSource(drShop, endTime1, "结束时间");
                    }
                }
            }
        }


        #region ExecutePayAccount公共片段
        /// <summary>
        /// Builds the run message record. Both execution timestamps come from the current time.
        /// RunModel is always "普通" whatever the round's mode, the message fills both message
        /// fields, and right maps to "成功" or "失败".
        /// </summary>
        private RunMsg GetRM(string startTime, string endTime, string execMsg, string runbattch, bool right, DataRow dr)
        {
            return new DortaRo.Common.RunMsg()
            {
                Dr = dr,
                EndTime = endTime,
                ExcuteEndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                StartTime = startTime,
                ExcuteStartTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                fileNameList = null,
                ExcuteRunMsg = execMsg,
                runbatch = runbattch,
                RunModel = "普通",
                ExcuteMsg = execMsg,
                Success = right ? "成功" : "失败"
            };
        }

        /// <summary>
        /// The invoked method fills the error message through its third argument, which reflection
        /// writes back into the array, hence ds1[2].
        /// </summary>
        private Dictionary<int, int> GetPayAccountSplitPage(DataRow dr, string runbatch, MethodInfo pageSplit, object classObj, out string errmsg)
        {
            // The out parameter must be assigned before it can be placed in the argument array, so
            // the reflected call receives an empty string in its third slot.
            errmsg = string.Empty;
            try
            {
                object[] ds1 = new object[] { dr, runbatch, errmsg };
                // Exceptions thrown by the invoked method arrive wrapped by reflection, which is
                // why the catch prefers InnerException's message. A return value of another type
                // fails the cast and is caught the same way.
                Dictionary<int, int> dicInterface = (Dictionary<int, int>)pageSplit.Invoke(classObj, ds1);
                // If the invoked method leaves a null in that slot, errmsg stays empty and the
                // result is treated as success.
                if (ds1[2] != null)
                {
                    errmsg = ds1[2].ToString();
                }
                return dicInterface;
            }
            catch (Exception ex)
            {
                errmsg = (ex.InnerException ?? ex).Message;
            }
            // Any exception gives one page range {0:0}, with its message as the error.
            return new Dictionary<int, int>() { { 0, 0 } };
        }

        /// <summary>
        /// Downloads and imports each page range for the slice currently set in drShop. Each range
        /// is fetched by invoking payAccountM with the row, batch id, first page, last page, file
        /// path and a message slot. The returned DataSet is imported, and one run message is
        /// written per range. The method returns false as soon as an import reports an error.
        /// </summary>
        private bool GetPayAccountDS(string connection, DataRow drShop, Dictionary<int, int> dic, string runbatch, MethodInfo payAccountM, object obj, string opType, string filepath, string webUrl = null)
        {
            InsertData insert = new InsertData();
            ImportData impData = new ImportData();
            bool success = true;
            // Each pair is one page range, key to value. A failed import stops the remaining pages
            // after its run message is written.
            foreach (KeyValuePair<int, int> dicItem in dic)
            {
                int count1 = 0;
                // These are the current slice bounds, because the caller writes them into the row
                // before each call.
                string startTime = drShop["开始时间"].ToString();
                string endTime = drShop["结束时间"].ToString();
                bool flag = true;
                string message = string.Empty, message1 = string.Empty;
                // The sixth slot starts empty, and whatever the invoked method writes there is not
                // read back.
                object[] ds = new object[6] { drShop, runbatch, dicItem.Key, dicItem.Value, filepath, message };
                DataSet dataSet1 = (DataSet)payAccountM.Invoke(obj, ds);

                if (dataSet1 != null)
                {
                    if (dataSet1.Tables[0] != null)
                    {
                        // The returned text is added to the run message as a summary; a non-empty
                        // out message marks the import as failed.
                        message1 = insert.ImportPayAccount(connection, dataSet1, drShop, "", null, out message, webUrl);
                        if (string.IsNullOrEmpty(message))
                        {
                            string message2 = string.Empty;
                            // The increment time moves forward only after a page imports without
                            // an error message.
                            ExcuteSql.UpdateIncrementTime(connection, drShop["主帐号"] + ".", drShop["店铺编号"].ToString(), endTime, opType, out message2);
                        }
                        else
                        {
                            flag = false;
                            success = false;
                        }
                    }
                }
                // A null dataSet1 throws here; the exception reaches the caller's catch.
                count1 = dataSet1.Tables[0].Rows.Count;
                // The row count of the first table is logged with the page range, and flag records
                // whether this page imported cleanly.
                RunMsg rm = GetRM(startTime, endTime, string.Format("获取{0}至{1}页的数据，共{2}条;{3}", dicItem.Key, dicItem.Value, count1, message1), runbatch, flag, drShop);
                impData.InsertTradeRunMsg(connection, rm, opType, out message, webUrl);

                // The break comes after the run message is written, so the failing page is always
                // logged before the remaining ranges are skipped.
                if (!success)
                {
                    break;
                }
            }
            return success;
        }

        /// <summary>
        /// Moves a start time back by a delay in minutes, with a floor of 5. A delay of 0, 3 or a
        /// negative number becomes 5, so 10:00 becomes 09:55; a delay of 20 turns 10:00 into 09:40.
        /// </summary>
        protected string getIncrementTime(string strTime, int frontTime)
        {
            DateTime time = Convert.ToDateTime(strTime);
            if (frontTime < 5)
                frontTime = 5;
            time = time.AddMinutes(-frontTime);
            // The "sss" specifier writes seconds padded to three digits, for example "08:30:005";
            // Convert.ToDateTime on the caller side then parses this value.
            strTime = time.ToString("yyyy-MM-dd HH:mm:sss");
            return strTime;
        }
        #endregion
    }
}
