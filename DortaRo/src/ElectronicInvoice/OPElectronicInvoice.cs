/*
 * Runs one shop's electronic-invoice job as a polling loop on its thread. Each pass takes a new
 * batch GUID, optionally authenticates through obj, loads uninvoiced data and config from the
 * database, has obj initialise and issue invoices, writes the results to the invoice log table,
 * and then sleeps for the shop's interval. The first failing step stores a failure run message,
 * disposes the thread entry and leaves the loop. Otherwise the loop ends when RunList.stopRun
 * reports a stop for this shop and operation type. Which steps run depends on whether obj
 * implements IAuthentication and IElectronicInvoiceService.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using DortaRo.Common;
using DortaRo.Common.Helper;
using DortaRo.Interface;

namespace DortaRo.ElectronicInvoice
{
    public class OPElectronicInvoice:OpenBaseClass
    {
        public void Invoke(string connection, DataRow drShop, System.Reflection.MethodInfo men1,
            string opType, Dictionary<string, string> dic_exit, threadList arr, object obj)
        {
            // Starts at 10 minutes, but TryParse writes 0 when the column does not parse, so an
            // unparsable interval means no wait at all, not 10 minutes.
            int ScanInterval = 10;//扫描间隔(分钟)

            //获取开票轮询时间间隔
            int.TryParse(drShop["同步间隔"].ToString(), out ScanInterval);

            ImportData imp = new ImportData();
            string exception = string.Empty;
            bool isSuccess = true;
            string errors = string.Empty;
            RunMsg rc = new RunMsg();
            do
            {
                #region 执行电子发票主方法
                
                try
                {
                    // This inner loop runs exactly once. It lets any failing step break out to the
                    // shared finally and to the failure handling below.
                    do
                    {
                        DataSet ds = new DataSet();
                        var batch = Md5.getGUID();

                        //验证令牌
                        if (obj is IAuthentication)
                        {
                            IAuthentication authentication = obj as IAuthentication;
                            // A null result counts as success; only a non-null result with
                            // IsSuccess false stops the run.
                            var authenticationResult = authentication.Authenticate(drShop, "开具阿里电子发票", batch);
                            if (authenticationResult != null && !authenticationResult.IsSuccess)
                            {
                                isSuccess = false;
                                exception = authenticationResult.ErrorMessage;
                                break;
                            }
                        }

                        //0.获取未开票信息
                        ds = ElectronicInvoiceExcuteSql.GetData(connection, drShop["主帐号"].ToString(), drShop["店铺编号"].ToString(), out errors);
                        // A null DataSet or one with fewer than two tables is recorded as a
                        // failure before any table is indexed.
                        if (ds == null || ds.Tables.Count < 2)
                        {
                            isSuccess = false;
                            exception = string.IsNullOrEmpty(errors) ? "获取未开票信息异常,停止开票执行!" : errors;
                            break;
                        }
                        // Table 0 holds the rows to invoice and table 1 the configuration; both
                        // are copied before use.
                        DataTable dtData = ds.Tables[0].Copy();
                        DataTable dtConfig = ds.Tables[1].Copy();
                        var dt = new DataTable();
                        // Invoicing is attempted only when table 0 has rows and obj implements
                        // IElectronicInvoiceService. Otherwise dt stays an empty DataTable, and
                        // the log write below still runs with it on every pass.
                        if (ds != null && ds.Tables.Count > 1 && ds.Tables[0].Rows.Count>0)
                        {
                            if (obj is IElectronicInvoiceService)
                            {
                                IElectronicInvoiceService electronicInvoiceService = obj as IElectronicInvoiceService;
                                
                                //1.初始化电子发票环境
                                electronicInvoiceService.ElectronicInvoiceInit(drShop,batch,out errors);
                                if (!string.IsNullOrEmpty(errors))
                                {
                                    exception = errors;
                                    Log.WriteLogs("", "", "", string.Format("开票初始会异常:{0} 主账号:{1}  店铺编码:{2}", exception, drShop["主帐号"], drShop["店铺编号"]), string.Format("{0}\\{1}", Application.StartupPath, "Log\\开票异常"), false);
                                    isSuccess = false;
                                    // The detailed error goes to the log file, while the run
                                    // record keeps only this generic message.
                                    exception = "开票初始化异常,停止开票执行!";
                                    break;
                                }
                                //2.开票
                                dt = electronicInvoiceService.Create(drShop, dtData, dtConfig, out errors);
                            }
                        }
                        //3.记录开票日志表
                        ElectronicInvoiceExcuteSql.WriteElectronicInvoiceLog(connection, drShop["主帐号"].ToString(),
                            drShop["店铺编号"].ToString(),
                            out errors, dt, batch);
                        if (!string.IsNullOrEmpty(errors))
                        {
                            exception = errors;
                            Log.WriteLogs("", "", "", string.Format("开票更新结果异常:{0} 主账号:{1}  店铺编码:{2}", exception, drShop["主帐号"], drShop["店铺编号"]), string.Format("{0}\\{1}", Application.StartupPath, "Log\\开票更新结果"), false);
                            isSuccess = false;
                            exception = "开票更新结果,停止开票执行!";
                            break;
                        }
                    } while (false);
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    // Sleeps only after a successful pass and when IsVM is false. The wait is
                    // minutes × 60,000 ms, so the default 10 gives 600,000 ms. A failed pass skips
                    // the wait and goes straight to failure handling.
                    if (isSuccess && !IsVM)
                        Thread.Sleep(ScanInterval * 1000 * 60);
                }
                #endregion

                #region 报文写入
                // The failure record sets all four time fields to the current time, uses a fresh
                // GUID rather than the pass's batch, and stores the trimmed message in both
                // message fields. The thread entry is then disposed and the loop exits without
                // checking the stop request.
                if (!isSuccess)
                {
                    //截取前500个字符，超过报错
                    exception = StringHelper.SubStringByByteLength(exception, 500);
                    rc = new RunMsg()
                    {
                        Dr = drShop,
                        EndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        ExcuteEndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        ExcuteStartTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        StartTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        RunModel = drShop["同步方式"].ToString() == "增量" ? "增量" : "普通",
                        runbatch = Md5.getGUID(),
                        Success = "失败",
                        ExcuteMsg = exception,
                        ExcuteRunMsg = exception,
                        fileNameList = null
                    };
                    Log.WriteLogs("", "", "",
                                         string.Format("停止执行{0}{1} 主账号:{2} 平台类型:{3} 店铺编码:{4}",
                                                       errors, opType, drShop["主帐号"].ToString(), drShop["平台类型"].ToString(),
                                                       drShop["店铺编号"].ToString()),
                                         string.Format("{0}\\{1}.log", Application.StartupPath, opType), false);
                    //报错写入 WMS_TRADETYPERUNMSG
                    imp.InsertTradeRunMsg(connection, rc, opType, out errors);
                    threadList.Dispose(arr, drShop, opType);
                    isSuccess = false;
                    break;
                }
                #endregion

                #region 线程停止
                // Reached only after a successful pass and its sleep, so a stop requested during
                // the wait takes effect only when that wait ends.
                var isStop = RunList.stopRun(dic_exit, drShop, opType);
                if (isStop)
                {
                    threadList.Dispose(arr, drShop, opType);
                    Log.WriteLogs("", "", "",
                                              string.Format("{0:yyyy-MM-dd HH:mm:ss}:{1}停止执行!",
                                                            DateTime.Now, opType),
                                              string.Format("{0}\\{1}.log", Application.StartupPath, opType), false);
                    return;
                }
                #endregion
                
            } while (true);
        }
    }
}
