/*
 * Runs the return-remark sync for one shop in a loop. Each pass fetches return orders, passes them
 * with a batch id to a platform method invoked through reflection, imports the result, and records
 * a run summary. Before fetching, a pass waits a stagger delay based on the shop's slot in
 * autoList, and the fetch is retried up to three times. Datasets are disposed after every pass;
 * the loop stops when RunList.stopRun asks and does not run at all when IsVM is set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Data;
using System.Threading;
using DortaRo.Common;
using DortaRo;

namespace DortaRo.OPClass
{
    class OPTradeReturn : DortaRo.Interface.OpenBaseClass
    {
        /// <summary>
        /// Gives each shop id a fixed slot within this instance, numbered in order of first
        /// appearance, used to spread out the start of each pass.
        /// </summary>
        private Dictionary<string, int> autoList = new Dictionary<string, int>();

        /// <summary>
        /// 02.同步退货备注
        /// </summary>
        public void Execute(string connection, DataRow drShop, MethodInfo men1, string opType, Dictionary<string, string> dic_exit, threadList arr, object obj, string webUrl = null)
        {



            int sleepTime = 10;
            if (!int.TryParse(drShop["同步间隔"].ToString(), out sleepTime))
                sleepTime = 10;

            ImportData importData = new ImportData();

            while (!IsVM)
            {
                DataSet ds = new DataSet();
                DataSet resultds = new DataSet();
                try
                {
                    string shopid = drShop["店铺编号"].ToString();

                    #region 适应接口源初始化
                    if (!autoList.ContainsKey(shopid))
                    {
                        // Example: the first shop gets slot 0 and no delay, and the third gets
                        // slot 2 and waits 4 minutes on every pass.
                        autoList.Add(shopid, autoList.Count);
                    }
                    //待更新时间 等待初始化参数
                    Thread.Sleep(autoList[shopid] * 1000 * 60 * 2);
                    #endregion
                    string getmsg = "";
                    string error = string.Empty;
                    // Makes up to three fetch attempts. An empty message means success and ends
                    // the retries; otherwise it waits two minutes before the next attempt, and the
                    // last result is kept.
                    for (int i = 3; i > 0; i--)
                    {
                        ds = ExcuteSql.GetReturnTrade(connection, drShop["主帐号"].ToString(), drShop["主帐号"].ToString(), drShop["店铺编号"].ToString(), out getmsg);
                        if (string.IsNullOrEmpty(getmsg))
                        {
                            break;
                        }
                        Thread.Sleep(120000);
                    }
                    

                    //获取运行批次号,该批次号将应用于这-一轮次的执行
                    string runBatch = Md5.getGUID();
                    RunMsg rm = new RunMsg();

                    string excuteTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");

                    string importResult = string.Empty;
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        //(DataRow drShop, DataSet ds, string runbatch, ref string error, ref string flaggetmsg100)
                        object[] args = new object[] { drShop, ds, runBatch, error, getmsg };
                        // MethodInfo.Invoke writes ref parameters back into args, so error and the
                        // message are read from args after the call.
                        resultds = (DataSet)men1.Invoke(obj, args);
                        error = args[3].ToString();
                       if(args[4]!=null)
                       getmsg = args[4].ToString();

                        // getmsg is overwritten here with the import's message.
                        importResult = importData.ImportTradeReturnData(connection, resultds, drShop, null, error, runBatch, opType, out getmsg);

                    }
                    else
                    {
                        importResult = "没有退货备注数据";
                    }
                    rm.Success = "成功";
                    string end = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss");
                    rm.Dr = drShop;
                    rm.EndTime = rm.ExcuteEndTime = end;
                    rm.StartTime = rm.ExcuteStartTime = excuteTime;
                    // Reports -1 when no dataset or table came back, which tells that case apart
                    // from an empty result.
                    rm.ExcuteRunMsg = string.Format("退货备注{0}条", ds != null && ds.Tables.Count > 0 ? ds.Tables[0].Rows.Count.ToString() : "-1");
                    rm.ExcuteMsg = importResult;
                    rm.runbatch = runBatch; //备忘操作批次号
                    rm.RunModel = opType;
                    if (string.IsNullOrEmpty(rm.ExcuteMsg))
                    {
                        rm.ExcuteMsg = "";
                    }
                    //记录执行信息
                    importData.InsertTradeRunMsg(connection, rm, opType, out getmsg);

                }
                catch (Exception ex)
                {
                    System.Text.StringBuilder sb = new System.Text.StringBuilder("");
                    // Writes every column of the shop row into the log so the failing shop can be
                    // identified.
                    foreach (DataColumn dc in drShop.Table.Columns)
                    {
                        sb.Append(dc.ColumnName).Append(":").Append(drShop[dc.ColumnName].ToString()).Append(",");
                    }
                    Log.WriteLogs("", "", "", "退货备注q:" + ex.ToString() + "\r\n" + "Source:" + ex.Source + "\r\nTargetSite:" + ex.TargetSite + "\r\n原始数据：" + sb.ToString(), Application.StartupPath + "\\rundebug.log", false);
                }
                finally
                {
                    // Both datasets are disposed in finally, so each pass releases them even after
                    // an exception.
                    if (ds != null)
                        ds.Dispose();

                    if (resultds != null)
                        resultds.Dispose();

                    if (!IsVM)
                    {
                        // sleepTime is in minutes.
                        Thread.Sleep(sleepTime * 1000 * 60);
                    }
                }
                // Stop requests are checked only after the sleep.
                if (RunList.stopRun(dic_exit, drShop, opType))
                {
                    threadList.Dispose(arr,drShop,opType);

                    Log.WriteLogs("", "", "", string.Format("{0:yyyy-MM-dd HH:mm:ss}:{1}停止执行!", System.DateTime.Now, opType), string.Format("{0}\\{1}.log", Application.StartupPath, opType), false);
                    break;
                }
            }
        } 
    }
}
