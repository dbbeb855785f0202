/*
 * Runs a repeating refund job for one shop. Each pass fetches pending refunds from the database,
 * calls the platform type's RefundInit through reflection, then invokes men1 once per refund row
 * and logs each result. A run summary is stored after every pass; the job then sleeps for the
 * shop's sync interval and checks whether it has been told to stop. An authorization error
 * reported by RefundInit removes the thread entry and ends the loop, which runs only while the
 * IsVM flag is false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;
using DortaRo.Common;
using DortaRo.Interface;
using RefundResult = DortaRo.Interface.RefundPpResult;
using RefundResultCode = DortaRo.Interface.RefundPpResultCode;
namespace DortaRo.OPClass
{
    /// <summary>
    /// 退单操作处理
    /// </summary>
    internal class OPTradeRefund : OpenBaseClass
    {
        /// <summary>
        /// 执行退款单下载操作
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="drShop">店铺下载设置行</param>
        /// <param name="men1">wms1  店铺相关api方法名</param>
        /// <param name="opType">下载类型名称</param>
        /// <param name="dic_exit">控制线程退出字典</param>
        /// <param name="arr">线程变量</param>
        /// <param name="obj"></param>
        /// <param name="type"></param>

        public void Execute(string connection, DataRow drShop, MethodInfo men1, string opType, Dictionary<string, string> dic_exit, threadList arr, object obj, Type type, string webUrl = null)
        {
            int SyncInterval = 10;
            // If the setting does not parse, the interval falls back to 10 minutes.
            if (!int.TryParse(drShop["同步间隔"].ToString(), out SyncInterval))
            {
                SyncInterval = 10;
            }
            ImportData importData = new ImportData();
            string msgname = string.Empty;

            // True means no authorization error has been seen; it turns false only when
            // RefundInit's message contains the authorization-code error text, which marks the run
            // as failed and ends the loop.
            bool NoAuthorized = true;
            // When IsVM is true, the body never runs and the method returns at once.
            while (!IsVM)
            {
                try
                {
                    string reMsg;
                    DataSet ds = new DataSet();
                    //获取需要下载退款单数据
                    ds = ExcuteSql.GetRefundTrade(connection, drShop["主帐号"].ToString(), drShop["店铺编号"].ToString(), out reMsg);
                    // A fresh batch id per pass ties together the init call, each refund call and
                    // the stored run summary.
                    string runbatch = Md5.getGUID();
                    RefundResult refundResult = new RefundResult();
                    RunMsg runmsg = new RunMsg();
                    string startime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    int success = 0;//操作成功
                    int fail = 0;//操作失败
                    int isDowning = 0;
                    #region 执行下载
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        MethodInfo initMethod = type.GetMethod("RefundInit");
                        // If RefundInit declares its third parameter as ref or out, reflection's
                        // Invoke writes the new value back into parameters1, which is where
                        // msgname is read from.
                        object[] parameters1 = new object[] { drShop, runbatch, refundResult.errMsg };
                        initMethod.Invoke(obj, parameters1);
                        msgname = parameters1[2].ToString();
                        #region 授权错误 退出
                        if (!string.IsNullOrEmpty(msgname) && msgname.Contains("授权码填写错误"))
                        {
                            NoAuthorized = false;
                        }
                        #endregion
                        else
                        {
                            isDowning = ds.Tables[0].Rows.Count;
                            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                            {
                                DataRow dr = ds.Tables[0].Rows[i];
                                // men1 must return a RefundResult; any result code other than
                                // Refund_Failure counts as a success.
                                refundResult = (RefundResult)men1.Invoke(obj, new object[] { drShop, dr, runbatch });
                                if (refundResult.resultCode == RefundResultCode.Refund_Failure)
                                {
                                    fail++;
                                }
                                else
                                {
                                    success++;
                                }
                                ExcuteSql.WriteRefundLog(connection, drShop["主帐号"].ToString(), ((int)refundResult.resultCode).ToString(), dr["原始编号"].ToString(), dr["退款单号"].ToString(), refundResult.responeStr, out reMsg);


                            }
                        }

                    }
                    #endregion

                    string endtime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // With no authorization error the summary reads like 成功3,失败1 for three
                    // successes and one failure; otherwise it is marked failed and carries
                    // RefundInit's message. A pass with no pending rows still stores a summary
                    // with zero counts.
                    runmsg.Success = NoAuthorized ? "成功" : "失败";
                    runmsg.Dr = drShop;
                    runmsg.ExcuteEndTime = runmsg.EndTime = endtime;
                    runmsg.ExcuteStartTime = runmsg.StartTime = startime;
                    runmsg.ExcuteRunMsg = string.Format("退款方式{0},待退款条数{1}", opType, isDowning);
                    runmsg.ExcuteMsg = NoAuthorized ? string.Format("成功{0},失败{1}", success, fail) : msgname;
                    runmsg.runbatch = runbatch;
                    runmsg.RunModel = opType;
                    if (string.IsNullOrEmpty(runmsg.ExcuteMsg))
                    {
                        runmsg.ExcuteMsg = "";
                    }
                    importData.InsertTradeRunMsg(connection, runmsg, opType, out reMsg);
                    // The break exits from inside the try, so the finally block still runs and the
                    // job sleeps one full interval before the loop ends.
                    if (!NoAuthorized)
                    {
                        //授权失败，停止退款执行
                        threadList.Dispose(arr, drShop, opType);
                        Log.WriteLogs("", "", "", string.Format("授权错误!停止执行{0}{1} 主账号:{2} 平台类型:{3} 店铺编码:{4}", msgname, opType, drShop["主帐号"].ToString(), drShop["平台类型"].ToString(), drShop["店铺编号"].ToString()), string.Format(@"{0}\{1}.log", Application.StartupPath, opType), false);
                        break;
                    }
                }
                catch (Exception e)
                {
                    // An exception ends only the current pass; the job logs it, sleeps and tries
                    // again.
                    Log.WriteLogs("", "", "", "批量退款:" + e.ToString(), Application.StartupPath + "\\rundebug.log", false);
                }
                finally
                {
                    if (!IsVM)
                    {
                        //主体线程挂起
                        Thread.Sleep(SyncInterval * 1000 * 60);
                    }
                }
                //检查该类型线程是否停止
                if (RunList.stopRun(dic_exit, drShop, opType))
                {
                    threadList.Dispose(arr, drShop, opType);
                    Log.WriteLogs("", "", "", string.Format("{0:yyyy-MM-dd HH:mm:ss}:{1}停止执行!", DateTime.Now, opType), string.Format(@"{0}\{1}.log", Application.StartupPath, opType), false);
                    break;
                }
            }
        }

    }
}
