/*
 * Runs a polling and dispatch loop for tasks assigned to this machine. ExcuteAllOp_TP starts a
 * cleanup thread, a fetch thread and a dispatch thread, plus a 15-minute guard timer.
 * GetRedisAllTask posts this machine's IP to a local web service every five minutes and adds each
 * new row to the shared myTaskList. ThreadPoolRun takes each round's tasks, drops those listed in
 * dic_exit, and queues the rest on the .NET thread pool. It waits until every queued item sets its
 * ManualResetEvent before the next round. The fetch thread waits one minute and the dispatch
 * thread two, so the list is normally filled before the first round.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Web.Script.Serialization;
using System.Threading;

using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using DortaRo.Common;
using System.Configuration;


namespace DortaRo
{
    class BaseExcuteThreadPool : BaseExcute
    {
        private volatile bool canStop = false;  //线程终止标志

        public String sys_version = "1";

        string dbname = "edberp";

        Dictionary<string, string> FunType = new Dictionary<string, string>();
        VMRemake vmR = new VMRemake();


        #region  多线程机制
        public void ExcuteAllOp_TP(String dbname, String isservice,string version)
        {
            string vmIP = System.Configuration.ConfigurationManager.AppSettings["IsVm"] as string;
            sys_version = version;
            // ThreadCount is static, so the config value is read only while it is still 0. A
            // missing, unparsable or zero "threadcount" setting ends up as 50.
            if (ThreadCount == 0)
            {
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["threadcount"], out ThreadCount);
            }
            if (ThreadCount == 0) ThreadCount = 50;

            // The cleanup and fetch threads start before the canStop check, so they run even when
            // the dispatch side is skipped.
            Thread th_00 = new Thread(ClearLocalDataOrLog) { Name = "ClearLocalDataOrLog" };
            th_00.Start();


            Thread th_0 = new Thread(GetRedisAllTask) { Name = "GetRedisAllTask" };
            th_0.Start();

            // When canStop is set, neither the dispatch thread nor the guard timer is started.
            if (canStop) return;


           Thread thread = new Thread(ThreadPoolRun) { Name = "ThreadPoolRun" };
            thread.Start();

            // A System.Windows.Forms.Timer raises Tick only while the creating thread pumps a
            // message loop, so ThreadGuardByDic depends on the caller running one.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

            // 900000 ms is 15 minutes between ThreadGuardByDic calls.
            timer.Interval = 900000;
            timer.Enabled = true;
            timer.Tick += new EventHandler(ThreadGuardByDic);
            timer.Start();//开启计时器
        }

     


        private  void ThreadPoolRun()
        {
            Log.WriteLogs(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "", "", "ThreadPoolRun线程挂起两分钟", Application.StartupPath + "\\LOGIN.log", false);

            //等待获取获取Redis数据
            Thread.Sleep(120000);

            vmR = new VMRemake();

             // The same ThreadCount caps both worker and I/O completion threads, which bounds how
             // many LoadTradeDo items run at once.
             System.Threading.ThreadPool.SetMaxThreads(ThreadCount, ThreadCount);
          
            while (true)
            {
                // A first size is taken here. The array is sized again under the lock after exited
                // tasks are removed, so it matches the number of queued items.
                _ManualEvents = new ManualResetEvent[myTaskList.Count];

                // Locks are taken as this, then dic_exit. Any other code that holds both must take
                // them in the same order to avoid a deadlock. Exited task keys are removed here,
                // so those tasks are never queued again.
                lock (this)
                lock (dic_exit)
                {
                    foreach (KeyValuePair<string, string> exitdic in dic_exit)
                    {
                        if (myTaskList.ContainsKey(exitdic.Key))
                        {
                            myTaskList.Remove(exitdic.Key);
                        }
                    }
                }
              
                Log.WriteLogs(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "!可启动线程数:" + myTaskList.Count.ToString(), "", "", "ThreadPoolRun", Application.StartupPath + "\\ThreadPoolRun_Main.log", false);
                lock (this)
                {
                    // With no tasks left, the thread sleeps two minutes and then leaves the outer
                    // loop, so the dispatch thread ends.
                    if (myTaskList.Count == 0)
                    {
                        Thread.Sleep(120000);
                        break;
                    }

                    // The array is built under the same lock as the loop below, so index i, the
                    // ThreadId passed to each item, always addresses that item's own event.
                    _ManualEvents = new ManualResetEvent[myTaskList.Count];
                    int i = 0;
                    foreach (KeyValuePair<string, TaskList> dr in myTaskList)
                    {
                        _ManualEvents[i] = new ManualResetEvent(false);

                       RunDic ctd = new RunDic();
                        ctd.Dr = dr.Value.dr;
                        ctd.ThreadName = dr.Key;
                        ctd.opType = dr.Value.FunType;
                        ctd.webUrl = dr.Value.WebUrl;
                        ctd.ThreadId = i;
                        // LoadTradeDo gets a RunDic and must call Set on _ManualEvents[ThreadId]
                        // when done, as test does, or the wait below never returns.
                        ThreadPool.QueueUserWorkItem(new WaitCallback(LoadTradeDo), ctd); //将线程添加到线程池
                        i++;
                    }
                }

                // The inner loop runs once: a 2-second pause, then a blocking wait on each event
                // in turn. The next round starts only after every item of this batch has
                // signalled.
                while (true)
                {
                    //让主线程睡眠2秒，等待子线程完成任务，如果子线程没有完成任务则继续睡眠
                    System.Threading.Thread.Sleep(2000);
                    //等待所有事件改变状态
                    foreach (ManualResetEvent mrEvent in _ManualEvents)
                    {
                        mrEvent.WaitOne();
                    }
                    Log.WriteLogs(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "", "", "执行完成", Application.StartupPath + "\\ThreadPoolRun_Check.log", false);
                    break;
                }


            }
        }
        #endregion




        /// <summary>
        /// Maps VIPServiceUrl to VMcode for this machine. It is static, so all instances share it,
        /// and entries are only ever added.
        /// </summary>
        static System.Collections.Generic.Dictionary<String, String> myWebUrl = new System.Collections.Generic.Dictionary<String, String>();

        /// <summary>
        /// 0 means not yet loaded from configuration; see ExcuteAllOp_TP.
        /// </summary>
        static int ThreadCount = 0; //获取线程数

        //存储退出线程
        static System.Collections.Generic.Dictionary<String, String> myExitDic = new System.Collections.Generic.Dictionary<String, String>();


        #region  线程测试
        /// <summary>
        /// Sleeps about five seconds in ten 500 ms steps, logs its ThreadId, and sets the matching
        /// event, the completion signal ThreadPoolRun waits on.
        /// </summary>
        public void test(object o)
        {
            for (int i = 0; i < 10; i++)
            {
                Thread.Sleep(500);//线程睡眠
            }
            Log.WriteLogs(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "", "", "信号变量线程编号：" + ((RunDic)o).ThreadId, Application.StartupPath + "\\线程记录.log", false);
            _ManualEvents[((RunDic)o).ThreadId].Set(); //将执行的线程编号 标志为false，主线程检测到false则结束线程
        }
        #endregion


        /// <summary>
        /// Reads the VM config table and keeps only rows whose VMServiceUrl equals this machine's
        /// address. On a duplicate VIPServiceUrl the first VMcode is kept. An empty or null table
        /// is only logged.
        /// </summary>
        private void GetConfigUpdate(string configFile)
        {
            DataTable dtNext = vmR.GetVmconfig();

            #region   写入列表中获取

            if (dtNext == null || dtNext.Rows.Count < 1)
            {
                Log.WriteLogs(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "", "", "GetConfigUpdate:获取配置信息失败",
                    Application.StartupPath + "\\GetConfigUpdate.log", false);
            }
            else
            { 
                String myIP = vmR.GetvmIPaddress();

                foreach (DataRow dr in dtNext.Rows)
                {
                    string vmurl = dr["VMServiceUrl"].ToString();

                    if (vmurl == myIP)
                    {
                        if (!myWebUrl.ContainsKey(dr["VIPServiceUrl"].ToString()))
                        {
                            myWebUrl.Add(dr["VIPServiceUrl"].ToString(), dr["VMcode"].ToString());
                        }
                    }
                }
            }

            #endregion
        }



        #region  获取管理台店铺列表


        /// <summary>
        /// Runs on its own thread. An empty service reply logs and returns, ending the fetch loop
        /// for good. An exception also ends it, because the catch lies outside the while.
        /// </summary>
        private void GetRedisAllTask()
        {
            Log.WriteLogs(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "", "",
                "GetRedisAllTask,IP地址：" + vmR.GetvmIPaddress() + "线程挂起1分钟", Application.StartupPath + "\\LOGIN.log", false);

            Thread.Sleep(60000);

            try
            {
                while (true)
                {
                    String myIP = vmR.GetvmIPaddress();

                    String RedisSource = GetVipServerList("IPAdress", myIP);

                  

                    if (string.IsNullOrEmpty(RedisSource))
                    {
                        Log.WriteLogs(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "", "",
                       "GetRedisAllTask:Redis数据为空,IP地址:" + myIP, Application.StartupPath + "\\获取redis_err.log", false);
                        return;
                    }

                    DataTable dtNext = XmlMake.JsonToDataTable(RedisSource);
                    if (dtNext != null)
                    {
                        string taskId = string.Empty;
                        // This is the same lock ThreadPoolRun holds while building a batch, so the
                        // dictionary is not changed while it is being enumerated.
                        lock (this)
                        foreach (DataRow dr in dtNext.Rows)
                        {
                            // The key is operation type, main account and shop number joined
                            // as-is. For example, "A", "acc1" and "7" give "Aacc17", or "Aacc1"
                            // when there is no shop column. A key already present is skipped, so
                            // each task is added once and stays until dic_exit removes it.
                            taskId = dr["操作类型"].ToString() + dr["主帐号"] + (dtNext.Columns.Contains("店铺编号") ? dr["店铺编号"].ToString() : "");
                            if (myTaskList.ContainsKey(taskId)) //判断是否加入过线程组
                            {
                                continue;
                            }

                            TaskList Tasklist = new TaskList();

                            Tasklist.dr = dr;
                            Tasklist.FunType = dr["操作类型"].ToString();
                            Tasklist.TaskId = taskId;
                            Tasklist.WebUrl = dr["服务器"].ToString();

                            myTaskList.Add(taskId, Tasklist);

                            // The server URL is URL-decoded only for the log line; WebUrl keeps
                            // the value as received.
                            string WriteLogStr = "操作类型:" + dr["操作类型"].ToString()
                                + ",服务器地址:" + HttpUtility.UrlDecode(dr["服务器"].ToString())
                                + ",主账号:" + dr["主帐号"]
                                + ",店铺编号:" + (dtNext.Columns.Contains("店铺编号") ? dr["店铺编号"].ToString() : "");

                            Log.WriteLogs(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "", "",
                            "GetRedisAllTask:" + WriteLogStr, Application.StartupPath + "\\LOGIN.log", false);
                        }
                    }
                    else
                    {
                        Log.WriteLogs(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "", "",
                            "GetRedisAllTask:自动执行店铺列表为NULL:" + myIP, Application.StartupPath + "\\获取redis_err.log", false);
                    }

                    Thread.Sleep(300000);
                }
            }
            catch (Exception exp)
            {
                Log.WriteLogs(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "", "",
                      "GetRedisAllTask:" + exp.ToString(), Application.StartupPath + "\\获取redis_err.log", false);
            }
        }


        /// <summary>
        /// 获取后台店铺列表
        /// </summary>
        /// <param name="Param"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        public string GetVipServerList(string Param, string Value)
        {
            // Stays empty when the request fails, so callers treat "" as "no data".
            String myReady = ""; //返回值
    

            string URL = "http://127.0.0.1/GetRdisUrl/Service1.asmx/GetVipAutoExecShopLists";

            // The query string built here is used only in the log. The request itself goes to URL
            // with the parameter in the POST body.
            String paramStr = URL + "?IPAdress=" + Value ;

            try
            {
                Log.WriteLogs(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "", "", "GetVipServerList:请求Url地址:" + paramStr,
    Application.StartupPath + "\\GetVipServerList.log", false);

                //获取指定url的数据到 myReady
                HttpWebRequest request;
                request = (System.Net.HttpWebRequest)WebRequest.Create(URL);
                request.ContentType = "application/x-www-form-urlencoded";

                request.Method = "POST";
                // A 10-second timeout applies. A timeout, like any other failure, is caught below
                // and yields "".
                request.Timeout = 10000;
               

                //数据包
                string postContent = HttpUtility.UrlEncode(Param);
                postContent = postContent + "=" + HttpUtility.UrlEncode(Value);

                byte[] bt = Encoding.UTF8.GetBytes(postContent);
                request.ContentLength = bt.Length;
                Stream writer = request.GetRequestStream();
                writer.Write(bt, 0, bt.Length);
                writer.Close();
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                Stream stream = response.GetResponseStream();
                using (StreamReader sr = new StreamReader(stream, Encoding.UTF8))
                {
                    myReady = sr.ReadToEnd();
                }
            }
            catch (Exception exp)
            { Log.WriteLogs(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "", "", "GetVipServerList:" + exp.ToString(),
                Application.StartupPath + "\\GetVipServerList.log", false); }

            return myReady;
        }
        #endregion
    }
}
