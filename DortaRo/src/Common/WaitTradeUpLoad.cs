/*
 * Sends pending-shipment orders to an external import service. Init hands the shop row and run
 * batch to the inherited Set. WaitTrade turns the trade and item tables into XML and posts it
 * through EEIService.ImportOrderToExp, returning the service's reply or a failure string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DortaRo.Common.Helper;
using System.Windows.Forms;

namespace DortaRo.Common
{
    public class WaitTradeUpLoad : ZendazoDataCheck
    {
        public void Init(DataRow dr,string runbatch)
        {
            Set(dr, "同步待发货单",runbatch);            
        }
        public string WaitTrade(DataRow dr, DataTable tradeTable, DataTable itemTable, Dictionary<string, int> dicList, out string filepath1,string runbatch)
        {
           
            // The folder is built from the inherited path, the main account, the task name twice
            // and today's date. The error log at the end appends "_err" to it.
            string filepath = string.Format("{0}{1}\\{2}\\{3}\\{4}", path, dr["主帐号"].ToString(), "同步待发货单", "同步待发货单", DateTime.Now.ToString("yyyy-MM-dd"));
            // The out value is assigned before the try, so the caller gets the path even when the
            // upload throws.
            filepath1 = filepath;
            string strResult = "";
            string str = "";
            try
            {
                str = XmlMake.CreateWait_Trade(tradeTable, itemTable, dicList);
                DortaRo.EEIService.EEIService i_EEIService = new DortaRo.EEIService.EEIService();
                strResult = i_EEIService.ImportOrderToExp("ZENDAZO", str);
                return strResult;
            }
            catch (Exception ex2)
            {
                // str still holds the XML when the service call failed, or "" when building the
                // XML itself threw. Whichever it holds is logged with the exception.
                Log.WriteLogs("", str, "ImportOrderToExp", string.Format("Message:\r\n{0}\r\nSource:\r\n{1}\r\nStackTrace:\r\n{2}", ex2.Message, ex2.Source, ex2.StackTrace), filepath + "_err", false);
                // Failures come back as a string starting with "失败：" instead of an exception, so
                // callers check the text.
                return "失败：" + ex2.Message;
            }
        }
    }
}
