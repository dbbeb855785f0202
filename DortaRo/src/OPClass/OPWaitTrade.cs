/*
 * Uploads orders awaiting shipment for one account in batches and records the outcome for each
 * order. Each pass loads a dataset whose first table lists orders and whose second lists their
 * items by order number. Orders that have items are grouped into batches of up to 50 and sent
 * through WaitTradeUpLoad, each order's result column is filled, and the whole dataset then goes
 * to ImportData. The loop sleeps for the shop interval between passes and ends when
 * RunList.stopRun asks; with IsVM set it does not run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Data;
using System.Threading;
using DortaRo.Common;
using DortaRo;

namespace DortaRo.OPClass
{
    class OPWaitTrade:DortaRo.Interface.OpenBaseClass
    {
        /// <summary>
        ///13.上传待发货订单
        /// </summary>
        public void Execute(string connection, DataRow drShop, MethodInfo men1, string opType, Dictionary<string, string> dic_exit, threadList arr, object obj, Type var, bool isGuard, string webUrl = null)
        {



            int sleepTime = 10;

            if (!int.TryParse(drShop["同步间隔"].ToString(), out sleepTime))
                sleepTime = 10;

            ImportData importData = new ImportData();


            while (!IsVM)
            {
                #region
               
                try
                {
                    string errorMsg;

                    //获取需要操作的订单数量,只需要获取订单编号即可
                    DataSet ds = new DataSet();

                    //默认操作批次：调用下单接口时，订单交易编号会回传过来。
                    string runBatch = Md5.getGUID();


                    // Holds the error from the most recent batch upload only, and that value is
                    // what goes to the import.
                    string error = "";

                    ds = ExcuteSql.GetWaitTrade(connection, drShop["主帐号"].ToString(),
                        drShop["主帐号"].ToString(), out errorMsg);

                    int dsCount = 0; //实际执行表示
                    // Two tables are required: orders in the first and their items in the second.
                    if (ds != null && ds.Tables.Count > 1 && ds.Tables[0].Rows.Count > 0)
                    {
                        dsCount = ds.Tables[0].Rows.Count; //订单条数
                        WaitTradeUpLoad wait = new WaitTradeUpLoad();

                        Dictionary<string, int> tids = new Dictionary<string, int>(); //订单号列表，如果大于多少上传待发货

                        // Found in a first pass so the loop below knows where to send the last,
                        // possibly short, batch.
                        int lastItemRow = -1; //最后一条有商品的订单行
                        for (int i = 0; i < dsCount; i++)
                        {
                            // Single quotes are doubled so that an order number containing one
                            // stays a valid Select filter literal.
                            if (ds.Tables[1].Select("订单编号='" + ds.Tables[0].Rows[i]["订单编号"].ToString().Replace("'", "''") + "'").Length > 0)
                            {
                                lastItemRow = i;
                            }
                        }
                       
                        for (int row = 0; row < ds.Tables[0].Rows.Count; row++)
                        {
                            #region
                            string dsResult = "";

                            DataRow dr = ds.Tables[0].Rows[row];
                            string tid = dr["订单编号"].ToString();

                            //检查是否有商品
                            DataRow[] drs = ds.Tables[1].Select("订单编号='" + tid.Replace("'", "''") + "'");
                            if (drs.Length > 0) //若有商品则放入任务队列
                            {
                                // A repeated order number is kept once with its first row index
                                // and does not grow the batch.
                                if (!tids.ContainsKey(tid))
                                {
                                    tids.Add(tid, row);
                                }

                                // Sends when the batch reaches 50, or on the last row that has
                                // items.
                                if (tids.Count != 0 && ((tids.Count % 50 == 0) || row == lastItemRow))
                                {
                                    // Example: 120 orders that all have items send batches at rows
                                    // 49 and 99 with 50 each, and at row 119 with the remaining
                                    // 20.
                                    dsResult = wait.WaitTrade(drShop, ds.Tables[0], ds.Tables[1], tids, out error, runBatch);
                                    // Success is judged only by this literal marker in the
                                    // response text, and every order in the batch gets the same
                                    // result.
                                    if (dsResult.Contains("<success>true</success>"))
                                    {
                                        foreach (KeyValuePair<string, int> kp in tids)
                                        {
                                            ds.Tables[0].Rows[kp.Value]["操作结果"] = "上传成功";
                                        }
                                    }
                                    else
                                    {
                                        foreach (KeyValuePair<string, int> kp in tids)
                                        {
                                            // When the response already contains "失败:", each row
                                            // gets the response text as it is.
                                            ds.Tables[0].Rows[kp.Value]["操作结果"] = dsResult.Contains("失败:")==true ? dsResult : "失败：" + dsResult;
                                        }
                                    }
                                    // Clearing after each send starts the next batch, and the zero
                                    // count then keeps the send condition from firing again.
                                    tids.Clear();
                                }
                            }
                            else
                            {
                                //订单无商品
                                dr["操作结果"] = "失败：该订单没有产品";
                            }
                            #endregion
                        }

                        // Imports all orders, including those marked as having no items.
                        importData.ImportWaitTradeData(connection, ds, drShop, null, error, runBatch, opType, out errorMsg);
                    }
                    else
                    {
                        // Also reached when the dataset has fewer than two tables.
                        Log.WriteLogs("", drShop["主帐号"].ToString(), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "成功：无可执行数据", Application.StartupPath + "\\同步待发货单.log", false);
                    }

                  

                }
                catch (Exception ex)
                {
                    Log.WriteLogs("", "", "", "同步待发货单:" + ex.ToString(), Application.StartupPath + "\\rundebug.log", false);
                }
                finally
                {
                    if (!IsVM)
                    {
                        // Minutes, as in the other jobs: a value of 10 means 600000 ms.
                        Thread.Sleep(sleepTime * 1000 * 60);
                    }
                }
                #endregion
                // The stop request is checked only after the sleep.
                if (RunList.stopRun(dic_exit, drShop, opType))
                {
                    threadList.Dispose(arr,drShop,opType);
                    Log.WriteLogs("", "", "", string.Format("{0:yyyy-MM-dd HH:mm:ss}:{1}停止执行!", System.DateTime.Now, opType),
                        string.Format("{0}\\{1}.log", Application.StartupPath, opType), false);
                    break;
                }
            }

        }
    }
}
