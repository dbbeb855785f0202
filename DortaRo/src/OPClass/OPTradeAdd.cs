/*
 * Pulls trade data in repeated date windows through the reflected method men and stores it with
 * ImportData.InsertTradeInfo. Between passes the loop sleeps 10 minutes and then moves the
 * window's end to the current time. Nothing runs when IsVM is set.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Data.OleDb;
using DortaRo.Common;
using DortaRo.Common.Helper;
using System.Timers;
using DortaRo.Interface;

namespace DortaRo.OPClass
{
    class OPTradeAdd:OpenBaseClass
    {
        /// <summary>
        /// A single instance shared by every pass.
        /// </summary>
        private ImportData importData = new ImportData();
        /// <summary>
        /// Execute reads its own dr parameter, which hides this field.
        /// </summary>
        private System.Data.DataRow dr;

        public System.Data.DataRow Dr
        {
            get { return dr; }
            set { dr = value; }
        }
        public void Execute(string connection, System.Data.DataRow dr, Type var, object obj, MethodInfo men, string webUrl = null)
        {
            int count = 0;
            DataSet tmpDs = new DataSet();
            string start = dr["开始时间"].ToString();
            string end = dr["结束时间"].ToString();
          
            // When IsVM is true on entry, the method returns without fetching anything.
            while (!IsVM)
            {
                string dsMsg = "";
                bool done = false;
                try
                {
                    // Both bounds are cut to whole days on each pass. An end set to the current
                    // time therefore covers the full day. An unparsable value throws into the
                    // catch and the pass is retried.
                    start = Convert.ToDateTime(start).ToString("yyyy-MM-dd");
                    end = Convert.ToDateTime(end).ToString("yyyy-MM-dd");
                           
                    // men must take the start and end strings in this order.
                    object[] args = new object[] {start, end };
                    tmpDs = (DataSet)men.Invoke(obj, args);

                    // A null result skips the insert but still counts as done, so the window still
                    // advances.
                    if (tmpDs != null)
                    {
                        importData.InsertTradeInfo(connection, tmpDs, dr, out dsMsg);
                    }
                    done = true;
                }
                catch (Exception ex)
                {
                    Log.WriteLogs("", "", "", "订单信息同步:" + ex.ToString() + "\r\nSource:" + ex.Source + "\r\nTargetSite:" + ex.TargetSite, Application.StartupPath + "\\rundebug.log", false);

                }
                finally
                {
                    // The count includes failed passes and is used only for console output.
                    count++;
                    Console.WriteLine("订单信息同步：开始时间：" + DateTime.Now.ToString() + "同步次数：" + count.ToString());
                    Console.WriteLine("订单信息时间：开始时间：" + start + "结束时间：" + end);
                    Console.WriteLine("订单信息同步msg+-----------------------------------");
                    // The window advances only after a successful pass, so a failed window is
                    // retried.
                    if (done)
                        start = end;
                    // IsVM is checked again here; if it became true during the pass, the sleep is
                    // skipped and the loop ends.
                    if (!IsVM)
                        Thread.Sleep(1000 * 60 * 10);
                    // The end moves to now even after a failure. A retry then covers the old start
                    // up to the new end.
                    end = DateTime.Now.ToString();
                }
            }
        }
    }
}
