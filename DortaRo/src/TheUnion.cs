/*
 * Runs a scheduled, per-shop download of Alipay reconciliation bills and logs each step.
 * OPPayAccount.ExecutePayAccount waits for a configured hour and authenticates the shop when the
 * platform object supports it. It then splits the date range into days and gets page ranges
 * through a reflected GetPageSplit call. When the error text says there are too many results, it
 * splits the slice again into hours and then minutes. Each page range is downloaded through the
 * reflected men1 method, imported by InsertData and recorded as a run message. The shop row's
 * 开始时间/结束时间 columns carry the current slice, so they must be set before each page-split and
 * download call. TaskList, APIRestParameters and IncrementTypeItem only hold values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;
using System.Configuration;
using System.Threading;
using DortaRo.Common;

namespace DortaRo
{
    /// <summary>
    /// 已归集的记录
    /// </summary>
    public class TaskList
    {
        public string TaskId;
        public string WebUrl;

        public string FunType; //功能类型，订单、商品

        /// <summary>
        /// Backing field for dr. The property only stores and returns this row, with no check.
        /// </summary>
        private System.Data.DataRow _dr;

        /// <summary>
        /// 记录
        /// </summary>
        public System.Data.DataRow dr
        {
            get { return _dr; }
            set { _dr = value; }
        }
    }
}

namespace DortaRo.OPClass
{
    /// <summary>
    /// 支付宝对账模式
    /// </summary>
    public class OPPayAccount
    {
        /// <summary>
        /// This loop runs forever for one shop. Each pass waits for the configured hour, then
        /// splits the configured range into days and downloads and imports each slice. It ends when
        /// authorisation fails or a stop is requested.
        /// </summary>
        public void ExecutePayAccount(string connection, DataRow drShop, object obj, System.Reflection.MethodInfo men1, string opType,Dictionary<string,string> dic_exit,threadList arr,string webUrl=null,System.Type var=null)
        {
            int intervalMinute = 10;
            bool right = true;
            string execMsg = string.Empty;
            // Shared by every page-split call and every InsertTradeRunMsg call in a pass. Each of
            // those calls overwrites it, so it only holds the latest message.
            string errmsg = string.Empty;
            //生成批次号
            string runbatch = Md5.getGUID();
            //间隔时间
            int.TryParse(drShop["同步间隔"].ToString(), out intervalMinute);
            //同步时间
            string exectime = ConfigurationManager.AppSettings["execTime"];
            // Read once, before the loop. Every pass restarts from this original range, even
            // though the slice loops overwrite the row's 开始时间/结束时间 columns.
            string StartTime = drShop["开始时间"].ToString();
            string EndTime = drShop["结束时间"].ToString();

            DataSet dsdetail = new DataSet();
            ImportData idata = new ImportData();
            // One iteration is one pass: wait for the hour, run the work, sleep for the sync
            // interval, then check for a stop request.
            while (true)
            {
                try
                {
                    try
                    {
                        // Polls the clock until the current hour equals the configured execTime.
                        while (true)
                        {
                            string hour = DateTime.Now.Hour.ToString();
                            // An empty or missing execTime setting falls back to hour "3".
                            exectime = string.IsNullOrEmpty(exectime) ? "3" : exectime;


                            // DateTime.Now.Hour.ToString() gives "0" to "23" with no leading zero.
                            // A configured value such as "03" is matched against the padded hour.
                            if (hour == exectime.Trim() || hour.PadLeft(2, '0') == exectime.Trim())
                            {
                                break;
                            }
                            else
                            {
                                // Checks once a minute. If a pass and its interval sleep both end
                                // inside the same hour, the next pass starts with no wait.
                                Thread.Sleep(1000 * 60);
                            }
                        }

                        //这里dt暂时无用
                        string dt = string.Empty;
                        try
                        {
                            //平台授权
                            if (obj is Interface.IAuthentication)
                            {
                                // Authentication runs only when the platform object implements
                                // IAuthentication. Other objects go straight to downloading.
                                Interface.IAuthentication authentication = obj as Interface.IAuthentication;
                                Interface.AuthenticationResult result = authentication.Authenticate(drShop, "支付宝对账单", runbatch);
                                // A null result counts as success. Only an explicit IsSuccess of
                                // false stops the shop.
                                if (result != null && !result.IsSuccess)
                                {
                                    //授权失败则不需要执行下去了
                                    right = false;
                                    execMsg = result.ErrorMessage;
                                }
                            }

                            // Once right is false, the code after the catch logs the failure and
                            // leaves the outer loop.
                            if (right)
                            {
                                DateTime dtStartTime = Convert.ToDateTime(StartTime); //开始时间
                                DateTime dtEndTime = Convert.ToDateTime(EndTime); //结束时间
                                //对start和end进行拆分
                                List<IncrementDateTime> lstDateTime = SplitDateTime.splitDateTime(dtStartTime, dtEndTime, new SplitDateTimeType().Day);

                                // Looked up by name as a public method on the supplied type. Its
                                // result is invoked for every slice at every split level.
                                MethodInfo ms = var.GetMethod("GetPageSplit");

                                for (int i = 0; i < lstDateTime.Count; i++)
                                {

                                    #region 按天拆分
                                    // Writes the slice into the shop row because
                                    // GetPayAccountSplitPage and GetPayAccountDS read the range
                                    // from these columns. For example, a three-day range gives
                                    // three passes of this loop, each with its own batch id.
                                    string start = lstDateTime[i].StartTime;
                                    string end = lstDateTime[i].EndTime;
                                    drShop["开始时间"] = start;
                                    drShop["结束时间"] = end;
                                    //生成批次号
                                    string db_execute_tasklist_batch = Md5.getGUID();
                                    //errormsg将封存报错信息,如果存在报错信息则不执行下面可以循环
                                    Dictionary<int, int> paySplitPos = GetPayAccountSplitPage(drShop, db_execute_tasklist_batch, ms, obj, out errmsg);
                                    //如果err_msg是不为空，说明在获取分页异常，需要拆分时间段增量下载
                                    if (!string.IsNullOrEmpty(errmsg) && (errmsg.Contains("查询总数超限") || errmsg.Contains("结果超过最大数量")))
                                    {

                                        #region 如果拆分下载时间间隔，依旧出现问题  继续拆分1小时下载
                                        //拆分比较 再小时
                                        List<IncrementDateTime> lstinrementDateTime = SplitDateTime.splitDateTime(Convert.ToDateTime(lstDateTime[i].StartTime), Convert.ToDateTime(lstDateTime[i].EndTime), new SplitDateTimeType().Hour);
                                        // Re-splits a day whose page split failed on a
                                        // too-many-results message into hour slices. Each hour
                                        // slice gets its own batch id and overwrites the row's
                                        // range.
                                        for (int j = 0; j < lstinrementDateTime.Count; j++)
                                        {
                                            //生成批次号
                                            string batch = Md5.getGUID();
                                            string starttime = lstinrementDateTime[j].StartTime;
                                            string endtime = lstinrementDateTime[j].EndTime;
                                            drShop["开始时间"] = starttime;
                                            drShop["结束时间"] = endtime;

                                            //errormsg将封存报错信息,如果存在报错信息则不执行下面可以循环
                                            Dictionary<int, int> paySplitPos2 = GetPayAccountSplitPage(drShop, batch, ms, obj, out errmsg);
                                            //如果err_msg是不为空，说明在获取分页异常，需要拆分时间段增量下载
                                            if (!string.IsNullOrEmpty(errmsg) && (errmsg.Contains("查询总数超限") || errmsg.Contains("结果超过最大数量")))
                                            {
                                                #region 如果拆分下载时间间隔，依旧出现问题  继续拆分1分钟下载

                                                //拆分比较 再分钟
                                                List<IncrementDateTime> lstinrementDateTimeList = SplitDateTime.splitDateTime(Convert.ToDateTime(lstinrementDateTime[j].StartTime), Convert.ToDateTime(lstinrementDateTime[j].EndTime), new SplitDateTimeType().Minute);
                                                // Minute level, the last split level. Any error here
                                                // is only logged.
                                                for (int k = 0; k < lstinrementDateTimeList.Count; k++)
                                                {
                                                    //生成批次号
                                                    string batch1 = Md5.getGUID();
                                                    string starttime1 = lstinrementDateTimeList[k].StartTime;
                                                    string endtime1 = lstinrementDateTimeList[k].EndTime;
                                                    drShop["开始时间"] = starttime1;
                                                    drShop["结束时间"] = endtime1;

                                                    //errormsg将封存报错信息,如果存在报错信息则不执行下面可以循环
                                                    Dictionary<int, int> paySplitPos3 = GetPayAccountSplitPage(drShop, batch1, ms, obj, out errmsg);
                                                    //如果err_msg是不为空，说明在获取分页异常
                                                    if (!string.IsNullOrEmpty(errmsg))
                                                    {
                                                        // The run record keeps the day range as its start
                                                        // and end, and the failing minute range appears only
                                                        // in the message text.
                                                        idata.InsertTradeRunMsg(connection, GetRM(lstDateTime[i].StartTime, lstDateTime[i].EndTime, string.Format("获取开始时间{0}至结束时间{1}分页时异常，异常信息{2};", lstinrementDateTimeList[k].StartTime, lstinrementDateTimeList[k].EndTime, errmsg), batch1, false, drShop), opType, out errmsg, webUrl);
                                                    }
                                                    else
                                                    {
                                                        // A null or empty page map means nothing is
                                                        // downloaded for this slice, and no run record is
                                                        // written.
                                                        if (paySplitPos3 != null && paySplitPos3.Count > 0)
                                                        {
                                                            GetPayAccountDS(connection, drShop, paySplitPos3, batch1, men1, obj, opType, dt, webUrl);
                                                        }
                                                    }

                                                }
                                                #endregion
                                            }
                                            else
                                            {
                                                // The hour slice failed for some other reason, so it
                                                // is logged instead of split further.
                                                if (!string.IsNullOrEmpty(errmsg))
                                                {
                                                    idata.InsertTradeRunMsg(connection, GetRM(lstDateTime[i].StartTime, lstDateTime[i].EndTime, string.Format("获取开始时间{0}至结束时间{1}分页时异常，异常信息{2};", lstinrementDateTime[j].StartTime, lstinrementDateTime[j].EndTime, errmsg), batch, false, drShop), opType, out errmsg, webUrl);
                                                }
                                                else
                                                {
                                                    if (paySplitPos2 != null && paySplitPos2.Count > 0)
                                                    {
                                                        GetPayAccountDS(connection, drShop, paySplitPos2, batch, men1, obj, opType, dt, webUrl);
                                                    }
                                                }
                                            }

                                        }
                                        #endregion
                                    }
                                    else
                                    {
                                        // The day-level error record is tagged with the pass batch
                                        // runbatch, not the day's own batch id.
                                        if (!string.IsNullOrEmpty(errmsg))
                                        {
                                            idata.InsertTradeRunMsg(connection, GetRM(lstDateTime[i].StartTime, lstDateTime[i].EndTime, string.Format("获取开始时间{0}至结束时间{1}分页时异常，异常信息{2};", lstDateTime[i].StartTime, lstDateTime[i].EndTime, errmsg), runbatch, false, drShop), opType, out errmsg, webUrl);
                                        }
                                        else
                                        {
                                            if (paySplitPos != null && paySplitPos.Count > 0)
                                            {
                                                // Downloads and imports each page range, using the
                                                // day's batch id.
                                                GetPayAccountDS(connection, drShop, paySplitPos, db_execute_tasklist_batch, men1, obj, opType, dt, webUrl);
                                            }
                                        }
                                    }
                                    #endregion
                                } //for
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception, including one raised by the reflected download inside
                            // GetPayAccountDS, lands here. The remaining slices of the pass are
                            // skipped, and right stays unchanged.
                            string exceptionstr = string.Format("下载支付宝对账单异常：异常消息：{0},异常堆栈：{1}", ex.Message, ex.StackTrace);
                            Log.WriteLogs("ExecutePayAccount", "", "", exceptionstr, System.Windows.Forms.Application.StartupPath + "\\rundebug.log", false);
                        }

                        // Reached only when authentication failed. The run record uses the
                        // original range and the authentication error message.
                        if (!right)
                        {
                            idata.InsertTradeRunMsg(connection, GetRM(StartTime, EndTime, execMsg, runbatch, right, drShop), opType, out errmsg, webUrl);

                            //释放连接池列表中的对象
                            threadList.Dispose(arr, drShop, opType);

                            // Leaves the outer loop. The finally block still runs first, so the
                            // interval sleep happens before the method returns.
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Writes to a separate Alipay-specific log file, unlike the inner catch.
                        Log.WriteLogs("ExecutePayAccount", "", "", "下载支付宝对账单:" + ex.ToString(), System.Windows.Forms.Application.StartupPath + "\\rundebug_zhifubao.log", false);
                    }
                }
                finally
                {
                    if (dsdetail != null)
                        dsdetail.Dispose();

                    // Minutes come from the shop's 同步间隔 column. The sleep runs after every pass,
                    // including a failed one.
                    Thread.Sleep(1000 * 60 * intervalMinute);
                }

                // Checked only after the interval sleep, so a stop request can wait up to a full
                // interval plus the next wait for the hour.
                if (RunList.stopRun(dic_exit, drShop, opType))
                {
                    //释放连接池列表中的对象
                    threadList.Dispose(arr, drShop, opType);
                    break;
                }
            }
        }


        /// <summary>
        /// Builds the run-message record stored by InsertTradeRunMsg. The record is marked 成功 or 失败
        /// from right, and RunModel is fixed to 普通.
        /// </summary>
        private RunMsg GetRM(string startTime, string endTime, string execMsg, string runbattch, bool right, DataRow dr)
        {
            RunMsg srm = new RunMsg();
            srm.Dr = dr;
            srm.EndTime = endTime;
            // Both execution timestamps are set to the moment the record is built, so they are
            // equal to the second.
            srm.ExcuteEndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            srm.StartTime = startTime;
            srm.ExcuteStartTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            srm.fileNameList = null;
            srm.ExcuteRunMsg = execMsg;
            srm.runbatch = runbattch;
            srm.RunModel = "普通";
            srm.ExcuteMsg = execMsg;
            srm.Success = right == true ? "成功" : "失败";

            return srm;
        }

        /// <summary>
        /// Calls the platform's page-split method with (row, batch, error) and returns its map of
        /// page ranges. The reflected method reads the slice range from the row.
        /// </summary>
        private Dictionary<int, int> GetPayAccountSplitPage(DataRow dr, string runbatch, System.Reflection.MethodInfo PageSplit, object classObj, out string errmsg)
        {
            errmsg = string.Empty;

            try
            {
                // The third element is read back after the call. If the target method declares
                // that parameter as ref or out, reflection writes its final value into the array.
                object[] objArr = new object[3] { dr, runbatch, errmsg };
                //这里返回的字段 key作为起始页  value作为单页显示数量
                Dictionary<int, int> paySplitPos = (Dictionary<int, int>)PageSplit.Invoke(classObj, objArr);
                if (objArr[2] != null)
                    errmsg = objArr[2].ToString();

                // May return null when the target returns null. Callers check for that before
                // downloading.
                return paySplitPos;
            }
            catch (Exception)
            {

            }

            //到此为止如果还没返回页码分割位置，默认返回一个分页
            return new Dictionary<int, int> { { 0, 0 } };
        }

        /// <summary>
        /// Downloads each page range in dic through the reflected PayAccountM, imports the rows and
        /// writes one run record per range. The caller must first set 开始时间/结束时间 on the row.
        /// Exceptions thrown by the download are not caught here.
        /// </summary>
        private void GetPayAccountDS(string connection, DataRow drShop, Dictionary<int, int> dic, string runbatch, System.Reflection.MethodInfo PayAccountM, Object obj, string opType, string filepath = null, string webUrl = null)
        {
            InsertData idata = new InsertData();
            ImportData imp = new ImportData();

            // Each entry is passed as the third and fourth arguments. For example, {1, 50} with
            // 120 returned rows gives the message "获取1至50页的数据，共120条;" followed by any error text.
            foreach (KeyValuePair<int, int> kv in dic)
            {
                int countbill = 0;
                // Read from the row the caller just set, so the run record shows the slice being
                // downloaded.
                string start = drShop["开始时间"].ToString();
                string end = drShop["结束时间"].ToString();
                bool execResult = true;
                string ex_msg = string.Empty;
                string errmsg = string.Empty;

                // The sixth argument is read back after the call. execResult depends on the
                // download error or the ex_msg set by ImportPayAccount.
                object[] dr = new object[] { drShop, runbatch, kv.Key, kv.Value, filepath, ex_msg };
                //下载支付宝对账单
                DataSet ds = (DataSet)PayAccountM.Invoke(obj, dr);
                // The download's error text becomes both the failure flag source and the message
                // suffix. A later successful import can replace both.
                if (dr[5] != null) { ex_msg = dr[5].ToString(); errmsg = ex_msg; }

                //通过存储过程向数据库中导入数据
                if (ds != null && ds.Tables[0] != null)
                {
                    //导入订单
                    errmsg = idata.ImportPayAccount(connection, ds, drShop, "", null, out ex_msg, webUrl);
                    // countbill stays 0 when the download returns null.
                    countbill = ds.Tables[0].Rows.Count;
                }

                // Success depends only on the latest ex_msg. A download error text that the import
                // then cleared does not mark the record as failed.
                if (!string.IsNullOrEmpty(ex_msg))
                {
                    execResult = false;
                }

                // The record is tagged with the slice's batch id, so every page range of one slice
                // shares a batch.
                RunMsg runmsg = GetRM(start, end, string.Format("获取{0}至{1}页的数据，共{2}条;{3}", kv.Key, kv.Value, countbill, errmsg), runbatch, execResult, drShop);
                // ex_msg is reused as the out parameter here. It is reset at the top of the next
                // iteration.
                imp.InsertTradeRunMsg(connection, runmsg, opType, out ex_msg, webUrl);
            }
        }
    }
}

namespace DortaRo.Interface.PushMessage.Model
{
    /// <summary>
    /// Holds the settings for one REST request: server, database, platform, shop, status, time
    /// window and paging. Every value is a string.
    /// </summary>
    public class APIRestParameters
    {
        private string _serverAddress;

        private string _dbname;

        private string _platType;

        private string _shopId;

        private string _status;

        private string _pageNo;

        private string _pageSize;

        private string _startTime;

        private string _entTime;

        /// <summary>
        /// The constructor does not set this field, so it stays null until assigned through the
        /// property.
        /// </summary>
        private string _apiPlatParameters;

        public string serverAddress {
            get { return _serverAddress; }
            set { _serverAddress = value; }
        }

        public string dbname
        {
            get { return _dbname; }
            set { _dbname = value; }
        }

        public string platType
        {
            get { return _platType; }
            set { _platType = value; }
        }

        public string shopId
        {
            get { return _shopId; }
            set { _shopId = value; }
        }

        public string status
        {
            get { return _status; }
            set { _status = value; }
        }

        public string pageNo
        {
            get { return _pageNo; }
            set { _pageNo = value; }
        }

        public string pageSize
        {
            get { return _pageSize; }
            set { _pageSize = value; }
        }

        public string startTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }

        public string entTime
        {
            get { return _entTime; }
            set { _entTime = value; }
        }

        public string apiPlatParameters
        {
            get { return _apiPlatParameters; }
            set { _apiPlatParameters = value; }
        }

        /// <summary>
        /// The times come before the paging values in the parameter order, which differs from the
        /// field order. Callers must pass startTime and entTime before pageNo and pageSize.
        /// </summary>
        public APIRestParameters(string serverAddress, string dbname, string platType, string shopId, string status, string startTime, string entTime, string pageNo, string pageSize)
        {
            this.serverAddress = serverAddress;
            this.dbname = dbname;
            this.platType = platType;
            this.shopId = shopId;
            this.status = status;
            this.startTime = startTime;
            this.entTime = entTime;
            this.pageNo = pageNo;
            this.pageSize = pageSize;
        }
    }
}

namespace DortaRo.Cache
{
    /// <summary>
    /// Pairs one function type with the list of platform types it applies to.
    /// </summary>
    public class IncrementTypeItem
    {
        private string _funcType;

        /// <summary>
        /// Not initialised. PlatTypes returns null until a list is assigned.
        /// </summary>
        private List<string> _platTypes;

        public string FuncType
        {
            get { return _funcType; }
            set { _funcType = value; }
        }

        public List<string> PlatTypes
        {
            get { return _platTypes; }
            set { _platTypes = value; }
        }
    }
}
