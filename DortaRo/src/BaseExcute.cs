/*
 * Runs the scheduler for per-shop jobs read from one or more databases. ExcuteAllOp either hands
 * everything to BaseExcuteThreadPool or starts three threads: a daily file-cleanup thread, a
 * thread that starts one job-table poller per connection, and a thread that starts one paused-list
 * refresher per connection. The first time a poller sees a connection-and-job pair, it starts an
 * ExcuteRun loop for it; that loop reads and caches the shop rows, applies the include/except
 * function setting and calls GetTrade. GetTrade starts a LoadTradeDo worker per shop, keeps it in
 * arr, and LoadTradeDo loads the row's plugin class by reflection and calls the matching OP
 * handler. The guard methods scan arr and dic_threadState to drop finished workers and abort
 * overdue ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Text;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using MIDETORPublic;
using Newtonsoft.Json;
using DortaRo.Common;
using DortaRo.Common.ShopFunCon;
using DortaRo.OPClass;
using DortaRo.Interface;
namespace DortaRo
{
    /// <summary>
    /// Holds the shared state for every thread it starts: arr, dic_threadState, dic_exit, dic_Lock
    /// and the shop snapshots live on the instance, so the loops of all connections and jobs
    /// started from one instance see the same maps. ConfigPath and EventLog are stored on ExcuteSql
    /// instead, so they are shared with any other instance.
    /// </summary>
    public class BaseExcute
    {
        /// <summary>
        /// Job-type filter: ShopFunction and ExcuteAllOpRun pass it when listing connections, and
        /// invokeAllFunctions uses the FunType overload of GetAutoOp only when it is non-empty.
        /// </summary>
        private string funType;
        public string FunType
        {
            get { return funType; }
            set { funType = value; }
        }
        RunList rl = new RunList();       
        /// <summary>
        /// Indexed by RunDic.ThreadId in LoadTradeDo, which sets the entry to signal that a worker
        /// has finished or given up; the early returns there check it for null first.
        /// </summary>
        public ManualResetEvent[] _ManualEvents = null;
        /// <summary>
        /// Keys are connection plus job name. invokeAllFunctions adds a key just before starting
        /// that job's ExcuteRun loop and never removes it, so a key that is present means the loop
        /// was already started. The values are unused empty strings.
        /// </summary>
        private Dictionary<string, string> RunOpDic = new Dictionary<string, string>();
        /// <summary>
        /// Pause between ExcuteRun passes, 180000 ms = 3 minutes; invokeAllFunctions waits twice
        /// this, 6 minutes, between reads of the job table.
        /// </summary>
        private readonly int SleepTime = 180000;
        /// <summary>
        /// Used only by StopRunList, as the wait after each read of the paused list.
        /// </summary>
        private readonly int sys_SleepTime = 480000;//应用系统同步系统配置时间间隔为8分钟
        /// <summary>
        /// Every LoadTradeDo worker started by GetTrade, looked up by thread name. Additions and
        /// removals in this class take arr.SyncRoot, and the same list is handed to the handlers in
        /// LoadTradeDo.
        /// </summary>
        private threadList arr = new threadList();
        /// <summary>
        /// Keyed by worker thread name. This class never writes it: it is passed into several
        /// handlers in LoadTradeDo and read by the guards for ThreadRunTime and ThreadExprieTime.
        /// </summary>
        private Dictionary<string, ThreadRun> dic_threadState = new Dictionary<string, ThreadRun>();//存储线程的状态
        /// <summary>
        /// Keys are 功能 + 主帐号 + 店铺编号 concatenated, the same shape as GetTrade's worker names when
        /// the job equals 功能. StopRunList threads add and remove entries under lock (dic_exit), and
        /// the dictionary is passed to the handlers.
        /// </summary>
        public Dictionary<string, string> dic_exit = new Dictionary<string, string>();//存放已经暂停的功能号，用于按功能暂停店铺
        /// <summary>
        /// One entry per 主帐号, added as false by GetTrade under lock (dic_Lock) before a worker
        /// starts, so handlers given this map find the account present.
        /// </summary>
        private Dictionary<string, bool> dic_Lock = new Dictionary<string, bool>();
        /// <summary>
        /// Last column snapshot per worker name, written by CheckShopInfoChange; comparing against
        /// it decides whether GetTrade disposes a running worker.
        /// </summary>
        private Dictionary<string, string> dicCheckShopInfo = new Dictionary<string, string>();//店铺信息

        /// <summary>
        /// Loaded by ExcuteAllOp before any loop starts; if only ExcuteSingleOp is called it stays
        /// null and ExcuteRun applies no include/except filter.
        /// </summary>
        private ShopFunConModelCollection collection = null;
        /// <summary>
        /// Only the exact value IsRun sends ExcuteAllOp down the BaseExcuteThreadPool path.
        /// </summary>
        string vm = ConfigurationManager.AppSettings["IsVm"];
        /// <summary>
        /// Raw expiry setting, reread by the polling ThreadGuardByDic on each pass; an unparsable
        /// or zero value falls back to 360.
        /// </summary>
        string keyExprie = ConfigurationManager.AppSettings["keyExprie"];
        /// <summary>
        /// Lock object for the dic_threadState scan in the timer overload of ThreadGuardByDic, so
        /// only one call at a time runs that scan.
        /// </summary>
        string ThreadGuardLock = "LOCK";

        public BaseExcute()
        {
            // Replaces the handler held by ZendazoDataCheck each time an instance is built, so the
            // handler of the most recently constructed instance is the one in place.
            ZendazoDataCheck.downInfoHandler = new Common.DownInfoHandler();
        }
        /// <summary>
        /// 操作单个功能
        /// </summary>
        public void ExcuteSingleOp(string Optype, string dbname, string isservice, string version, string connection)
        {
            // Starts one foreground ExcuteRun loop for a single job and returns at once. The array
            // order Optype, dbname, isservice, version, connection must match the indices
            // ExcuteRun reads. Only the thread start is inside the try, so errors in the loop
            // itself are logged by ExcuteRun, not here.
            try
            {
                Thread thr = new Thread(new ParameterizedThreadStart(ExcuteRun));
                thr.Start(new string[5] { Optype, dbname, isservice, version, connection });
            }
            catch (Exception exp)
            {
                Log.WriteLogs("", "", "", "ExcuteSingleOp:" + exp.ToString() + "\r\nMessage" + exp.Message + "\r\nSource" + exp.Source + "\r\nStackTrace" + exp.StackTrace + "\r\nTargetSite" + exp.TargetSite, Application.StartupPath + @"\rundebug.log");
            }
        }
        /// <summary>
        /// 根据数据库设置执行所有的操作
        /// </summary>
        public void ExcuteAllOp(string dbname, string isservice, string version)
        {
            //更新配置
            ReadErrMessage.UpdateConfigMessage();
            // These refreshes run before any thread starts, so the loops begin with current
            // settings. They and the collection load sit outside the try, so a failure here ends
            // ExcuteAllOp before any thread is started.
            CheckInterfaceMessage.UpdateConfigMessage();

            CacheData.UpdateConfigMessage("TaobaoServerList", "xml");

            #region 功能配置
            // ExcuteRun reads this field on every pass, so a later ExcuteAllOp call replaces the
            // filter for all running loops.
            collection = ShopFunOperate.GetShopFunConModelCollection();
            #endregion
            try
            {
                if (vm == "IsRun")
                {
                    // In this mode all scheduling is left to BaseExcuteThreadPool, and none of the
                    // threads in the else branch are started.
                    BaseExcuteThreadPool tp = new BaseExcuteThreadPool();
                    tp.sys_version = version;//系统版本
                    SysInfo.Version = version;
                    tp.ExcuteAllOp_TP(dbname, isservice, version);
                }
                else
                {
                    //启动文件清理线程
                    Thread thrClearLocalDataOrLog = new Thread(new ThreadStart(ClearLocalDataOrLog))
                    {
                        Name = "ClearLocalDataOrLog"
                    };
                    // Only the cleanup thread is a background thread; the two threads started
                    // below are foreground and keep the process alive.
                    thrClearLocalDataOrLog.IsBackground = true;
                    thrClearLocalDataOrLog.Start();

                    SysInfo.Version = version;
                    Thread thr = new Thread(new ParameterizedThreadStart(ExcuteAllOpRun))
                    {
                        Name = "ExcuteAllOpRun"
                    };
                    // ExcuteAllOpRun and ShopFunction receive the same three values and append
                    // each connection string as a fourth element for the threads they start.
                    thr.Start(new string[3] { dbname, isservice, version });
                    Thread thrStopRunList = new Thread(new ParameterizedThreadStart(ShopFunction))
                    {
                        Name = "StopRunList"
                    };
                    thrStopRunList.Start(new string[3] { dbname, isservice, version });
                }
            }
            catch (Exception ex)
            {
                Log.WriteLogs("", "", "", ex.ToString() + ex.Source + ex.StackTrace + ex.TargetSite, Application.StartupPath + @"\ExcuteAllOp_err_rundebug.log");
            }
        }
        /// <summary>
        /// 处理过期数据，包括 UserData和还有专用的Log文件，**.txt
        /// </summary>
        public void ClearLocalDataOrLog()
        {
            // Runs forever, once a day: the finally sleeps 86400000 ms = 24 hours even after a
            // failure, so an exception only skips that day's pass. Day counts are reread from
            // configuration on each pass. A missing or non-numeric value falls back to 3, and a
            // configured 0 makes every file or directory created before now eligible.
            while (true)
            {
                DateTime tmStart = DateTime.Now;
                int dayCount_f = 0;
                int dayCount_d = 0;
                int deleteCount = 0;
                int deleteCountDir = 0;
                string idMessage = "";
                string fileLog = @Application.StartupPath + @"\clearlog";
                try
                {
                    if (!int.TryParse(ConfigurationManager.AppSettings["dayCount_f"], out dayCount_f))
                    {
                        dayCount_f = 3;
                        idMessage = string.Format("未配置dayCount_f，默认清理保留{0}天;",dayCount_f);
                    }
                    else
                    { idMessage = string.Format("已配置dayCount_f，清理保留{0}天;", dayCount_f); }
                    if (!int.TryParse(ConfigurationManager.AppSettings["dayCount_d"], out dayCount_d))
                    {
                        dayCount_d = 3;
                        idMessage += string.Format("未配置dayCount_d，默认清理保留{0}天;", dayCount_d);
                    }
                    else
                    { idMessage += string.Format("已配置dayCount_d，清理保留{0}天;", dayCount_d); }

                    // Step one moves *.txt files from the startup folder into Log, appending the
                    // time as HHmmssfff to the full name. For example, a.txt moved at 13:05:07.123
                    // becomes Log\a.txt130507123.txt before FileIO.NextFileName gets it. A file
                    // that cannot be moved is skipped silently and tried again the next day.
                    string[] filesLog = Directory.GetFiles(Application.StartupPath, "*.txt");
                    if (!Directory.Exists(Application.StartupPath + @"\Log")) Directory.CreateDirectory(Application.StartupPath + @"\Log");
                    FileInfo tmpFile;
                    foreach (var item in filesLog)
                    {
                        tmpFile = new FileInfo(item);
                        //移动原始日志到指定文件夹
                        try
                        {
                            tmpFile.MoveTo(FileIO.NextFileName(string.Format(@"{0}\Log\{1}{2}.txt", Application.StartupPath, tmpFile.Name,DateTime.Now.ToString("HHmmssfff")), "txt", 2));
                        }
                        catch (Exception)
                        {

                        }
                    }
                    //清理超期日志文件
                    filesLog = Directory.GetFiles(Application.StartupPath + @"\Log", "*.txt");
                    // Step two deletes Log\*.txt files whose creation time plus dayCount_f days is
                    // already past. With dayCount_f = 3, a file created at 08:00 is deleted by the
                    // first pass after 08:00 three days later. Failures are logged and not
                    // counted.
                    foreach (var item in filesLog)
                    {
                        tmpFile = new FileInfo(item);
                        if (tmpFile.CreationTime.AddDays(dayCount_f) < DateTime.Now)
                        {
                            try
                            {
                                File.Delete(item);
                                Log.WriteLogs("", "", "", "删除文件：" + item, fileLog);
                                deleteCount++;
                            }
                            catch
                            {
                                Log.WriteLogs("", "", "", "删除文件异常：" + item, fileLog);
                            }
                        }
                    }

                    //删除userData文件夹内指定日期以外的目录
                    string userData = Application.StartupPath + @"\UserData";
                    if (Directory.Exists(userData))
                    {
                        // Level 4 makes DeleteDirectory test the directories five levels below
                        // UserData, such as UserData\a\b\c\d\e; shallower folders are only walked,
                        // never deleted.
                        DeleteDirectory(userData, 4, dayCount_d, out deleteCountDir, fileLog);
                    }

                    DateTime tmplogEnd = DateTime.Now;
                    System.TimeSpan ts = tmplogEnd.Subtract(tmStart);
                    Log.WriteLogs("", "", "", string.Format("{5},开始时间{0},结束时间{1},耗时{2}秒,删除文件{3}个，删除目录{4}个", tmStart.ToString("yyyy-MM-dd HH:mm:fff"), tmplogEnd.ToString("yyyy-MM-dd HH:mm:fff"), ts.TotalSeconds.ToString(), deleteCount, deleteCountDir, idMessage), fileLog);
                }
                catch (Exception ex)
                {
                    Log.WriteLogs("", "", "", ex.ToString(), fileLog);
                }
                finally
                {
                    Thread.Sleep(86400000);
                }
            }
        }
        /// <summary>
        /// 按照文件创建时间删除目录
        /// </summary>
        /// <param name="path">目录</param>
        /// <param name="level">目录层级</param>
        /// <param name="dataCount">保留数据的天数 如保留7天，是那么dataCount设置7</param> 
        public void DeleteDirectory(string path,int level,int dataCount,out int deleteCount,string fileLog)
        {
            // Walks level directories down, then tests creation times. At level 0 each child of
            // path is compared against dataCount days; otherwise each child is recursed into with
            // level − 1 and its count is added. A failed delete is swallowed and not counted, and
            // an empty fileLog only turns off the per-directory log line. A negative level never
            // reaches 0, so it recurses until the directories run out.
            deleteCount = 0;
            int tmpDeleteCount = 0;
            DirectoryInfo tmpDir;
            string[] childrenDir = Directory.GetDirectories(path);
            foreach (var item in childrenDir)
            {
                if (level == 0)
                {
                    tmpDir = new DirectoryInfo(item);
                    if (tmpDir.CreationTime.AddDays(dataCount) < DateTime.Now )//设置文件时间
                    {
                        try
                        {
                            // Delete(true) removes the whole subtree, so directories below the
                            // tested level go with it.
                            tmpDir.Delete(true);
                            deleteCount++;
                            if (!string.IsNullOrEmpty(fileLog))
                            {
                                Log.WriteLogs("", "", "", "删除目录：" + item, fileLog);
                            }
                        }
                        catch
                        { }
                    }
                }
                else
                {
                    DeleteDirectory(item, level - 1, dataCount,out tmpDeleteCount, fileLog);
                    deleteCount = deleteCount + tmpDeleteCount;
                }
            }
        }
        /// <summary>
        /// Polling guard meant for its own thread. Every 10 minutes it drops stopped or aborted
        /// workers from arr and, between 10:00 and 19:59, aborts workers whose last run in
        /// dic_threadState is older than the expiry. The myObject argument is not read.
        /// </summary>
        public void ThreadGuardByDic(Object myObject)
        {
            int defaultExprie = 360;//平时默认6小时
            int expriedValue = 360;//平时默认6小时
            while (true)
            {
                // TryParse sets expriedValue to 0 when keyExprie is missing or not a number, and
                // the next check turns that into the 360 default. The value is then raised to 480
                // on the days GetExprieAlgorithm lists and floored at 360. Example: keyExprie 200
                // gives 360 on an ordinary day and 480 on a listed one.
                int.TryParse(this.keyExprie, out expriedValue);
                if (expriedValue == 0)
                {
                    expriedValue = defaultExprie;
                }
                expriedValue = GetExprieAlgorithm(expriedValue);
                if (expriedValue < 360) expriedValue = 360;

                try
                {
                    #region 过期处理，超时和超期处理
                    if (arr.Count > 0)
                    {
                        string strArr = "监控线程日志;守护线程正常执行，方法:ThreadGuardByDic; 线程总数量:" + arr.Count;
                        Log.WriteLogs("", "", "", strArr
                                  , Application.StartupPath + @"\MonitorWinService");
                    }


                    // Walking from the end means removing the current entry never shifts the
                    // entries still to be visited.
                    for (int i = arr.Count - 1; i >= 0; i--)
                    {
                        Thread thr = (Thread)arr[i];
                        if (thr != null && thr.Name != null)
                        {
                            // A finished worker is removed and skipped; because of the continue,
                            // no state line is logged for it.
                            if (thr.ThreadState == System.Threading.ThreadState.Stopped || thr.ThreadState == System.Threading.ThreadState.AbortRequested || thr.ThreadState == System.Threading.ThreadState.Aborted)
                            {
                                try
                                {
                                    lock (arr.SyncRoot)
                                    {
                                        arr.Remove(thr);
                                    }
                                    continue;
                                }
                                catch (Exception err)
                                {
                                    Log.WriteLogs("", "", "线程停止，重新启动" + thr.Name, "线程停止并移除下次重新开始,异常:StackTrace " + err.StackTrace + ";" + err.ToString(), Application.StartupPath + @"\ThreadGuard终止异常");
                                }
                            }
                            //处理超时,如在某个时间后，没有做任何操作，进入这个线程，直接杀死
                            StringBuilder strRes = new StringBuilder();
                            if (dic_threadState.ContainsKey(thr.Name))
                            {
                                string threadRunTime = string.Empty;
                                // A worker with no recorded run time is given a run time 30
                                // minutes before now.
                                if (!string.IsNullOrEmpty(dic_threadState[thr.Name].ThreadRunTime)) threadRunTime = dic_threadState[thr.Name].ThreadRunTime;
                                else threadRunTime = DateTime.Now.AddHours(-0.5).ToString("yyyy-MM-dd HH:mm:ss");
                                string runTime = threadRunTime;

                                int exprieTime = ThreadStateLook.getExprieTimeInt(runTime, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                strRes.Append(";线程的最后执行时间:" + dic_threadState[thr.Name].ThreadRunTime + ",当前过期时间" + expriedValue + ";原过期时间" + dic_threadState[thr.Name].ThreadExprieTime + ";计算后的过期时间:" + exprieTime + ";公式" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "-" + runTime);
                                // Aborting only happens while the hour is 10 through 19; outside
                                // that window overdue workers are only logged. Example with
                                // expriedValue 360: a worker whose computed age is 400 is aborted
                                // at 14:00 but left running at 21:00.
                                if ((expriedValue < exprieTime && (DateTime.Now.Hour > 9 && DateTime.Now.Hour < 20)))
                                {
                                    try
                                    {
                                        strRes.Append(@"线程过期，已经移除");
                                        // Join waits, outside the list lock and for at most a
                                        // minute, for the abort to finish before the thread is
                                        // taken out of arr: a worker that needs the lock to end,
                                        // or whose abort is deferred, holds up neither this guard
                                        // nor GetTrade.
                                        thr.Abort();
                                        thr.Join(60000);
                                        lock (arr.SyncRoot)
                                        {
                                            arr.Remove(thr);
                                        }
                                    }
                                    catch (Exception err)
                                    {
                                        Log.WriteLogs("", "", "线程停止，重新启动" + thr.Name, "线程停止并移除下次重新开始,异常:StackTrace " + err.StackTrace + ";" + err.ToString(), Application.StartupPath + @"\ThreadGuard终止异常");
                                    }
                                }
                            }
                            else
                            {
                                strRes.Append("线程不再监控列表中;");
                            }


                            // One line per named worker per pass goes to ThreadState, including
                            // the timing details gathered in strRes.
                            Log.WriteLogs("", "", "线程数量:" + arr.Count + ";顺序号:" + i + "名称" + thr.Name + ";状态:" + thr.ThreadState + strRes
                              , DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                              , Application.StartupPath + @"\ThreadState");
                        }
                        else
                        {
                            Log.WriteLogs("", "", "线程数量:" + arr.Count + ";顺序号:" + i + "线程名称为空", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                         , Application.StartupPath + @"\ThreadState");
                        }

                    }
                    #endregion
                }
                catch (Exception exp)
                {
                    Log.WriteLogs("", "", "循环线程异常:", exp.ToString(), Application.StartupPath + @"\ThreadState_null");
                }
                finally
                {
                    Thread.Sleep(600000);//每十分钟轮询一次
                }

            }
        }

        /// <summary>
        /// System.Timers.Timer守护线程同字典内保存的过期数据比较，用来判断线程是否启动还是终止
        /// 增加打印日志
        /// </summary>
        public void ThreadGuardByDic(Object myObject, EventArgs myEventArgs)
        {
            // Event-handler form of the guard: one pass per call, with no loop or sleep. Pass one
            // walks dic_threadState under ThreadGuardLock and aborts the arr worker of each
            // overdue name. Pass two walks arr backwards, looks each worker up in dic_threadState,
            // and removes and aborts the overdue ones. Both passes take the expiry from the
            // worker's own ThreadExprieTime rather than keyExprie.
            string key = null;
            try
            {
                #region 过期处理，超时和超期处理
                key = DateTime.Now.ToString("yyyyMMdd");

                string strArr = string.Empty;
                string runTime = string.Empty;
                string expriedTime = string.Empty;
                int tmpexpriedTime = 360;

                Thread tmpThread;
                string threadName;
                lock (ThreadGuardLock)
                {
                    strArr = "监控线程日志;守护线程正常执行，方法:ThreadGuardByDic;";
                    Log.WriteLogs("", "", "", strArr, Application.StartupPath + @"\MonitorWinService");
                    foreach (KeyValuePair<string, ThreadRun> keyValue in dic_threadState)
                    {
                        threadName = keyValue.Key;
                        runTime = keyValue.Value.ThreadRunTime;
                        expriedTime = keyValue.Value.ThreadExprieTime;

                        string currTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        tmpexpriedTime = 360;
                        // TryParse leaves 0 for a missing or non-numeric ThreadExprieTime. From
                        // 10:00 to 17:59 the value is capped at 360 and then floored at 360, so in
                        // those hours every worker's limit is exactly 360; outside them any value
                        // from 360 up stands. Examples: 30 becomes 360 at any hour; 600 becomes
                        // 360 at 14:00 but stays 600 at 20:00.
                        int.TryParse(expriedTime, out tmpexpriedTime);
                        if ((DateTime.Now.Hour > 9 && DateTime.Now.Hour < 18))
                        {
                            if (tmpexpriedTime > 360) tmpexpriedTime = 360;
                        }

                        if (tmpexpriedTime < 360) tmpexpriedTime = 360;
                        string tmplog = "原过期时间" + ThreadStateLook.getExprieTimeInt(runTime, currTime) + "||现过期时间:" + tmpexpriedTime + ";最后运行时间:" + runTime + "||线程名称:" + threadName;
                        Log.WriteLogs("", "", tmplog, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), Application.StartupPath + @"\守护线程_日志");

                        if (tmpexpriedTime < ThreadStateLook.getExprieTimeInt(runTime, currTime))
                        {
                            lock (this)
                            {
                                // Names are one a worker: the scan of arr ends at the worker removed.
                                foreach (object item in arr)
                                {
                                    tmpThread = (Thread)item;

                                    tmplog = "过期时间" + expriedTime + "||最后运行时间:" + runTime + "线程名称" + tmpThread.Name + ";状态:" + tmpThread.ThreadState + "当前时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    Log.WriteLogs("", "", tmplog, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), Application.StartupPath + @"\守护线程_过期记录");

                                    if (tmpThread.Name == threadName)
                                    {
                                        try
                                        {
                                            lock (arr.SyncRoot)
                                            {
                                                arr.Remove(item);
                                                // The thread is removed and Abort is requested while
                                                // arr.SyncRoot is held. There is no Join as in the
                                                // polling overload, so the worker may still be
                                                // running when the lock is released.
                                                tmpThread.Abort();
                                            }
                                        }
                                        catch (Exception err)
                                        {
                                            Log.WriteLogs("", "", "线程停止，重新启动" + threadName, "线程停止并移除下次重新开始,异常:StackTrace " + err.StackTrace + ";:" + err.ToString(), Application.StartupPath + @"\ThreadGuardByTxt_err");
                                        }
                                        break;
                                    }

                                }
                            }
                        }
                    }
                }

                try
                {
                    for (int i = arr.Count - 1; i >= 0; i--)
                    {
                        Thread thr = (Thread)arr[i];
                        if (thr != null && thr.Name != null)
                        {

                            //处理超时,如在某个时间后，没有做任何操作，进入这个线程，直接杀死
                            StringBuilder strRes = new StringBuilder();
                            if (dic_threadState.ContainsKey(thr.Name))
                            {
                                tmpexpriedTime = 360;
                                // An empty ThreadExprieTime counts as 360. Unlike pass one there
                                // is no floor, so outside 10:00–17:59 a stored 30 stays 30 and a
                                // worker can be aborted at a much shorter age.
                                expriedTime = string.IsNullOrEmpty(dic_threadState[thr.Name].ThreadExprieTime) ? "360" : dic_threadState[thr.Name].ThreadExprieTime;

                                if (!string.IsNullOrEmpty(dic_threadState[thr.Name].ThreadRunTime)) runTime = dic_threadState[thr.Name].ThreadRunTime;
                                else runTime = DateTime.Now.AddHours(-0.5).ToString("yyyy-MM-dd HH:mm:ss");


                                int.TryParse(expriedTime, out tmpexpriedTime);
                                if ((DateTime.Now.Hour > 9 && DateTime.Now.Hour < 18))
                                {
                                    if (tmpexpriedTime > 360) tmpexpriedTime = 360;
                                }

                                strRes.Append(";线程的最后执行时间:" + dic_threadState[thr.Name].ThreadRunTime + ",当前过期时间" + tmpexpriedTime + ";原过期时间" + dic_threadState[thr.Name].ThreadExprieTime + ";");
                                if (tmpexpriedTime < ThreadStateLook.getExprieTimeInt(runTime, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")))
                                {
                                    try
                                    {
                                        lock (arr.SyncRoot)
                                        {
                                            arr.Remove(thr);
                                            thr.Abort();
                                        }
                                        strRes.Append("线程过期，已经移除");

                                    }
                                    catch (Exception err)
                                    {
                                        Log.WriteLogs("", "", "线程停止，重新启动" + thr.Name, "线程停止并移除下次重新开始,异常:StackTrace " + err.StackTrace + ";" + err.ToString(), Application.StartupPath + @"\ThreadGuard终止异常");
                                    }
                                }
                            }
                            else
                            {
                                strRes.Append("线程不再监控列表中;");
                            }

                            Log.WriteLogs("", "", "线程数量:" + arr.Count + ";顺序号:" + i + "名称" + thr.Name + ";状态:" + thr.ThreadState + strRes
                              , DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                              , Application.StartupPath + @"\ThreadState");
                        }
                        else
                        {
                            Log.WriteLogs("", "", "线程数量:" + arr.Count + ";顺序号:" + i + "线程名称为空", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                         , Application.StartupPath + @"\ThreadState");
                        }

                    }
                }
                catch (Exception exp)
                {
                    Log.WriteLogs("", "", "循环线程异常:", exp.ToString(), Application.StartupPath + @"\ThreadState_null");
                }
                #endregion
            }
            catch (Exception exp)
            {
                Log.WriteLogs("", "", "", exp.ToString(), Application.StartupPath + @"\ThreadGuardByTxt_exception");
            }
         }

        /// <summary>
        /// A third guard, looping every 5 minutes. It only removes workers whose state text is
        /// exactly Stopped or Aborted, logs one line per worker and never aborts anything. The
        /// whole scan holds arr.SyncRoot, so GetTrade cannot add a worker in the meantime.
        /// </summary>
        public void ThreadGuard()
        {
            while (true)
            {
                try
                {
                    #region 过期处理，超时和超期处理
                    int cnt = arr.Count;
                    ArrayList failStateList = new ArrayList() { "Stopped", "Aborted" };
                    string strTime = System.DateTime.Now.ToString("yyyyMMddHH");
                    string guid = DortaRo.Common.Md5.getGUID();
                    lock (arr.SyncRoot)
                    {
                        for (int i = 0; i < cnt; i++)
                        {
                            Thread thr = (Thread)arr[i];
                            string thrstate = thr.ThreadState.ToString();
                            string str = string.Empty;
                            str = string.Format("{0}[{1}][{2}][{3}][{4}]{5}"
                                , string.Format("[{0}][{1}][{2}][{3}]{4}", guid, DateTime.Now, i, thrstate, thr.Name)
                                , guid, DateTime.Now, i, thrstate, thr.Name);

                            if (failStateList.Contains(thrstate))
                            {
                                lock ("remove")
                                {
                                    arr.Remove(thr);
                                }
                                // After a removal the next worker has moved into slot i, so both i
                                // and cnt step back to visit it. With [A stopped, B], A is removed
                                // at i = 0, i becomes −1 and cnt 1, and the loop then reads B at i
                                // = 0.
                                i--;
                                cnt--;
                            }
                            // Logs go to one folder per month and one file per hour: strTime is
                            // yyyyMMddHH, and its first six characters, yyyyMM, name the folder.
                            Log.WriteLogs("", "", "", str
                                    , Application.StartupPath + @"\ThreadGuard" + strTime.Substring(0, 6) + @"\ThreadGuard" + strTime
                                    , true
                                    );

                        }
                    }
                    #endregion
                }
                catch (Exception exp)
                {
                    Log.WriteLogs("", "", "", exp.ToString(), Application.StartupPath + @"\rundebug-ThreadGuard.log");
                }
                finally
                {
                    Thread.Sleep(300000);
                }
            }
        }
        /// <summary>
        /// 按数据库连接启动暂停功能列表的刷新线程
        /// </summary>
         void ShopFunction(object obj)
        {
            // Starts one StopRunList thread per connection string found in web.config under
            // ConfigPath for FunType, passing dbname, isservice, version and the connection; with
            // no connections nothing starts. ConfigPath has to be set before ExcuteAllOp, because
            // this runs on its own thread straight away.
            string configFile = System.IO.Path.Combine(ConfigPath, "web.config");
           List<string> ConnectionList = MidetorConnectionHandler.GetAllConnectionStrings(configFile, FunType);
            foreach (string cn in ConnectionList)
            {
                string[] ar = (string[])obj;
                string[] par = new string[] { ar[0], ar[1], ar[2], cn };
                Thread thr = new Thread(new ParameterizedThreadStart(StopRunList));
                thr.Start(par);
            }
        }

        /// <summary>
        /// on 2015-12-25 , 查询需要暂停的功能，建立内存表，提高查询速度
        /// </summary>
        void StopRunList(object obj)
        {
            // Waits 10 seconds before the first read, then refreshes dic_exit from this connection
            // every 8 minutes until the process ends. A failed read (err set) is logged and leaves
            // dic_exit and listed unchanged.
            Thread.Sleep(10000);
            string[] ar = (string[])obj;
            string dbname = ar[0];
            string isservice = ar[1];
            string version = ar[2];
            string connection = ar[3];
            // What this connection's last read listed, so a job resumed since leaves dic_exit.
            List<string> listed = new List<string>();
            while (true)
            {
                try
                {
                    string err = null;
                    DataSet dtsExitList = ExcuteSql.GetExitList(connection, out err);
                    if (!string.IsNullOrEmpty(err))
                    {
                        Log.WriteLogs("", "", "StopRunList1", err, Application.StartupPath + @"\StopRunList1-start.log");
                    }
                    else
                    {
                        string tmpExitInfo;
                        List<string> paused = new List<string>();
                        // The threads of the other connections and the workers (RunList.stopRun)
                        // change dic_exit too.
                        lock (dic_exit)
                        {
                            foreach (DataRow dr in dtsExitList.Tables[0].Rows)
                            {
                                // Example: 功能 同步订单, 主帐号 A1 and 店铺编号 S9 give the key 同步订单A1S9, the
                                // same string GetTrade uses as the worker name for that job and
                                // shop.
                                tmpExitInfo = dr["功能"].ToString() + dr["主帐号"].ToString() + dr["店铺编号"].ToString();
                                paused.Add(tmpExitInfo);
                                if (!dic_exit.ContainsKey(tmpExitInfo))
                                {
                                    dic_exit.Add(tmpExitInfo, tmpExitInfo);
                                }
                            }
                            // Worked case: listed holds K1 and K2 from the previous read, and this
                            // read returns K2 and K3. K3 is added, K2 stays and K1 is removed.
                            // Keys added by other connections are never in this thread's listed,
                            // so it leaves them alone.
                            foreach (string resumed in listed)
                                if (!paused.Contains(resumed)) dic_exit.Remove(resumed);
                        }
                        listed = paused;

                    }
                }
                catch (Exception exp)
                {
                    Log.WriteLogs("", "", "", exp.ToString(), Application.StartupPath + @"\rundebug.log");
                }
                finally
                {
                    System.Threading.Thread.Sleep(sys_SleepTime);
                }
            }
        }
        /// <summary>
        /// 执行的时候根据数据库的设置定时间执行对应的操作
        /// </summary>
        void ExcuteAllOpRun(object obj)
        {
            // Only fans out: it starts one invokeAllFunctions thread per connection string in
            // web.config for FunType, each given dbname, isservice, version and that connection,
            // and then this thread ends.
            string configFile = System.IO.Path.Combine(ConfigPath, "web.config");
            List<string> ConnectionList = MidetorConnectionHandler.GetAllConnectionStrings(configFile,FunType);
            foreach (string cn in ConnectionList)
            {
                string[] ar = (string[])obj;
                string[] par = new string[] { ar[0], ar[1], ar[2], cn };

                Thread thr = new Thread(new ParameterizedThreadStart(invokeAllFunctions));
                thr.Start(par);
            }
        }

        /// <summary>
        /// on 2015-12-25,添加功能核心主体的方法
        /// </summary>
        void invokeAllFunctions(object obj)
        {
            // Every 6 minutes, rereads this connection's job table (all jobs, or only FunType's
            // when it is set) and starts an ExcuteRun loop for each 功能列表 value not seen before, 10
            // seconds apart. A failed read (msg set) is logged and the thread waits for the next
            // pass.
            Thread.Sleep(1000);
            string[] ar = (string[])obj;
            string dbname = ar[0];
            string isservice = ar[1];
            string version = ar[2];
            string connection = ar[3];
            while (true)
            {
                try
                {
                    string msg = null;
                    DataSet ds = new DataSet();
                    if (string.IsNullOrEmpty(FunType))
                    {
                        ds = ExcuteSql.GetAutoOp(out msg, connection);
                    }
                    else
                    {
                        ds = ExcuteSql.GetAutoOp(FunType, connection, out msg);
                    }
                    if (!string.IsNullOrEmpty(msg))
                    {
                        Log.WriteLogs("", "", "ExcuteAllOpRun", msg
                        , Application.StartupPath + @"\ExcuteAllOpRun-start.log");
                    }
                    else
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // The key is connection + job, so each job gets exactly one ExcuteRun
                            // loop per database for the life of the process. A job removed later
                            // from the table keeps its loop. The threads of the other connections
                            // add to RunOpDic too.
                            bool added;
                            lock (RunOpDic)
                            {
                                added = !RunOpDic.ContainsKey(connection + dr["功能列表"].ToString());
                                if (added) RunOpDic.Add(connection + dr["功能列表"].ToString(), "");
                            }
                            if (added)
                            {
                                ExcuteSingleOp(dr["功能列表"].ToString(), dbname, isservice, version, connection);
                                Thread.Sleep(10000);
                            }
                        }
                    }
                }
                catch (System.Threading.ThreadAbortException exptr)
                {
                    // ThreadAbortException is raised again at the end of this catch unless
                    // Thread.ResetAbort is called. After the finally's sleep the loop therefore
                    // ends, and this connection stops scanning for new jobs.
                    Log.WriteLogs("", "", "", "线程终止捕获" + string.Format("线程捕获异常，停止执行!异常信息:source:{0};Message:{1}", exptr.Source, exptr.Message), string.Format(@"{0}\{1}.log", Application.StartupPath, "线程终止捕获异常"));

                }
                catch (Exception exp)
                {
                    Log.WriteLogs("", "", "", exp.ToString(), Application.StartupPath + @"\rundebug.log");
                }
                finally
                {
                    System.Threading.Thread.Sleep(SleepTime * 2);
                }
            }
        }
        /// <summary>
        /// 根据数据库的设置执行数据
        /// </summary>
        void ExcuteRun(object obj)
        {
            // Endless per-job loop, one pass every 3 minutes. It gets the shop rows from
            // ShopListCache or, on a miss, from GetAutoList, applies the include/except setting,
            // then hands the rows to GetTrade for the job types in the switch. Any exception,
            // including a non-numeric OverdueTime, is logged, and the loop carries on after the
            // sleep. msg lives outside the loop and is reassigned only on a cache miss.
            string msg = null;
            while (true)
            {
                string Optype = String.Empty;
                string dbname = String.Empty;
                string isservice = String.Empty;
                string version = String.Empty;
                string connection = String.Empty;
                try
                {
                    string[] ar = (string[])obj;
                    Optype = ar[0];
                    dbname = ar[1];
                    isservice = ar[2];
                    version = ar[3];
                    connection = ar[4];
                    DataSet ds = null;
                    string FileName = string.Empty;
                    try
                    {
                        Process currentProcess = System.Diagnostics.Process.GetCurrentProcess();
                        FileName = currentProcess.ProcessName;
                    }
                    catch (ApplicationException)
                    {
                    }

                    string overdueTime = ConfigurationManager.AppSettings["OverdueTime"];
                    overdueTime = string.IsNullOrEmpty(overdueTime) ? "3" : overdueTime;

                    // The cache key is connection + process name + Optype + shopListData; an entry
                    // expires OverdueTime minutes after it is set (3 when unset).
                    DataTable cacheDtShop = (DataTable)ShopListCache.GetCache(connection + FileName + Optype  + "shopListData");
                    if (cacheDtShop == null)
                    {
                        Log.WriteLogs(FileName + Optype  + "shopListData", "", "", "读取自动执行店铺列表" + version, Application.StartupPath + @"\shopListMonitor.log");
                        ds = ExcuteSql.GetAutoList(Optype, dbname, isservice, version, connection, out msg);//缓存为空，读取消息
                        if (ds == null)
                            msg = "GetAutoList 获取ds为空";
                        else if (ds.Tables.Count == 0)
                            msg = "GetAutoList 获取ds.Tables.Count == 0";
                    }
    
                    if (!string.IsNullOrEmpty(msg))
                    {
                        Log.WriteLogs("", "", "ExcuteRun", msg
                        , Application.StartupPath + @"\ExcuteRun-start.log");
                    }
                    else
                    {
                        if (cacheDtShop == null)
                        {//读取缓存转换为字典
                            int cacheCount = 0;
                            if (ds.Tables[0] != null)
                            {
                                cacheCount = ds.Tables[0].Rows.Count;
                            }
                            ShopListCache.SetCache(connection + FileName + Optype + "shopListData", ds.Tables[0], DateTime.Now.AddMinutes(int.Parse(overdueTime)), TimeSpan.Zero);
                            cacheDtShop = (DataTable)ShopListCache.GetCache(connection + FileName + Optype  + "shopListData");
                            Log.WriteLogs(FileName + Optype + "shopListData", "", "", "读取缓存中的店铺列表;店铺数量:" + cacheCount, Application.StartupPath + @"\shopListMonitor.log");
                        }

                        // Filtering applies only when ExcuteAllOp has loaded a collection whose
                        // execType is include or except, compared case-insensitively; any other
                        // value runs every job unfiltered. With include, a job missing from
                        // funList, or an empty funList, is skipped for this pass, and continue
                        // still runs the finally sleep. With except, only jobs listed in funList
                        // go through OperaDataTable; unlisted ones run with the full shop list.
                        if (collection != null && !string.IsNullOrEmpty(collection.execType))
                        {
                            //判断是否配置了包含的功能 include
                            if (collection.execType.ToLower() == "include")
                            {
                                if (collection.funList == null || collection.funList.Count == 0)
                                {
                                    continue;
                                }
                                //功能不包含的店铺
                                if (!collection.funList.Contains(Optype))
                                {
                                    continue;
                                }
                                ShopFunOperate.OperaDataTable(cacheDtShop, collection,Optype);
                                Log.WriteLogs("", "", "配置了包含的功能，include", "已经操作后的的店铺列表:" + Optype + "数量" + cacheDtShop.Rows.Count , Application.StartupPath + @"\ExcuteRun_Include.log");
                            }
                            //判断是否配置了除外的功能 except
                            else if (collection.execType.ToLower() == "except")
                            {
                                if (collection.funList != null && collection.funList.Count > 0)
                                {
                                    if (collection.funList.Contains(Optype))
                                    {
                                        ShopFunOperate.OperaDataTable(cacheDtShop, collection,Optype);
                                        Log.WriteLogs("", "", "除外的功能", "除外的处理后操作类型:" + Optype + "数量:" +cacheDtShop.Rows.Count, Application.StartupPath + @"\ExcuteRun_Except.log");
                                    }

                                }
                            }
                        }
                        // Only these job names reach GetTrade; any other Optype loops and sleeps
                        // without doing work. Optype travels unchanged into RunDic.opType, and
                        // LoadTradeDo's switch uses it to pick the handler.
                        switch (Optype)
                        {
                            case "同步订单":
                            case "批量发货":
                            case "读取订单数据":
                            case "同步商品":
                            case "上下架":
                            case "定时上下架":
                            case "同步评价":
                            case "退货备注":
                            case "订单插旗":
                            case "订单状态同步":
                            case "批量退款":
                            case "同步经销单":
                            case "同步退款单":
                            case "同步待发货单":
                            case "同步平台信息":
                            case "同步订单信息":
                            case "同步销售数据":
                            case "同步PO单":
                            case "同步拣货单":
                            case "同步出库单":
                            case "同步jit库存订单":
                            case "订单全链路":
                            case "支付宝对账单":
                            case "获取授权码":
                            case "订单商家全链路":
                            case "开具阿里电子发票":
                            //寻仓功能start
                            case "同步寻仓单":
                            case "寻仓单确认仓库":
                                //寻仓功能end
                                GetTrade(Optype, cacheDtShop,connection);
                                break;
                            default:
                                break;
                        }
                    }

                }
                catch (Exception exp)
                {
                    Log.WriteLogs("", "", "", "ExcuteRun:" + exp.ToString() + "\r\nMessage" + exp.Message + "\r\nSource" + exp.Source + "\r\nStackTrace" + exp.StackTrace + "\r\nTargetSite" + exp.TargetSite, Application.StartupPath + @"\rundebug.log");
                }
                finally
                {
                    System.Threading.Thread.Sleep(SleepTime);
                }
            }
        }
        /// <summary>
        /// 抓取订单信息
        /// </summary>
        public void GetTrade(string type, DataTable dt,string connection)
        {
            // For each shop row, starts a LoadTradeDo worker unless arr already has one with the
            // same name. The name is type + 主帐号 + 店铺编号 (the last only if the column exists); for
            // example, 同步订单 + A1 + S9 = 同步订单A1S9. That name is also the key for ThreadExists,
            // dicCheckShopInfo and dic_threadState. Rows are edited on the copy, so the URL
            // rewrite does not alter dt. A row that throws is logged and the remaining rows
            // continue, 20 ms apart.
            DataTable dtTmp = dt.Copy();
            dt.Dispose();
            string vmNewUrl = ConfigurationManager.AppSettings["NewVmServerUrl"];
            string vmOldUrl = ConfigurationManager.AppSettings["OldVmServerUrl"];

            for (int i = 0; i < dtTmp.Rows.Count; i++)
            {
                try
                {
                    DataRow dr = dtTmp.Rows[i];
                    if (type != "读取订单数据" && type != "同步待发货单")//20170808针对淘宝集市存放服务器
                    {
                        // For 淘宝 and 淘宝分销 rows of other job types, with both settings present,
                        // every occurrence of OldVmServerUrl in 中转服务器 and RDS服务器 is replaced by
                        // NewVmServerUrl; for example, old X and new Y turn X.host into Y.host.
                        // Empty cells are left alone.
                        if (!string.IsNullOrEmpty(vmNewUrl) && !string.IsNullOrEmpty(vmOldUrl) && (dr["平台类型"].ToString() == "淘宝" || dr["平台类型"].ToString() == "淘宝分销"))
                        {
                            string tmp = string.Empty;
                            string dnsTmp = dr["中转服务器"].ToString();
                            string rdsTmp = dr["RDS服务器"].ToString();
                            if (!string.IsNullOrEmpty(dnsTmp))
                            {
                                tmp = dnsTmp.Replace(vmOldUrl, vmNewUrl);
                                dr["中转服务器"] = tmp;
                            }
                            if (!string.IsNullOrEmpty(rdsTmp))
                            {
                                tmp = rdsTmp.Replace(vmOldUrl, vmNewUrl);
                                dr["RDS服务器"] = tmp;

                            }
                        }
                    }
                    lock (dic_Lock)
                    {
                        if (!dic_Lock.ContainsKey(dr["主帐号"].ToString()))
                        {
                            dic_Lock.Add(dr["主帐号"].ToString(), false);
                        }
                    }
                    string strLog = type + dr["主帐号"].ToString()
                        + (dtTmp.Columns.Contains("店铺编号") ? dr["店铺编号"].ToString() : "");


                    // An existing worker keeps running: its row is only used to refresh the
                    // snapshot, and a change in the shop columns (CheckShopInfoChange false) hands
                    // the worker to threadList.Dispose. Either way, no new worker starts this
                    // pass. For 读取订单数据 and 同步待发货单 the snapshot is never checked. ThreadExists also
                    // answers true after removing a stopped worker, so the replacement starts on
                    // the next pass.
                    if (ThreadExists(arr, strLog))
                    {
                        if (type != "读取订单数据" && type != "同步待发货单")
                        {
                            if (!CheckShopInfoChange(strLog, dr, type))
                            {                               
                                threadList.Dispose(arr, dr, type); //线程状态有问题直接终止线程重新启动新线程
                            }
                        }
                        continue;
                    }

                    if (type != "读取订单数据" && type != "同步待发货单")
                    {
                        // Records the first snapshot for a new worker so that a later pass can
                        // detect a change; the result is not needed here.
                        CheckShopInfoChange(strLog, dr, type);
                    }

                    Thread thr = new Thread(new ParameterizedThreadStart(LoadTradeDo))
                    {
                        Name = strLog
                    };

                    //稳定升级容错机制
                    RunDic rd = new RunDic()
                    {
                        Dr = dr,
                        opType = type,
                        Connection = connection,
                        webUrl = new MIDETORConnection(connection).WebUrl
                    };
                   
                    // Because the worker is added and started under the same lock, other code
                    // holding arr.SyncRoot never finds it in arr unstarted.
                    lock (arr.SyncRoot)
                    {
                        arr.Add(thr);
                        thr.Start(rd);
                    }
                    


                }
                catch (Exception exp)
                {
                    Log.WriteLogs_Lock("", "", "", string.Format("GetTrade[{2}]:{0}{1}", type, exp, "错误产生"), Application.StartupPath + @"\GetTraderundebug.log");
                }
                finally
                {
                    Thread.Sleep(20);
                }
            }
        }
        /// <summary>
        /// 判断线程是否存在，若存在返回 TRUE ,若不存在返回 FALSE
        /// </summary>
        public  bool ThreadExists(threadList trL, string threadName)
        {
            // Looks for a thread named threadName from the end of trL, holding its SyncRoot. A
            // match that is unstarted is started, and a match that is stopped or aborted is
            // removed. Any match returns true, so callers skip starting a new thread this pass. A
            // null or empty list gives false, and an unexpected exception is logged and gives
            // true.
            if (trL == null || trL.Count == 0) return false;
            try
            {
                lock (trL.SyncRoot)
                {
                    for (int i = trL.Count - 1; i >= 0; i--)
                    {
                        object obj = trL[i];
                        if (obj != null)
                        {
                            Thread thr = (Thread)obj;

                            if (thr.Name == threadName)
                            {
                                if (thr.ThreadState == System.Threading.ThreadState.Unstarted)
                                {
                                    thr.Start();
                                }
                                if (thr.ThreadState == System.Threading.ThreadState.Stopped || thr.ThreadState == System.Threading.ThreadState.Aborted || thr.ThreadState == System.Threading.ThreadState.AbortRequested)
                                {
                                    try
                                    {
                                        trL.Remove(obj);
                                    }
                                    catch (System.Threading.ThreadAbortException ex)
                                    {
                                        Log.WriteLogs_Lock("", "", ":线程停止，移除时异常" + thr.Name, "异常信息:" + ex.StackTrace + ";Message:" + ex.Message, Application.StartupPath + @"\thread_start_com_state.log");
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.WriteLogs_Lock("", "", ":终止线程异常" + thr.Name, "异常信息:" + ex.StackTrace + ";Message:" + ex.Message + "; " + ex.ToString(), Application.StartupPath + @"\thread_start_com_state.log");
                                    }
                                }
                                return true;
                            }
                        }
                        else
                        {
                            Log.WriteLogs_Lock("", "", "ThreadExists", threadName + "obj == null", Application.StartupPath + @"\rundebug_ThreadExists.log");
                        }
                    }
                }
                return false;
            }
            catch (Exception exp)
            {
                Log.WriteLogs_Lock("", "", "ThreadExists", threadName + exp.Message + exp.StackTrace, Application.StartupPath + @"\rundebug_ThreadExists.log");
                return true;
            }
        }

        #region public 对象
        /// <summary>
        /// 获取和设置配置文件的路径（一般是 .config）
        /// </summary>
        public string ConfigPath
        {
            // Stored in ExcuteSql.WebConfigPath, so every instance shares it; ShopFunction and
            // ExcuteAllOpRun combine it with web.config to list connections.
            get { return ExcuteSql.WebConfigPath; }
            set { ExcuteSql.WebConfigPath = value; }
        }

        /// <summary>
        /// 防灾容错的日志对象(建议将日志处理ErrLogger替换为该属性对象，已有的日志被替换掉)
        /// </summary>
        public EventLog EventLog
        {
            // Also kept on ExcuteSql, so setting it on one instance changes it for all of them.
            get { return ExcuteSql.EventLog; }
            set { ExcuteSql.EventLog = value; }
        }
        #endregion
        /// <summary>
        /// 具体抓取消息
        /// </summary>
        public void LoadTradeDo(object objdr)
        {
            // Thread body for each worker GetTrade starts. It loads the plugin class named by the
            // row, creates it and looks up the method named in 方法. It then calls the handler for
            // opType with the row, the connection, the shared maps and the worker list. Exceptions
            // are logged to runbigdebug.log and the thread ends.
            RunDic item = (RunDic)objdr;
            DataRow dr = item.Dr;
            string connection = item.Connection;
            string webUrl = null;
            if (!string.IsNullOrEmpty(item.webUrl))
            {
                webUrl = item.webUrl;
            }
            string attr = item.opType;
            Type type = GetTypeByClassName(dr, webUrl);
            try
            {
                // Without a class, a missing row or a DBNull 主帐号 ends the worker. So does a row
                // with a 文件 column, since no class could be resolved from it. In both cases the
                // waiting event, if any, is set first. A row with no 文件 column goes on with a null
                // proxy and method.
                if (type == null)
                {
                    if (dr == null || dr["主帐号"] == DBNull.Value)
                    {
                        if (_ManualEvents != null)
                        {
                            _ManualEvents[item.ThreadId].Set();
                        }
                        Log.WriteLogs("", "", "246", "dr是否为NULL{" + (dr == null ? "True" : "False") + "}"
                            , Application.StartupPath + @"\runserver.log");
                        return;
                    }
                    else if (dr.Table.Columns.Contains("文件"))
                    {
                        if (_ManualEvents != null)
                        {
                            _ManualEvents[item.ThreadId].Set();
                        }
                        return;
                    }
                }
                MethodInfo mi = null;
                object iWebServiceProxy = null;
                if (type != null)
                {
                    try
                    {
                        // The class needs a public parameterless constructor. If creation or
                        // lookup fails, the error is logged and the handlers receive a null proxy
                        // or method; GetMethod returns null when 方法 names no public method.
                        iWebServiceProxy = Activator.CreateInstance(type);
                        mi = type.GetMethod(dr["方法"].ToString());

                    }
                    catch (Exception exp)
                    { Log.WriteLogs("", "", "246", exp.ToString() + exp.Source + exp.TargetSite, Application.StartupPath + @"\runbigdebug.log"); }
                }
                DataRow nouseDr = null;

                OPTrade opDataTp = new OPTrade();
                OPDelivery opDelivery = new OPDelivery();
                OPItem opItem = new OPItem();
                OPExtendedFun opExtendedFun = new OPExtendedFun();
                OPTradeReturn opTradeReturn = new OPTradeReturn();
                OPStatusUpdate opStatusUpdate = new OPStatusUpdate();
                OPTradeRefund opTradeRefund = new OPTradeRefund();
                OPRemark opRemark = new OPRemark();
                OPTrade_Delers opTradeDelers = new OPTrade_Delers();
                OPWaitTrade opWaitTrade = new OPWaitTrade();
                OPPlateInfo opPlateInfo = new OPPlateInfo();
                OPTradeAdd opTradeAdd = new OPTradeAdd();
                OpSalesInfo opSalesInfo = new OpSalesInfo();

                //订单全链路
                OPTradeRelease opTradeRelease = new OPTradeRelease();
                //支付宝对账单
                OPPayAccount opPayAccount = new OPPayAccount();
                OPAccessToken opAccessToken = new OPAccessToken();
                OPFullLink opFullLink = new OPFullLink();
                ElectronicInvoice.OPElectronicInvoice opElectronicInvoice = new ElectronicInvoice.OPElectronicInvoice();

                //20170901 ON寻仓功能新增
                JitXDeliveryOrder opJitXDeliveryOrder = new JitXDeliveryOrder();//新增子营销单
                JitXDeliveryRequest opJitXDeliveryRequest = new JitXDeliveryRequest();//仓库确认
                OPJITGetCalculateInventoryOrders opJITGetCalculateInventoryOrders = new OPJITGetCalculateInventoryOrders();//jit库存订单

                // Each case calls one handler; an opType with no case here does nothing beyond the
                // object creation above and the myTaskList step below.
                switch (attr)
                {

                    case "读取订单数据":
                        opDataTp.Read(dr,dic_Lock,connection,webUrl);
                        break;
                    case "同步订单":
                        IOPTrade IOPTradeA = OpTradeFactory.GetOpTrade(dr["平台类型"].ToString());
                        IOPTradeA.Dr = dr;
                        IOPTradeA.Execute(connection, type, out nouseDr, iWebServiceProxy, mi, attr, dic_exit, arr,false,dic_Lock,dic_threadState, "360",webUrl);
                        break;
                    case "批量发货":
                        opDelivery.Execute(connection,dr, out nouseDr, mi, attr, dic_exit,arr, iWebServiceProxy, type, false, dic_threadState, webUrl);
                        break;
                    case "同步商品":
                        opItem.GetItems(connection,dr, mi, attr, dic_exit,arr, iWebServiceProxy,false, dic_threadState,webUrl);
                        break;
                    case "上下架":
                        opItem.UpdateUpDownInfo(connection,dr, mi, attr, dic_exit,arr, iWebServiceProxy,true, dic_threadState,webUrl);
                        break;
                    case "定时上下架":
                        opItem.UpdateUpDownInfo(connection,dr, mi, attr, dic_exit, arr, iWebServiceProxy,false, dic_threadState, null);
                        break;
                    case "同步评价":
                        opExtendedFun.GetTradeRates(connection,dr, mi, attr, dic_exit,arr, iWebServiceProxy,false, null);
                        break;
                    case "退货备注":
                        opTradeReturn.Execute(connection,dr, mi, attr, dic_exit, arr, iWebServiceProxy, null);
                        break;
                    case "订单状态同步":
                        opStatusUpdate.Dr = dr;
                        opStatusUpdate.Execute(iWebServiceProxy, mi, arr, attr, null);
                        break;
                    case "批量退款":
                        opTradeRefund.Execute(connection,dr, mi, attr, dic_exit, arr, iWebServiceProxy, type, null);
                        break;
                    case "订单插旗":
                        opRemark.Execute(connection,dr, mi, attr, dic_exit,arr, iWebServiceProxy, type, webUrl);
                        break;
                    //20170619add
                    case "同步经销单":
                        opTradeDelers.Dr = dr;
                        opTradeDelers.Execute(connection,type,iWebServiceProxy,mi,attr,dic_exit,arr,false,dic_Lock,dic_threadState,"30",webUrl);
                        break;
                    case "同步退款单":
                        IOPRefund IOPRefundA = OpRefundFactory.GetOpRefund(dr["平台类型"].ToString());
                        IOPRefundA.Dr = dr;
                        IOPRefundA.Execute(connection,type, iWebServiceProxy, mi, attr, dic_exit, arr, false, dic_Lock, dic_threadState, "30", webUrl);
                        break;
                    case "同步待发货单":
                        opWaitTrade.Execute(connection, dr, mi, attr, dic_exit, arr, iWebServiceProxy, type, false, null);
                        break;
                    case "同步平台信息":
                        opPlateInfo.Dr = dr;
                        opPlateInfo.Execute(connection,dr, type, iWebServiceProxy, mi, null);
                        break;
                    case "同步订单信息":
                        opTradeAdd.Dr = dr;
                        opTradeAdd.Execute(connection,dr, type, iWebServiceProxy, mi, null);
                        break;
                    case "同步销售数据":
                        opSalesInfo.Dr = dr;
                        opSalesInfo.Execute(connection,dr, type, iWebServiceProxy, mi, null);
                        break;
                    case "订单全链路":
                        opTradeRelease.TradeReleaseInfo(connection, dr, mi, attr, dic_exit, arr, iWebServiceProxy, webUrl);
                        break;
                    case "支付宝对账单":
                        opPayAccount.ExecutePayAccount(connection, dr, iWebServiceProxy, mi, attr, dic_exit, arr, webUrl, type);
                        break;
                    case "获取授权码":
                        opAccessToken.GetAccessToken(connection, dr, iWebServiceProxy, mi, attr, dic_exit, arr, webUrl);
                        break;
                    case "订单商家全链路":
                        opFullLink.TradeSellerFullLink(connection, dr, mi, attr, dic_exit, arr, iWebServiceProxy);
                        break;
                    case "开具阿里电子发票":
                        opElectronicInvoice.Invoke(connection, dr, mi, attr, dic_exit, arr, iWebServiceProxy);
                        break;
                    case "同步寻仓单":
                        opJitXDeliveryOrder.Dr = dr;
                        opJitXDeliveryOrder.Execute(connection, type, out nouseDr, iWebServiceProxy, mi, attr, dic_exit, arr,false,dic_Lock,dic_threadState, "240",webUrl);
                        break;
                    case "寻仓单确认仓库":
                        opJitXDeliveryRequest.Execute(connection, dr, out nouseDr, mi, attr, dic_exit, arr, iWebServiceProxy, type, false, dic_threadState, webUrl);
                        break;
                    case "同步jit库存订单":
                        opJITGetCalculateInventoryOrders.ExecOPJITGetCalculateInventoryOrders(connection, dr, iWebServiceProxy, mi, attr, dic_exit, arr, type, webUrl);
                        break;
                }
                // myTaskList is static and shared by all instances. Only when it has entries is
                // the handler's output row stored under item.ThreadName and the matching
                // _ManualEvents entry set.
                if (myTaskList.Count > 0)
                {
                    myTaskList[item.ThreadName].dr = nouseDr;
                    _ManualEvents[item.ThreadId].Set();
                }
            }
            catch (Exception exp)
            {
                Log.WriteLogs("", attr, "123"
                    , exp.StackTrace + exp.Message + exp.TargetSite + exp.Source + exp.TargetSite
                    , Application.StartupPath + @"\runbigdebug.log");
            }
        }
        /// <summary>
        /// 写删除的订单的日志
        /// </summary>
        public static void WriteDelTradeList(DataTable dt, string filename, out string err)
        {
            // Writes each row's 订单编号 to rundeltrade.log and again to filename; err is always null,
            // and an empty table writes nothing. The rows must have an 订单编号 column.
            err = null;
            foreach (DataRow dr in dt.Rows)
            {

                Log.WriteLogs("", "", "", dr["订单编号"].ToString(), Application.StartupPath + @"\rundeltrade.log");
                Log.WriteLogs("", "", "", dr["订单编号"].ToString(), filename, true);
            }
        }

        static int inTimer = 0;
        /// <summary>
        /// Static, so shared by every instance; LoadTradeDo reads and writes it by
        /// RunDic.ThreadName.
        /// </summary>
        public static Dictionary<string, TaskList> myTaskList = new Dictionary<string, TaskList>();


        /// <summary>
        /// Argument object for a LoadTradeDo worker. GetTrade fills Dr, opType, Connection and
        /// webUrl. ThreadName and ThreadId are read only by LoadTradeDo's myTaskList and
        /// _ManualEvents steps, and they keep their defaults (null and 0) when GetTrade creates the
        /// object.
        /// </summary>
        public class RunDic
        {
            private string _ThreadName;
            public string ThreadName
            {
                get { return _ThreadName; }
                set { _ThreadName = value; }
            }
            private DataRow _Dr;
            public DataRow Dr
            {
                get { return _Dr; }
                set { _Dr = value; }
            }
            private string _opType;
            public string opType
            {
                get { return _opType; }
                set { _opType = value; }
            }
            private string _webUrl;
            public string webUrl
            {
                get { return _webUrl; }
                set { _webUrl = value; }
            }
            private int _ThreadId;
            public int ThreadId
            {
                get { return _ThreadId; }
                set { _ThreadId = value; }
            }
            private string _connection;
            public string Connection
            {
                get { return _connection; }
                set { _connection = value; }
            }
        }
        /// <summary>
        /// 获取程序集中的类型对象
        /// </summary>
        static Type GetTypeByClassName(DataRow dr, string webUrl = null)
        {
            // Resolves the row's plugin class. The file name after the last backslash in 文件 is
            // pointed at the edb_down\dll folder under the startup path, the assembly is loaded,
            // and the first type whose short Name equals 类 is returned. Example: D:\plug\Shop.dll
            // becomes <startup>\edb_down\dll\Shop.dll. The rewrite is stored back in the row and
            // gives the same path if run again. Rows without a 文件 column, and any load failure,
            // give null.
            Type type = null;
            try
            {
                string filename = "";
                if (dr == null)
                    return type;
                if (!dr.Table.Columns.Contains("文件"))
                    return type;
                var subtitleFileName = dr["文件"].ToString().Trim();
                string[] strArrys;
                try
                {
                    strArrys = subtitleFileName.Split(new char[] { '\\' });
                    dr["文件"] = Path.Combine(Application.StartupPath, "edb_down", "dll", strArrys[strArrys.Length - 1]);
                    filename = dr["文件"].ToString();
                }
                catch (Exception exp)
                {
                    dr["文件"] = subtitleFileName;
                    filename = dr["文件"].ToString();
                    Log.WriteLogs(dr["操作类型"].ToString(), "", dr["操作类型"].ToString() + "路径转换报错", exp.Message, Application.StartupPath + @"\runserver.log");
                }

                Assembly ab = Assembly.LoadFrom(filename);
                // Matches Name, not FullName, so two classes with the same name in different
                // namespaces resolve to whichever GetTypes lists first.
                foreach (var item in ab.GetTypes())
                {
                    if (item.Name == dr["类"].ToString())
                    {
                        type = item;
                        break;
                    }
                }

            }
            catch (Exception exp)
            {
                Log.WriteLogs("", "", "", "类获取平台dll路径出错:" + exp.ToString(), Application.StartupPath + @"\rundebug.log");
                return null;
            }
            if (type == null)
            {
                Log.WriteLogs("", "", "", "类获取平台dll路径出错--:" + dr["文件"].ToString() + "--" + dr["类"].ToString(), Application.StartupPath + @"\runbbbdebug.log");
            }

            return type;
        }
        /// <summary>
        /// 计算过期算法
        /// </summary>
        private int GetExprieAlgorithm(int exprie)
        {
            // Raises the expiry to at least 480 on the month-day values listed below and returns
            // it unchanged on other days: 300 becomes 480 on a listed day, and 600 stays 600. Only
            // the polling ThreadGuardByDic uses it.
            switch (DateTime.Now.ToString("MMdd"))
            {
                case "1111":
                case "1112":
                case "1113":
                case "1114":
                case "1212":
                case "1213":
                case "1214":
                case "0618":
                case "0619":
                case "0620":
                case "0909":
                    if (exprie < 480) exprie = 480;
                    return exprie;
                default:
                    return exprie;
            }

        }
        /// <summary>
        /// 检查店铺信息
        /// </summary>
        private bool CheckShopInfoChange(string key, DataRow dr, string type)
        {

            // Builds a snapshot by concatenating the listed shop columns (plus 到期时间 for 获取授权码) and
            // compares it with the one stored for key. First sight stores it and returns true, and
            // an unchanged snapshot returns true. A different one is logged, replaces the stored
            // one and returns false. The DataRow indexer gives DBNull rather than null for an
            // empty cell, which converts to an empty string. A missing column throws, and GetTrade
            // then logs the error and skips the row.
            StringBuilder keyName = new StringBuilder();
            keyName.Append(dr["平台类型"].ToString());
            keyName.Append(dr["key1"] == null ? "" : dr["key1"].ToString());
            keyName.Append(dr["key2"] == null ? "" : dr["key2"].ToString());
            keyName.Append(dr["key3"] == null ? "" : dr["key3"].ToString());
            keyName.Append(dr["key4"] == null ? "" : dr["key4"].ToString());
            keyName.Append(dr["单据状态"] == null ? "" : dr["单据状态"].ToString());
            keyName.Append(dr["中转服务器"] == null ? "" : dr["中转服务器"].ToString());
            keyName.Append(dr["rdsid"] == null ? "" : dr["rdsid"].ToString());
            keyName.Append(dr["旺旺ID"] == null ? "" : dr["旺旺ID"].ToString());
            keyName.Append(dr["订单延时时间"] == null ? "" : dr["订单延时时间"].ToString());
            keyName.Append(dr["菜鸟强管控"] == null ? "" : dr["菜鸟强管控"].ToString());
            keyName.Append(dr["是否海外购"] == null ? "" : dr["是否海外购"].ToString());
            keyName.Append(dr["是否导入服务类产品"] == null ? "" : dr["是否导入服务类产品"].ToString());
            keyName.Append(dr["同步间隔"] == null ? "" : dr["同步间隔"].ToString());
            keyName.Append(dr["是否启用"] == null ? "" : dr["是否启用"].ToString());

            if (type == "获取授权码")
            {
                keyName.Append(dr["到期时间"] == null ? "" : dr["到期时间"].ToString());
            }

            // The ExcuteRun loops of every job and connection check shops at the same time.
            lock (dicCheckShopInfo)
            {
                if (dicCheckShopInfo.ContainsKey(key))
                {
                    if (dicCheckShopInfo[key] == keyName.ToString())
                    {
                        return true;
                    }
                    else
                    {
                        Log.WriteLogs_Lock("", key, ":店铺信息更新:", string.Format(@"原来:{0};新的{1}", dicCheckShopInfo[key], keyName.ToString()), Application.StartupPath + @"\CheckShopInfo_change.log");
                        dicCheckShopInfo[key] = keyName.ToString();
                        return false;
                    }
                }
                else
                {
                    dicCheckShopInfo.Add(key, keyName.ToString());
                    return true;
                }
            }
        }
    }
}
