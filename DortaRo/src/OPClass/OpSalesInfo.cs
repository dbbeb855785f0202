/*
 * Repeats a sales-data sync every ten minutes until IsVM is set. Each round reads sales data for
 * the row's time window through ImportData.GetSalesInfo. It passes the data to a reflected handler
 * and stores the result with InsertSalesRet. Progress is printed to the console, and the row's
 * start and end columns advance the window.
 */
using System;
using System.Data;
using System.Threading;
using DortaRo.Common;
using System.Reflection;
using DortaRo.Interface;
using System.Windows.Forms;

namespace DortaRo.OPClass
{
    /// <summary>
    /// 名称：销售表同步
    /// 
    /// </summary>
    class OpSalesInfo : OpenBaseClass
    {
        public DataRow Dr { get; set; }

        /// <summary>
        /// A single ImportData instance is shared by all rounds of this object.
        /// </summary>
        ImportData importData = new ImportData();
        public void Execute(string connection, DataRow dr, Type var, object obj, MethodInfo men, string webUrl = null)
        {
            string str = "";
            string logWeb = "";
            int exeCount = 0;
            // row refers to the same DataRow as dr, so the window updates below also change the
            // caller's row.
            DataRow row = dr;

            // When IsVM is already true, no round runs at all.
            while (!IsVM)
            {
                DataSet dataSet1 = new DataSet();
                bool roundOk = false;
                try
                {
                    
                    DataSet ds = importData.GetSalesInfo(connection, row, out logWeb);
                    object[] objStatus = new object[] { ds };
                    //通过反射在子类中处理订单数据
                    dataSet1 = (DataSet)men.Invoke(obj, objStatus);
               
                    // The out message is not used after the call.
                    importData.InsertSalesRet(connection, dataSet1, dr, out str);
                    roundOk = true;

                }
                catch (Exception ex)
                {
                    String msg = "销售数据同步:" + ex.ToString() + "\r\nSource:" + ex.Source  + "\r\nTargetSite:" + ex.TargetSite;
                    Log.WriteLogs("", "", "", msg, Application.StartupPath + "\\rundebug.log");
                }
                finally
                {

                    // Failed rounds are counted too.
                    exeCount += 1;

                    Console.WriteLine("销售数据同步：开始时间：" + DateTime.Now.ToString() + "同步次数：" + exeCount.ToString());
                    Console.WriteLine("销售数据时间：开始时间：" + row["开始时间"].ToString() + "结束时间：" + row["结束时间"].ToString());
                    Console.WriteLine("订单信息同步msg+-----------------------------------");

                    // The window slides only when the round succeeded: the old end becomes
                    // the new start, and the end is set to now after the 10-minute wait, so a
                    // failed window is retried within the next, wider range.
                    if (roundOk)
                    {
                        row["开始时间"] = row["结束时间"].ToString();
                    }

                    if (!IsVM)
                    {
                        Thread.Sleep(600000);//暂停指定的时间，毫秒为单位 + 同步时差 十分钟
                    }
                    row["结束时间"] = DateTime.Now.ToString();
                }


            }
        }
    }
}
