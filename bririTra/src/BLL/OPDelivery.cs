/*
 * Runs the batch-delivery loop for one shop by loading a delivery class from a DLL and calling it
 * on each pending order. Execute(string,int) checks the shop settings, reflects the Delivery type
 * and its DeliveryTrade method out of a DLL in the startup folder, fills a parameter row and hands
 * off to the looping Execute. Each cycle reads pending orders through ClientDelivery, calls
 * DeliveryInit and then DeliveryTrade for each order, logs every result and a run summary, and
 * then sleeps for the interval. The static ExecShopList and thread list are shared by all
 * instances, and the loop ends once the shop is no longer marked running there or a stop is
 * requested.
 */
namespace bririTra.BLL
{
    using DortaRo;
    using DortaRo.Common;
    using bririTra.DAL;
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using System.Data;
    using bririTra.Properties;
    using System.Data.SqlClient;
    using System.IO;
    class OPDelivery : bririTra.DownInfoHandler
    {
        /// <summary>
        /// Created by Execute(string,int) and handed to Progress by SetMsg. It carries rText, so
        /// progress text goes to that box.
        /// </summary>
        private DortaRo.DownLoaderInfo downInfo;

        private RichTextBox _rText;
        /// <summary>
        /// The same box is also handed to the loaded delivery instance through its RTxt property.
        /// </summary>
        public RichTextBox rText
        {
            get { return _rText; }
            set
            { _rText = value; }
        }

        private SetTreeViewEventHandler _setTreeView;
        public event SetTreeViewEventHandler OnSetTreeView
        {
            // Lock-free subscribe: CompareExchange swaps in the combined delegate only if the
            // field still holds the value that was read. If another thread changed it meanwhile,
            // the loop retries with the new value, so no handler is lost.
            add
            {
                SetTreeViewEventHandler l2 = this._setTreeView;
                SetTreeViewEventHandler comparand;
                do
                {
                    comparand = l2;
                    SetTreeViewEventHandler handler = (SetTreeViewEventHandler)Delegate.Combine(comparand, value);
                    l2 = System.Threading.Interlocked.CompareExchange<SetTreeViewEventHandler>(ref this._setTreeView, handler, comparand);
                }
                while (l2 != comparand);
            }
            // Same retry pattern as add, using Delegate.Remove.
            remove
            {
                SetTreeViewEventHandler l2 = this._setTreeView;
                SetTreeViewEventHandler comparand;
                do
                {
                    comparand = l2;
                    SetTreeViewEventHandler handler = (SetTreeViewEventHandler)Delegate.Remove(comparand, value);
                    l2 = System.Threading.Interlocked.CompareExchange<SetTreeViewEventHandler>(ref this._setTreeView, handler, comparand);
                }
                while (l2 != comparand);
            }
        }

        /// <summary>
        /// Reports a shop's running state to subscribers. Nothing happens when none are attached.
        /// </summary>
        public void SetTreeView(string shopId, bool isExecu)
        {
            if (this._setTreeView != null)
            {
                this._setTreeView(shopId, isExecu);
            }
        }

        private SetTabPageEventHandler _setTabPage;
        /// <summary>
        /// Same lock-free add and remove pattern as OnSetTreeView.
        /// </summary>
        public event SetTabPageEventHandler OnSetTabPage
        {
            add
            {
                SetTabPageEventHandler l2 = this._setTabPage;
                SetTabPageEventHandler comparand;
                do
                {
                    comparand = l2;
                    SetTabPageEventHandler handler = (SetTabPageEventHandler)Delegate.Combine(comparand, value);
                    l2 = System.Threading.Interlocked.CompareExchange<SetTabPageEventHandler>(ref this._setTabPage, handler, comparand);
                }
                while (l2 != comparand);
            }
            remove
            {
                SetTabPageEventHandler l2 = this._setTabPage;
                SetTabPageEventHandler comparand;
                do
                {
                    comparand = l2;
                    SetTabPageEventHandler handler = (SetTabPageEventHandler)Delegate.Remove(comparand, value);
                    l2 = System.Threading.Interlocked.CompareExchange<SetTabPageEventHandler>(ref this._setTabPage, handler, comparand);
                }
                while (l2 != comparand);
            }
        }

        public void SetTabPage(string shopId, bool isErr)
        {
            if (this._setTabPage != null)
            {
                this._setTabPage(shopId, isErr);
            }
        }

        public delegate void SetTreeViewEventHandler(string shopId, bool isExecu);
        public delegate void SetTabPageEventHandler(string shopId, bool isErr);

        /// <summary>
        /// Static, so every OPDelivery instance shares one list of listed threads. It stays null
        /// until Init or ThreadExists creates it.
        /// </summary>
        private static threadList _thread = null;
        /// <summary>
        /// 执行中的线程
        /// </summary>
        static threadList InThread
        {
            get { return _thread; }
            set
            { _thread = value; }
        }

        /// <summary>
        /// 线程是否存在
        /// </summary>
        /// <param name="threadName"></param>
        /// <returns></returns>
        public static bool ThreadExists(string threadName)
        {
            // Creating the list here lets ThreadInsert call Add right after this check without a
            // null test.
            if (InThread == null) InThread = new threadList();
            return DortaRo.Common.threadList.ThreadExists(InThread, threadName);
        }

        /// <summary>
        /// Matches by Thread.Name and removes only the first thread with that name. Returns false
        /// when the list is null or no name matches. SetNoExecShop passes the shop code as the
        /// name.
        /// </summary>
        public static bool ThreadRemove(string threadName)
        {
            if (InThread == null) return false;
            object obj2 = null;
            foreach (Thread thread in InThread)
            {
                if (thread.Name == threadName)
                {
                    obj2 = thread;
                    break;
                }
            }
            if (obj2 == null) return false;
            InThread.Remove(obj2);
            return true;
        }
        /// <summary>
        /// 插入执行中的线程
        /// </summary>
        /// <param name="thread"></param>
        /// <returns></returns>
        public static bool ThreadInsert(Thread thread)
        {
            try
            {
                // A name that is already listed counts as success, so a name is never added twice.
                // Any exception, such as a null thread, gives false.
                if (ThreadExists(thread.Name)) return true;
                InThread.Add(thread);
                return true;
            }
            catch { return false; }

        }

        /// <summary>
        /// Replaces both shared collections, dropping all running flags and listed threads.
        /// </summary>
        public static void Init()
        {
            ExecShopList = new Dictionary<string, bool>();
            InThread = new threadList();
        }

        /// <summary>
        /// 不执行的线程
        /// </summary>
        /// <param name="shopId"></param>
        private void SetNoExecShop(string shopId)
        {
            // Order: the shop is marked not running, the tree is told the same, and then its
            // thread entry is removed.
            SetShopListDic(shopId, false);
            SetTreeView(shopId, false);
            ThreadRemove(shopId);
        }
        /// <summary>
        /// 進度條，日誌
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="isErr"></param>
        /// <param name="msg"></param>
        private void SetMsg(string shopId, bool isErr, string msg)
        {
            // Only errors flag the tab page. Every message, error or not, goes through Progress
            // with zero counts.
            if (isErr) SetTabPage(shopId, isErr);
            Progress(downInfo, 0L, 0L, msg, null, null, null, null);
        }


        /// <summary>
        /// Maps a shop code to its running flag: true while its loop runs, false once it has
        /// stopped.
        /// </summary>
        private static Dictionary<string, bool> _ExecShopList = null;
        /// <summary>
        /// 执行中的店铺列表,但true表示是否执行中
        /// </summary>
        public static Dictionary<string, bool> ExecShopList
        {
            get { return _ExecShopList; }
            private set { _ExecShopList = value; }
        }
        /// <summary>
        /// 记录店铺执行情况
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="isExecu"></param>
        public static void SetShopListDic(string shopId, bool isExecu)
        {
            // Adds or overwrites, so repeated calls for one shop keep a single entry.
            if (ExecShopList == null) ExecShopList = new Dictionary<string, bool>();
            if (ExecShopList.ContainsKey(shopId))
                ExecShopList[shopId] = isExecu;
            else ExecShopList.Add(shopId, isExecu);
        }

        /// <summary>
        /// Three states: 0 when the list is null or the shop is unknown, 1 when listed but not
        /// running, 2 when running. The delivery loop continues only on 2.
        /// </summary>
        public static int ShopIsExec(string key)
        {
            if (ExecShopList == null || !ExecShopList.ContainsKey(key)) return 0;
            else return ExecShopList[key] ? 2 : 1;
        }

        /// <summary>
        /// 通过类名获取类型
        /// </summary>
        /// <param name="className"></param>
        /// <returns></returns>
        private static Type GetTypeByClassName(string filePath, string className)
        {
            Type type = null;
            try
            {
                // Matching uses the simple Name, so the first type called Delivery in any
                // namespace wins. A load or GetTypes failure is logged to rundebug.log, and null
                // is returned.
                Assembly asm = Assembly.LoadFrom(filePath);
                Type temp;
                foreach (Type ty in asm.GetTypes())
                {
                    temp = ty;
                    if (temp.Name == className)
                    {
                        type = temp;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                DortaRo.Common.Log.WriteLogs("", "", "", string.Format("类获取:{0}{1}{2}", filePath, className, ex.ToString()), Path.Combine(Application.StartupPath, "rundebug.log"), false);
            }
            return type;
        }
        /// <summary>
        /// 批量发货
        /// </summary>
        /// <param name="strShopInfo">店铺信息</param>
        /// <param name="splitTime">同步间隔</param>
        public void Execute(string strShopInfo, int splitTime)
        {
            downInfo = new DortaRo.DownLoaderInfo();
            downInfo.rTxt = rText;
            ShopInfo shopInfo = BaseClass.ShopInfoParse(strShopInfo);
            //线程执行
            string strErr = "";
            // The checks run in order and each one overwrites strErr. When several fail, the
            // message shown comes from the last one, the DLL file check.
            if (string.IsNullOrEmpty(shopInfo.Key1))//授权码
            {
                strErr = "授权码为空!退出批量发货操作";
            }
            if (string.IsNullOrEmpty(shopInfo.DllName))
            {
                strErr = string.Format("[{0}]平台服务端配置错误!退出批量发货操作", shopInfo.Platform);
            }
            string DLLName = IOCtrl.GetDllFilePath() + shopInfo.DllName;
            if (!System.IO.File.Exists(DLLName))
            {
                strErr = string.Format("[{0}]文件不存在!退出批量发货操作", DLLName);
            }
            // On any failure the shop is flagged as an error, marked not running and its thread
            // entry removed before returning, so no loop starts.
            if (!string.IsNullOrEmpty(strErr))
            {
                //写进度条
                SetMsg(shopInfo.Code, true, strErr);
                SetNoExecShop(shopInfo.Code);//线程移除
                return;
            }

            //利用反射，执行DLL中已有的处理方法
            #region 反射
            Type men = GetTypeByClassName(DLLName, "Delivery");
            MethodInfo menho1 = null;//发货方法
            object txedit = null;
            if (men != null)
            {
                // One instance serves the whole loop: DeliveryInit and every DeliveryTrade call
                // run on it.
                txedit = Activator.CreateInstance(men, null);
                menho1 = men.GetMethod("DeliveryTrade");
                men.GetProperty("RTxt").SetValue(txedit, this.rText, null);
            }
            #endregion


            #region 参数初始化
            DataRow drShop = BaseClass.GetSysDr();
            // Cuts the last character of the configured database name. ClientDelivery appends "."
            // to this value when it builds its dbname parameter.
            drShop["主帐号"] = midetor.classlibrary.MIDETORConfig.getDBname().Substring(0, midetor.classlibrary.MIDETORConfig.getDBname().Length - 1);
            drShop["操作帐号"] = midetor.classlibrary.MIDETORConfig.LoginUsr;
            drShop["key1"] = shopInfo.Key1;
            drShop["key2"] = shopInfo.Key2;
            drShop["key3"] = shopInfo.Key3;
            drShop["key4"] = shopInfo.Key4;
            drShop["key5"] = shopInfo.Key5;
            drShop["key6"] = shopInfo.Key6;
            drShop["开始时间"] = "";
            drShop["结束时间"] = "";
            drShop["类"] = "Delivery";
            drShop["方法"] = "DeliveryTrade";
            drShop["文件"] = DLLName;
            drShop["店铺编号"] = shopInfo.Code;
            drShop["平台类型"] = shopInfo.Platform;

            drShop["操作类型"] = "批量发货";
            drShop["同步方式"] = "普通";
            drShop["订单状态"] = shopInfo.Status;
            // Stored as text. The loop parses it back and uses it as minutes.
            drShop["同步间隔"] = splitTime.ToString();
            
            //DLL中的
            Dictionary<string, string> dic_exit = new Dictionary<string, string>();
            // dic_exit and arr start empty. The loop passes them to RunList.stopRun and
            // threadList.Dispose when it checks for and carries out a stop.
            threadList arr = new threadList();
            #endregion

            // Runs on the calling thread until the loop stops. isGuard false selects the normal
            // pending-order query.
            Execute(drShop, menho1, "批量发货", dic_exit, arr, txedit, men, false);


        }

        /// <summary>
        /// 執行
        /// </summary>
        /// <param name="drShop"></param>
        /// <param name="men1"></param>
        public void Execute(DataRow drShop, MethodInfo men1, string opType, Dictionary<string, string> dic_exit, threadList arr, object obj, Type var, bool isGuard)
        {
            // Each cycle catches and logs its own exceptions, so one failing cycle never ends the
            // loop. Only a stop does.
            string AdminId = "";
            // SysInfo.Version "1" queries as the operator account; any other version uses the main
            // account.
            if (DortaRo.SysInfo.Version == "1") AdminId = drShop["操作帐号"].ToString();
            else AdminId = drShop["主帐号"].ToString();
            ClientDelivery cd = new ClientDelivery();
            DAL.ClientTrade ct = new ClientTrade();
            int split = 18;
            // TryParse sets split to 0 when the text isn't a number, replacing the 18, so the
            // pause becomes zero minutes.
            int.TryParse(drShop["同步间隔"].ToString(), out split);
            string shopId = drShop["店铺编号"].ToString();
            do
            {
                try
                {
                    SetTabPage(shopId, false);
                    System.Data.DataSet result = new DataSet();
                    SetMsg(shopId, false, "开始读取待发货订单");
                    // Normal mode reads pending orders and runs FahuoDataCheck on table 1. Guard
                    // mode uses a separate query filtered by platform and skips the check.
                    if (!isGuard)
                    {
                        result = cd.GetDeliveryTrade(AdminId, drShop["主帐号"].ToString(), drShop["店铺编号"].ToString());
                        if (result != null)
                        {
                            int checkResult1;
                            int checkResult2;
                            DeliveryTradeCheck.FahuoDataCheck(result.Tables[1], out checkResult1, out checkResult2);
                        }

                    }
                    else
                    {
                        result = cd.GetDeliveryGuardTrade(AdminId, drShop["主帐号"].ToString(), drShop["平台类型"].ToString(), drShop["店铺编号"].ToString());
                    }
                    // A fresh batch code each cycle ties together DeliveryInit, every
                    // DeliveryTrade call, each log row and the run record.
                    string batchCode = DortaRo.Common.Md5.getGUID();
                    DeliveryResult tred = new DeliveryResult();
                    RunMsg rm = new RunMsg();
                    string s_time = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");
                    int i1 = 0, i2 = 0;
                    // DeliveryInit runs every cycle before the order count is checked, so it is
                    // called even when nothing is pending.
                    MethodInfo initMethod = var.GetMethod("DeliveryInit");
                    initMethod.Invoke(obj, new object[] { drShop, batchCode, tred.errMsg });
                    // Orders are in the second table. A null result, or one with fewer than two
                    // tables, is treated as no orders.
                    if (result != null && result.Tables.Count > 1 && result.Tables[1].Rows.Count > 0)
                    {
                        SetMsg(shopId, false, string.Format("可发货订单数{0}条", result.Tables[1].Rows.Count.ToString()));
                        for (int i = 0; i < result.Tables[1].Rows.Count; i++)
                        {
                            DataRow dr = result.Tables[1].Rows[i];

                            tred = (DeliveryResult)men1.Invoke(obj, new object[] { drShop, dr, batchCode });
                            // A resultCode above 2 counts as failed, and 0 to 2 as succeeded. For
                            // three orders returning 1, 3 and 0, the summary gets a success count
                            // of 2 and a failure count of 1.
                            if ((int)tred.resultCode > 2) i2++;
                            else i1++;
                            string isGuard1 = "0";
                            if (isGuard) isGuard1 = "1";
                            // Joins the order's identifiers into one text stored with its log
                            // entry. btnid is logged as the courier code.
                            string keystr = string.Format("交易编号{0},原始编号{1},快递公司{2},快递公司代码{3},运单号{4},系统编号{5}",
                                                                dr["交易编号"].ToString(), dr["原始编号"].ToString(), dr["快递公司"].ToString(), dr["btnid"].ToString(), dr["快递单号"].ToString(), dr["系统编号"].ToString());
                            DataSet rtn = new DataSet();
                            // Each order gets its own log row, carrying the request and response
                            // text and isGuard as "1" or "0".
                            rtn = cd.WriteDeliveryLog(AdminId, drShop["主帐号"].ToString(), drShop["平台类型"].ToString(), drShop["店铺编号"].ToString(), isGuard1,
                                ((int)tred.resultCode).ToString(), batchCode, keystr, opType, "订单发货中", dr["原始编号"].ToString(), dr["btnid"].ToString(), dr["快递公司"].ToString(), dr["快递单号"].ToString(), dr["系统编号"].ToString(), tred.requestUrl, tred.responeStr);
                        }
                    }
                    else
                    {
                        SetMsg(shopId, false, "没有可发货订单");
                    }
                    string e_time = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");
                    rm.Success = "成功";
                    rm.Dr = drShop;
                    rm.ExcuteEndTime = rm.EndTime = e_time;
                    rm.ExcuteStartTime = rm.StartTime = s_time;
                    // Under the same null and table-count checks as above, the count falls back to
                    // 0.
                    rm.ExcuteRunMsg = string.Format("发货方式{0},待发货条数{1}", opType, result != null && result.Tables.Count > 1 ? result.Tables[1].Rows.Count : 0);
                    rm.ExcuteMsg = string.Format("成功{0},失败{1}", i1, i2);
                    SetMsg(shopId, false, rm.ExcuteRunMsg + ", " + rm.ExcuteMsg);
                    rm.runbatch = batchCode;
                    rm.RunModel = opType;
                    if (string.IsNullOrEmpty(rm.ExcuteMsg))
                    {
                        rm.ExcuteMsg = "";
                    }
                    // One run record per cycle, written even when no order was pending.
                    ct.InsertTradeRunMsg(rm, opType);

                }
                catch (Exception ex)
                {
                    // The full exception text goes to rundebug.log in the startup folder and to
                    // the tab page as an error.
                    DortaRo.Common.Log.WriteLogs("", "", "", "批量发货:" + ex.ToString(), Path.Combine(Application.StartupPath, "rundebug.log"), false);
                    SetMsg(shopId, true, string.Format("批量发货失败{0}:", ex.ToString()));
                }
                finally
                {
                    // Because this is in finally, the pause also follows a failed cycle. An
                    // interval of 18 gives 18*1000*60 = 1,080,000 ms. Above 35791 minutes the int
                    // product overflows.
                    SetMsg(shopId, false, string.Format("当前线程挂起:{0}分钟", split));
                    System.Threading.Thread.Sleep(split * 1000 * 60);
                }


                // Stop is checked only after the sleep, so a stop request takes effect up to one
                // interval later: the pause list, or the shop unchecked (no longer running in
                // ExecShopList).
                if (DortaRo.Common.RunList.stopRun(dic_exit, drShop, opType) || ShopIsExec(shopId) != 2)
                {
                    // On stop, the threads in arr are disposed and the stop is appended to
                    // <opType>.log. It is also shown as an error on the tab, and the shop is
                    // marked not running before the loop exits.
                    DortaRo.Common.threadList.Dispose(arr, drShop, opType);
                    DortaRo.Common.Log.WriteLogs("", "", "", string.Format("{0:yyyy-MM-dd HH:mm:ss}:{1}停止执行!", DateTime.Now, opType), Path.Combine(Application.StartupPath, opType + ".log"), false);
                    SetMsg(shopId, true, string.Format("{0:yyyy-MM-dd HH:mm:ss}:{1}停止执行!", DateTime.Now, opType));
                    SetNoExecShop(shopId);//线程移除
                    break;
                }
            } while (true);
        }
    }
}
