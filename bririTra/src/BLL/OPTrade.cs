/*
 * Runs periodic order synchronisation for a single shop and, separately, a shared background push
 * of trades to the mall. Execute loads a plugin DLL by reflection, fills a parameter row from the
 * shop settings and starts an instance timer. On each tick, timer_Elapsed asks the plugin for page
 * ranges, calls its GetTrade per range, saves CSV copies, uploads through ClientTrade and logs a
 * run message. The static shop-state dictionary and thread list are shared by all instances, and a
 * tick only does work while SetShopListDic has marked its shop as executing. ThreadAbort clears
 * that shared state and stops the mall push, which ExecThreadToBus starts.
 */
#region Using
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using midetor.classlibrary;
using DortaRo.Common;
using System.Data;
using DortaRo;
using System.IO;
#endregion

namespace bririTra.BLL
{
    /// <summary> 
    /// 获取订单方法
    /// 执行订单获取,写入DataBase
    /// </summary>
    class OPTrade : DownInfoHandler
    {
        #region 属性
        private RichTextBox _rText;
        /// <summary>
        /// Execute reads this box into DownLoaderInfo and hands it to the plugin's RTxt property,
        /// so it has to be set before Execute is called.
        /// </summary>
        public RichTextBox rText
        {
            get { return _rText; }
            set { _rText = value; }
        }
        #endregion


        #region 单线程后台添加到商城
        public delegate void SetInfoEvengHandler(RichTextBox text, string msg);
        /// <summary>
        /// Raised on a System.Timers thread-pool thread, so a handler that touches the RichTextBox
        /// has to marshal the call to the control's UI thread.
        /// </summary>
        public static event SetInfoEvengHandler OnSetInfo;
        #region 属性
        private static RichTextBox rtxtBuss;
        /// <summary>
        /// Non-null from ExecThreadToBus until ThreadAbort clears it; TimerBus_Elapsed re-arms the
        /// timer only while this is set.
        /// </summary>
        private static Thread _ThreadBus;
        /// <summary>
        /// 后台添加线程
        /// </summary>
        public static Thread ThreadBus
        {
            get { return OPTrade._ThreadBus; }
            private set { OPTrade._ThreadBus = value; }
        }
        private static System.Timers.Timer _timerBus;
        private static System.Timers.Timer TimerBus
        {
            get { return OPTrade._timerBus; }
            set { OPTrade._timerBus = value; }
        }
        /// <summary>
        /// Interval of the mall push in minutes.
        /// </summary>
        private static int tradeBusSplit;
        /// <summary>
        /// 开始同步到商城
        /// </summary>
        /// <param name="timerSplit"></param>
        /// <param name="text"></param>
        public static void ExecThreadToBus(int timerSplit, RichTextBox text)
        {
            // A second call does nothing while a push is registered, even though the started
            // thread finishes right after arming the timer; only ThreadAbort resets this.
            if (ThreadBus == null)
            {
                rtxtBuss = text;
                // Zero falls back to 10 minutes, so 0 gives an interval of 10 × 60 × 1000 = 600000
                // ms.
                tradeBusSplit = timerSplit == 0 ? 10 : timerSplit;
                ThreadBus = new Thread(new ParameterizedThreadStart(ExecTradeToBus));
                ThreadBus.Start();
                
            }
        }
        /// <summary>
        /// 添加进商城线程
        /// </summary>
        /// <param name="obj"></param>
        private static void ExecTradeToBus(Object obj)
        {
            // The timer and its handler are created once, so repeated starts do not attach a
            // second Elapsed handler.
            if (TimerBus == null)
            {
                TimerBus = new System.Timers.Timer();
                TimerBus.Elapsed += new System.Timers.ElapsedEventHandler(TimerBus_Elapsed);
            }
            TimerBus.Interval = (tradeBusSplit * 60 * 1000);
            TimerBus.Start();
        }
        /// <summary>
        /// 执行添加进商城
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void TimerBus_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // The timer is stopped first so a slow push cannot overlap the next tick; it is
                // restarted in finally while the push thread is still held.
                TimerBus.Stop();
                // Each tick uses a new ClientTrade and reads its err field after the call to tell
                // failure from success.
                bririTra.DAL.ClientTrade oper = new bririTra.DAL.ClientTrade();
                DataSet ds = oper.TradeToBusiness();
                string msg = "";
                bool isErr = false;
                if (!string.IsNullOrEmpty(oper.err))
                {
                    MIDETORConfig.ErrorMsg = oper.err;
                    msg = oper.err;
                    isErr = true;
                }
                else
                {
                    if (ds != null && ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0)
                    {
                        // When there is no error, the message shown is the first cell of the first
                        // table after the server's header; an empty or missing result leaves the
                        // message empty.
                        msg = ds.Tables[1].Rows[0][0].ToString();
                    }
                }
                // The event is raised only when there are subscribers and a target box was
                // supplied.
                if (OnSetInfo != null && rtxtBuss != null)
                {
                    OnSetInfo(rtxtBuss, msg);
                }
            }
            catch
            {
            }
            finally
            {
                // After ThreadAbort has set ThreadBus to null, the timer stays stopped.
                if (ThreadBus != null)
                {
                    TimerBus.Interval =(tradeBusSplit * 60 * 1000);
                    TimerBus.Start();
                }
            }

        }
        #endregion

        #endregion


        #region 线程操作及同步中列表
        #region 事件1
        /// <summary>
        /// Lets the UI reflect whether a shop is running; SetNoExecShop raises it with false.
        /// </summary>
        public event SetTreeViewEventHandler OnSetTreeView;
        public delegate void SetTreeViewEventHandler(string shopId, bool isExecu);
        public void SetTreeView(string shopId, bool isExecu)
        {
            if (OnSetTreeView != null) OnSetTreeView(shopId, isExecu);
        }
        #endregion
        #region 事件2
        /// <summary>
        /// Raised with isErr true by SetMsg for every error message, and with false at the start of
        /// each active tick.
        /// </summary>
        public event SetTabPageEventHandler OnSetTabPage;
        public delegate void SetTabPageEventHandler(string shopId, bool isErr);
        public void SetTabPage(string shopId, bool isErr)
        {
            if (OnSetTabPage != null) OnSetTabPage(shopId, isErr);
        }
        #endregion

        #region 定义

        /// <summary>
        /// Shared by all instances: keyed by shop code, true means the shop should keep
        /// synchronising.
        /// </summary>
        private static Dictionary<string, Boolean> _ExecShopList;
        /// <summary>
        /// Registered threads, stored as threadList and used through ArrayList casts for Add,
        /// Remove, Clear and Count.
        /// </summary>
        private static threadList _thread;
        #endregion

        #region 属性
        public static Dictionary<string, Boolean> ExecShopList
        {
            get { return _ExecShopList; }
            private set { _ExecShopList = value; }
        }
        private static threadList InThread
        {
            get { return _thread; }
            set { _thread = value; }
        }
        #endregion

        #region 初始化
        /// <summary>
        /// 任务
        /// </summary>
        public static void Init()
        {
            ExecShopList = new Dictionary<string, bool>();
            InThread = new threadList();
        }
        #endregion

        #region 店铺执行状态操作

        #region 设置
        public static void SetShopListDic(string shopId, bool isExecu)
        {
            // The dictionary is created on demand, so a call before Init still works.
            if (ExecShopList == null) ExecShopList = new Dictionary<string, bool>();
            // Upsert: a repeated shop code overwrites its flag instead of throwing on Add.
            if (ExecShopList.ContainsKey(shopId)) ExecShopList[shopId] = isExecu;
            else ExecShopList.Add(shopId, isExecu);
        }
        #endregion

        #region 获取店铺状态

        /// <summary>
        /// Three states: 0 for an unknown shop, 1 for a shop marked false, 2 for a shop marked
        /// true; timer_Elapsed works only on 2.
        /// </summary>
        public static int ShopIsExec(string key)
        {
            if ((ExecShopList == null || !ExecShopList.ContainsKey(key))) return 0;
            return ExecShopList[key] ? 2 : 1;
        }
        #endregion
        #endregion


        #region 线程
        /// <summary>
        /// 判断线程是否存在
        /// </summary>
        /// <param name="threadName"></param>
        /// <returns></returns>
        public static bool ThreadExists(string threadName)
        {
            // The list is created on demand, so ThreadInsert can add after this check even if Init
            // was never called.
            if (InThread == null) InThread = new threadList();
            return threadList.ThreadExists(InThread, threadName);

        }
        /// <summary>
        /// 移除线程
        /// </summary>
        /// <param name="threadName"></param>
        /// <returns></returns>
        public static bool ThreadRemove(string threadName)
        {
            if (InThread == null)
            {
                return false;
            }
            Thread temp = null;
            // SetNoExecShop passes the shop code here, so a shop's thread is found by its Name
            // being equal to that code; only the first match is removed.
            foreach (Thread t in InThread)
            {
                if (t.Name == threadName)
                {
                    temp = t;
                    break;
                }
            }
            if (temp == null) return false;
            ((ArrayList)InThread).Remove(temp);
            return true;
        }
        /// <summary>
        /// 添加线程
        /// </summary>
        /// <param name="threadName"></param>
        public static Boolean ThreadInsert(Thread thread)
        {
            try
            {
                // A thread whose name is already registered is not added again, yet the call still
                // reports true.
                if (ThreadExists(thread.Name)) return true;
                ((ArrayList)InThread).Add(thread);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 停止所有线程
        /// </summary>
        /// <returns></returns>
        public static bool ThreadAbort()
        {
            try
            {
                // Each thread is aborted from a new helper thread, so one slow or blocking abort
                // does not hold up the loop.
                foreach (Thread t in InThread)
                {

                    Thread thread = new Thread(new ParameterizedThreadStart(Abort));
                    thread.Start(t);
                }
                ((ArrayList)InThread).Clear();
                // Clearing every shop flag makes any running tick take the stop branch at its end
                // and not re-arm its timer.
                ExecShopList.Clear();
                // Inner try so that a missing push thread (ThreadBus.Abort on null throws) still
                // lets the method return true.
                try
                {
                    if (TimerBus != null) TimerBus.Stop();
                    ThreadBus.Abort();
                    // Nulling this stops TimerBus_Elapsed from restarting the push timer and lets
                    // ExecThreadToBus start a new one.
                    ThreadBus = null;
                }
                catch
                {
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Takes the thread as object to fit ParameterizedThreadStart; abort errors are ignored.
        /// </summary>
        private static void Abort(Object obj)
        {
            try
            {
                ((Thread)obj).Abort();
            }
            catch { }
        }
        /// <summary>
        /// 检查是否有线程正在进行
        /// </summary>
        /// <returns>true 表示有进程在跑</returns>
        public static bool HasExecShop()
        {
            try
            {
                // True whenever any thread is registered, whatever its state.
                if ((InThread != null) && (((ArrayList)InThread).Count > 0)) return true;
                else return false;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #endregion


        #region 成员
        /// <summary>
        /// Set by Execute and read on every tick by timer_Elapsed, so an instance serves one shop;
        /// calling Execute again replaces them and starts another timer.
        /// </summary>
        DownLoaderInfo downInfo;
        System.Timers.Timer timer;
        DataRow dr_ShopList = null;
        //执行类型
        Type var = null;
        object obj;
        MethodInfo men1;
        string opType;
        int splitTime;
        /// <summary>
        /// When false, each page range gets a fresh batch id, and the deleted-order pass and
        /// incremental switch run after a successful tick.
        /// </summary>
        bool is_Guard = false;
        private bririTra.DAL.ClientTrade tradeOper;
        #endregion


        /// <summary>
        /// Marks the shop stopped in the shared dictionary, tells the UI, and drops its registered
        /// thread.
        /// </summary>
        private void SetNoExecShop(string shopId)
        {
            SetShopListDic(shopId, false);
            SetTreeView(shopId, false);
            ThreadRemove(shopId);
        }
        #region ExecuteO
        public void Execute(string strShopInfo, string startTime, int splitTime)
        {
            // Created before any SetMsg call, because SetMsg reports progress through this object.
            downInfo = new DownLoaderInfo();
            downInfo.rTxt = rText;
            //调用客户端程序，取得从淘宝下载回来的订单信息。
            ShopInfo shopInfo = BaseClass.ShopInfoParse(strShopInfo);
            string errMsg = "";
            string filePath = IOCtrl.GetDllFilePath() + shopInfo.DllName;
            // Checks run in order and only the first failure is reported: missing key, then
            // missing DLL name, then missing file.
            if (string.IsNullOrEmpty(shopInfo.Key1))
            {
                errMsg = "授权码为空!退出同步订单操作";
            }
            else if (string.IsNullOrEmpty(shopInfo.DllName))
            {
                errMsg = string.Format("[{0}]平台服务端配置错误!退出同步订单操作", shopInfo.Platform);
            }
            else if (!File.Exists(filePath))
            {
                errMsg = string.Format("[{0}]文件不存在!退出同步订单操作", filePath);
            }
            if (!string.IsNullOrEmpty(errMsg))
            {
                SetMsg(shopInfo.Code, true, errMsg);
                SetNoExecShop(shopInfo.Code);
                return;
            }
            else
            {

                // Only a type whose simple name is Trade is taken; the plugin is used through
                // reflection, with GetTrade fetched here and GetPageSplit looked up on each tick.
                var = GetTypeByClassName(filePath, "Trade");
                men1 = null;
                obj = null;
                if (var != null)
                {
                    obj = Activator.CreateInstance(var);
                    men1 = var.GetMethod("GetTrade");
                }
                // GetTypeByClassName returns null both on a failed load and on a missing type.
                if (var == null)
                {
                    SetMsg(shopInfo.Code, true, string.Format("[{0}]文件中未找到Trade类!退出同步订单操作", filePath));
                    SetNoExecShop(shopInfo.Code);
                    return;
                }
                // If the Trade class has no RTxt property, GetProperty returns null and this line
                // throws out of Execute.
                var.GetProperty("RTxt").SetValue(obj, rText, null);

                // The row is the single parameter object passed to the plugin and kept for every
                // later tick.
                dr_ShopList = BaseClass.GetSysDr();
                // Drops the last character of the database name, so "shopdb1" becomes "shopdb"; an
                // empty name makes Substring throw.
                dr_ShopList["主帐号"] = (midetor.classlibrary.MIDETORConfig.getDBname()).Substring(0, midetor.classlibrary.MIDETORConfig.getDBname().Length - 1);
                dr_ShopList["操作帐号"] = midetor.classlibrary.MIDETORConfig.LoginUsr;
                dr_ShopList["key1"] = shopInfo.Key1;
                dr_ShopList["key2"] = shopInfo.Key2;
                dr_ShopList["key3"] = shopInfo.Key3;
                dr_ShopList["key4"] = shopInfo.Key4;
                dr_ShopList["key5"] = shopInfo.Key5;
                dr_ShopList["key6"] = shopInfo.Key6;
                dr_ShopList["开始时间"] = startTime;
                // The first window ends at the moment Execute runs; the start comes from the
                // caller.
                dr_ShopList["结束时间"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                dr_ShopList["类"] = "Trade";
                dr_ShopList["方法"] = "GetTrade";
                dr_ShopList["文件"] = filePath;
                dr_ShopList["店铺编号"] = shopInfo.Code;
                dr_ShopList["平台类型"] = shopInfo.Platform;
                dr_ShopList["操作类型"] = "同步订单";
                // Starts as a full sync; the tick switches it to incremental once a page range has
                // uploaded without error.
                dr_ShopList["同步方式"] = "正常";
                dr_ShopList["订单状态"] = shopInfo.Status;

                opType = "同步订单";
                this.splitTime = splitTime;
                is_Guard = false;

                tradeOper = new bririTra.DAL.ClientTrade();
                // No Interval is set, so the first tick comes after the Timer default of 100 ms;
                // later intervals are set in timer_Elapsed.
                timer = new System.Timers.Timer();
                timer.Elapsed += new System.Timers.ElapsedEventHandler(timer_Elapsed);
                timer.Start();
            }
        }
        #endregion


        #region 执行订单
        /// <summary>
        /// One sync pass: the timer is stopped at once and re-armed at the end only if the shop is
        /// still marked executing, so passes never overlap.
        /// </summary>
        void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            #region 变量
            timer.Stop();
            Boolean isGet = true;
            string errMsg = null;
            string shopId = dr_ShopList["店铺编号"].ToString();
            #endregion
            #region //正在执行的线程
            // The shop must have been marked true through SetShopListDic; otherwise the tick falls
            // through to the stop branch below.
            if (ShopIsExec(shopId) == 2)
            {
                string platform = dr_ShopList["平台类型"].ToString();
                #region 定义变量
                
                string[] otherSplit = new string[] { "订单备注", "买家留言" };
                //执行状态
                string state = dr_ShopList["订单状态"].ToString();
                // The configured status is comma separated; "1,2" gives two passes, and an empty
                // status gives one pass shown as the default state.
                string[] multState = state.Split(',');

                SetTabPage(shopId, false);
                #endregion

                int pageSplit = splitTime;
                RunMsg runMsg = new RunMsg();

                string filepath_base = null;
                try
                {
                    Boolean readData = false;
                    // Batch id used when is_Guard is true, shared by all page ranges of this tick.
                    string runbatch = Md5.getGUID();
                    foreach (string status in multState)
                    {
                        // Key is the first page of a range, value the last page.
                        Dictionary<int, int> pageIdct = new Dictionary<int, int>();//开始和结束页码
                        int pagecount = 2;//没有获取过页数，默认2页

                        #region 获取分页
                        try
                        {
                            SetMsg(shopId, false, "开始获取从[" + dr_ShopList["开始时间"].ToString() + "]到[" + dr_ShopList["结束时间"].ToString() + "]时间内[" + (string.IsNullOrEmpty(status) ? "默认状态" : TradeState.ConvertState(status, platform)) + "]状态订单数量");
                            // Positions matter: index 1 (error text) and index 3 (page count) are
                            // read back after the call, which works when the plugin declares them
                            // as ref or out parameters, since Invoke writes those back into the
                            // array.
                            object[] parpag1 = { dr_ShopList, errMsg, status.Trim(), pagecount, pageSplit };
                            try
                            {
                                MethodInfo men_pag = var.GetMethod("GetPageSplit");
                                pageIdct = (Dictionary<int, int>)men_pag.Invoke(obj, parpag1);
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLogs("", "", "GetPageSplit", ex.ToString() + ex.Source + ex.TargetSite + ex.Data, Path.Combine(Application.StartupPath, "rundebug.log"));
                                SetMsg(shopId, true, string.Format("获取分页数据错误:{0}{1}{2}{3}", ex.ToString(), ex.Source, ex.TargetSite, ex.Data));
                            }
                            //读取页数
                            int.TryParse(parpag1[3].ToString(), out pagecount);
                            if (parpag1[1] != null) errMsg = parpag1[1].ToString();
                            // An authorisation error stops every remaining status and leads to the
                            // failure branch at the end of the tick.
                            if (!string.IsNullOrEmpty(errMsg) && errMsg.Contains("授权码填写错误"))
                            {
                                isGet = false;//停止执行
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLogs("", "", "GetPageSplit", ex.ToString() + ex.Source + ex.TargetSite + ex.Data, Path.Combine(Application.StartupPath, "rundebug.log"));
                            SetMsg(shopId, true, string.Format("获取分页数据错误:{0}{1}{2}{3}", ex.ToString(), ex.Source, ex.TargetSite, ex.Data));
                        }

                        // With no ranges returned or on failure, one range of page 1 to 1 is
                        // fetched, so at least one GetTrade call runs per status.
                        if (pageIdct.Count == 0) pageIdct.Add(1, 1);
                        int pagemax = 0;
                        // Highest last page across the ranges; {1:5, 6:10} gives 10.
                        foreach (KeyValuePair<int, int> kv in pageIdct)
                        {
                            if (pagemax < kv.Value) pagemax = kv.Value;
                        }
                        #endregion

                        SetMsg(shopId, false, "开始获取从[" + dr_ShopList["开始时间"].ToString() + "]到[" + dr_ShopList["结束时间"].ToString() + "]时间内[" + (string.IsNullOrEmpty(status) ? "默认状态" : TradeState.ConvertState(status, platform)) + "]状态订单");
                        foreach (KeyValuePair<int, int> kv in pageIdct)
                        {
                            try
                            {
                                // The current range is written into the shared row so the plugin's
                                // GetTrade reads it from there.
                                EdbDataCheck.UpdateRowSource(dr_ShopList, kv.Key.ToString(), "开始页码");
                                EdbDataCheck.UpdateRowSource(dr_ShopList, kv.Value.ToString(), "结束页码");
                                if (!is_Guard) runbatch = Md5.getGUID();
                                #region 调用客户端接口获取数据
                                Trade_Result result = new Trade_Result();
                                SetMsg(shopId, false, string.Format("开始获取第{0}到第{1}页订单数据", kv.Key.ToString(), kv.Value.ToString()));
                                // Index 1 carries the Trade_Result; it is read back from the array
                                // after Invoke.
                                object[] parpag = { dr_ShopList, result, runbatch, status.Trim(), is_Guard };//guardMan:guard方法的标示
                                string timeStart1 = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");//记录执行的开始时间
                                DataSet dsorDer = (DataSet)men1.Invoke(obj, parpag);
                                result = (Trade_Result)parpag[1];
                                filepath_base = result.filepath_base;
                                string filepath = result.filepath;
                                // Keeps a local CSV copy of the raw download before the upload; a
                                // null DataSet writes nothing.
                                CreateLocalCsv(filepath, dsorDer);
                                // Unlike the page-count check, this needs the exact error text,
                                // not just text containing it.
                                if (!string.IsNullOrEmpty(result.errmsg) && result.errmsg.Equals("授权码填写错误"))
                                {
                                    isGet = false;//停止执行
                                    // Leaves the page loop; the check after it then leaves the
                                    // status loop too.
                                    break;
                                }
                                #endregion
                                #region 记录执行时间

                                string timeEnd = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");//记录执行的结束时间

                                string excuteStart = dr_ShopList["开始时间"].ToString();
                                // Any mode other than "增量" is recorded as "普通".
                                string executeModel = dr_ShopList["同步方式"].ToString() != "增量" ? "普通" : dr_ShopList["同步方式"].ToString();
                                string excuteEnd = dr_ShopList["结束时间"].ToString();
                                string[] fileNameList = new string[10];
                                #endregion 记录执行时间
                                string execResult = "";
                                #region 上传数据
                                try
                                {
                                    SetMsg(shopId, false, string.Format("开始上传第{0}到第{1}页订单数据", kv.Key.ToString(), kv.Value.ToString()));
                                    // When err is empty, the reply's table 1 first cell is taken
                                    // as the result text.
                                    DataSet ds = tradeOper.TradeWrite(dsorDer, platform, shopId, runbatch);
                                    result.errmsg = tradeOper.err;
                                    if (string.IsNullOrEmpty(result.errmsg))
                                        execResult = ds.Tables[1].Rows[0][0].ToString();
                                    else
                                        execResult = result.errmsg;
                                }
                                catch (Exception ex)
                                {
                                    SetMsg(shopId, true, ex.Message + "\r\n" + tradeOper.err);
                                    result.errmsg = ex.Message + "\r\n" + tradeOper.err;
                                }
                                #endregion
                                #region 记录错误
                                runMsg.Dr = dr_ShopList;
                                runMsg.EndTime = excuteEnd;
                                runMsg.ExcuteEndTime = timeEnd;
                                runMsg.StartTime = excuteStart;
                                runMsg.ExcuteStartTime = timeStart1;
                                runMsg.fileNameList = fileNameList;
                                runMsg.ExcuteRunMsg = isGet ? result.runmsg : "授权码填写错误,停止同步执行!";
                                runMsg.runbatch = runbatch;
                                runMsg.RunModel = executeModel;
                                // Every page range writes one run message, success or failure;
                                // readData ends up reflecting only the last range.
                                if (string.IsNullOrEmpty(result.errmsg))
                                {
                                    runMsg.ExcuteMsg = execResult;
                                    runMsg.Success = "成功";//后台通过取没有错误来取成功日志
                                    tradeOper.InsertTradeRunMsg(runMsg, opType);
                                    readData = true;
                                    SetMsg(shopId, false, execResult);
                                }
                                else
                                {
                                    readData = false;
                                    runMsg.ExcuteMsg = result.errmsg;
                                    runMsg.Success = "失败";//后台通过取没有错误来取成功日志
                                    tradeOper.InsertTradeRunMsg(runMsg, opType);
                                    SetMsg(shopId, true, result.errmsg);
                                }
                                #endregion
                            }
                            finally
                            {

                            }
                        }
                        if (!isGet) break;
                    }
                    // Reads the deleted-order list, writes it next to the last download's base
                    // path, then asks the server to delete the batch named by the first row.
                    if (isGet && !is_Guard)
                    {
                        string errmsg = null;
                        DataSet ds = tradeOper.GetDelTradeList(dr_ShopList["主帐号"].ToString(), dr_ShopList["店铺编号"].ToString(), "读取", "");
                        errmsg = tradeOper.err;
                        string batchs = "";
                        // The list is the reply's table 1 (table 0 is the server's header).
                        if (ds != null && ds.Tables.Count > 1)
                        {
                            foreach (DataRow drs in ds.Tables[1].Rows)
                            {
                                batchs = drs["runbattch"].ToString();
                                break;
                            }
                            DortaRo.BaseExcute.WriteDelTradeList(ds.Tables[1], filepath_base + "订单明细", out errmsg);//创建空删除单 到updata Message            
                        }
                        tradeOper.GetDelTradeList(dr_ShopList["主帐号"].ToString(), dr_ShopList["店铺编号"].ToString(), "删除", batchs);
                        errmsg = tradeOper.err;
                    }
                    // The sync moves to incremental and the date window advances by pageSplit only
                    // when the last range uploaded without error.
                    if (isGet && readData && !is_Guard)
                    {
                        EdbDataCheck.UpdateRowSource(dr_ShopList, "增量", "同步方式");
                        EdbDataCheck.UpdateStartEndDate(dr_ShopList, pageSplit);
                    }
                }
                catch (Exception ex)
                {
                    // Any uncaught error in the pass is logged and shown, and the finally block
                    // still decides on re-arming.
                    Log.WriteLogs("", "", "错误", string.Format("{0}:{1}:{2}:{3}:{4}", ex.InnerException, ex, ex.Source, ex.TargetSite, ex.Data), Path.Combine(Application.StartupPath, "rundebug.log"));
                    SetMsg(shopId, true, string.Format("错误:{0}:{1}:{2}:{3}:{4}", ex.InnerException, ex.ToString(), ex.Source, ex.TargetSite, ex.Data));
                }
                finally
                {
                    // Re-arms only when there was no authorisation error and the shop is still
                    // marked true; splitTime of 5 gives 5 × 1000 × 60 = 300000 ms.
                    if (isGet && _ExecShopList.ContainsKey(shopId) && _ExecShopList[shopId])
                    {
                        SetMsg(shopId, false, "本次同步完成，下次同步将在" + (pageSplit) + "分钟后");
                        timer.Interval = splitTime * 1000 * 60;
                        timer.Start();
                    }
                }
            }
            #endregion
            #region 错误授权码
            // Authorisation failure: logs a failed run with errMsg as its detail, marks the shop
            // stopped and leaves the timer off.
            if (!isGet)
            {
                RunMsg runMsg = new RunMsg();
                runMsg.Dr = dr_ShopList;
                runMsg.EndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                runMsg.ExcuteEndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                runMsg.ExcuteStartTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                runMsg.StartTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                runMsg.RunModel = dr_ShopList["同步方式"].ToString() != "增量" ? "普通" : dr_ShopList["同步方式"].ToString();
                runMsg.runbatch = Md5.getGUID();
                runMsg.Success = "失败";//后台通过取没有错误来取成功日志
                runMsg.ExcuteMsg = "授权码填写错误,停止同步执行!";
                runMsg.ExcuteRunMsg = errMsg;
                runMsg.fileNameList = null;
                tradeOper.InsertTradeRunMsg(runMsg, opType);
                errMsg = tradeOper.err;
                Log.WriteLogs("", "", "", "授权错误!停止执行" + errMsg + opType, Path.Combine(Application.StartupPath, opType + ".log"));
                SetMsg(shopId, true, "授权错误!停止执行:" + errMsg + ":" + opType);
                SetNoExecShop(shopId);
                timer.Stop();
            }
            #endregion
            #region 设置不执行
            else if (!_ExecShopList.ContainsKey(shopId) || !_ExecShopList[shopId])
            {
                SetMsg(shopId, true, opType + "操作停止执行");
                SetNoExecShop(shopId);
                Log.WriteLogs("", "", "", string.Format("{0:yyyy-MM-dd HH:mm:ss}:{1}停止执行!", DateTime.Now, opType), Path.Combine(Application.StartupPath, opType + ".log"));
                timer.Stop();
            }
            #endregion

        }
        #region 创建csv
        /// <summary>
        /// 创建本地csv
        /// </summary>
        private void CreateLocalCsv(string path, DataSet ds)
        {
            try
            {
                // A null path makes EndsWith throw, which the empty catch swallows, so no file is
                // written.
                if (ds == null) return;
                // Name starts with a timestamp down to ten-thousandths of a second, so files from
                // separate calls rarely collide.
                string fileName = DateTime.Now.ToString("yyyyMMddHHmmssffff") + "同步订单" + MIDETORConfig.getDBname().Replace(".", "") + MIDETORConfig.LoginUsr;
                if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    path += Path.DirectorySeparatorChar;
                // Table 0 is saved with the suffix Order and table 1 with OrderDetail; further
                // tables are not saved.
                if (ds.Tables.Count > 0)
                {
                    IOCtrl.createCsv(ds.Tables[0], path, fileName + "Order");
                }
                if (ds.Tables.Count > 1)
                {
                    IOCtrl.createCsv(ds.Tables[1], path, fileName + "OrderDetail");
                }
            }
            catch { }
            finally
            {

            }
        }
        #endregion
        #region 设置显示消息
        /// <summary>
        /// Error messages also flag the shop's tab; every message goes through Progress using the
        /// downInfo set by Execute.
        /// </summary>
        private void SetMsg(string shopId, Boolean isErr, string msg)
        {
            if (isErr) SetTabPage(shopId, isErr);
            this.Progress(downInfo, 0, 0, msg, null, null, null, null);
        }
        #endregion

        #endregion
        #region 通过类名来获取类
        /// <summary>
        /// Returns the first type whose simple name matches, ignoring namespace; load or
        /// type-listing failures are logged and give null.
        /// </summary>
        private static Type GetTypeByClassName(string filePath, string className)
        {
            Type theType = null;
            try
            {
                Assembly assembly = Assembly.LoadFrom(filePath);
                foreach (Type type in assembly.GetTypes())
                {
                    if (type.Name == className)
                    {
                        theType = type;
                        break;
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLogs("", "", "", string.Format("类获取:{0}{1}{2}", filePath, className, ex.ToString()), Path.Combine(Application.StartupPath, "rundebug.log"));
            }
            return theType;
        }
        #endregion
    }
}
