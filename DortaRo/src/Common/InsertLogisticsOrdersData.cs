/*
 * Writes a run-log record through ImportData.InsertTradeRunMsg for the suit-order job of
 * fast-moving consumer goods. SetLogisticsOrdersFail records a fixed failure message with the
 * times the caller passes in. SetLogisticsOrdersWrite first runs ImportData.GetLogisticsOrders on
 * the caller's temporary order table. It then turns that call's message and file name into a
 * success or failure record. Both methods overwrite fields on the RunMsg passed in, so the
 * caller's object holds the last values written.
 */
using System;
using System.Data;
using System.Linq;
using DortaRo.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;
using DortaRo.Interface.PushMessage.PushMessageUtils;
using System.Data.SqlClient;
using DortaRo.Common.Helper;

namespace DortaRo.Common
{
    public class InsertLogisticsOrdersData
    {
        /// <summary>
        /// 写订单类型为套装的订单异常信息
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="rm"></param>
        /// <param name="dr_New"></param>
        /// <param name="EndTime"></param>
        /// <param name="ExcuteEndTime"></param>
        /// <param name="StartTime"></param>
        /// <param name="ExcuteStartTime"></param>
        public static void SetLogisticsOrdersFail(string connection, RunMsg rm, DataRow dr_New, string EndTime, string ExcuteEndTime, string StartTime, string ExcuteStartTime, string runbatch,string RunModel)
        {
            var importData = new ImportData();
            var fileName = string.Empty;
            // All timing fields come from the caller, and fileNameList is cleared so no file list
            // is attached to the failure record.
            rm.Dr = dr_New; rm.EndTime = EndTime; rm.ExcuteEndTime = ExcuteEndTime; rm.StartTime = StartTime; rm.ExcuteStartTime = ExcuteStartTime;
            rm.fileNameList = null;rm.ExcuteRunMsg = "写入快消套装订单异常!"; rm.runbatch = runbatch; rm.RunModel = RunModel;
            rm.ExcuteMsg = "写入快消套装订单异常!"; rm.Success = "失败";
            // The out fileName from logging is not used afterwards.
            importData.InsertTradeRunMsg(connection, rm, "获取快消套装订单", out fileName);
        }

        /// <summary>
        /// 写订单类型为套装的订单日志信息
        /// </summary>
        public static void SetLogisticsOrdersWrite(string connection, DataTable tempOrders, RunMsg rm, DataRow dr_New, string StartTime, string ExcuteStartTime, string runbatch, string RunModel)
        {
            var importData = new ImportData();
            var flag = false;
            string fileName = string.Empty;
            // The returned message and the out fileName together decide the outcome below.
            string logisticsOrderMsg = importData.GetLogisticsOrders(connection, tempOrders, dr_New, "", null, runbatch, out fileName);
            // Success needs both an empty fileName and a message containing "成功". A non-empty
            // fileName is treated as the failure text. An empty fileName with any other message
            // uses that message as the failure text.
            if (string.IsNullOrEmpty(fileName))
            {
                if (logisticsOrderMsg.Contains("成功"))
                {
                    flag = true;
                }
                else
                {
                    fileName = logisticsOrderMsg;
                }
            }
            // Start times are the caller's, while both end times are taken now, after the import
            // has finished.
            rm.Dr = dr_New; rm.EndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss"); rm.ExcuteEndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:sss"); rm.StartTime = StartTime;
            // The same chosen text goes into both ExcuteRunMsg and ExcuteMsg.
            rm.ExcuteStartTime = ExcuteStartTime; rm.fileNameList = null; rm.ExcuteRunMsg = flag? logisticsOrderMsg : fileName; rm.runbatch = runbatch; rm.RunModel = RunModel;
            rm.ExcuteMsg = flag ? logisticsOrderMsg : fileName;
            rm.Success = flag ? "成功" : "失败";
            // fileName is reused as the out argument here, after its value has already been copied
            // into rm.
            importData.InsertTradeRunMsg(connection, rm, "获取快消套装订单", out fileName);
        }
    }
}
