/*
 * Repeatedly invokes a method found by reflection for one shop row, passing Dr as its only
 * argument. Dr must be set before Execute is called. Between calls the thread sleeps for the row's
 * interval in minutes, while with IsVM set it runs once and returns. Any exception is logged, the
 * thread entry is released through threadList.Dispose and the loop ends.
 */
using DortaRo.Common;
using DortaRo.Interface;
using System;
using System.Data;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace DortaRo.OPClass
{
    class OPStatusUpdate : OpenBaseClass
    {
        private DataRow _dr;

        public DataRow Dr
        {
            get { return _dr; }
            set { _dr = value; }
        }
        public void Execute(object obj, MethodInfo men1, threadList arr, string opType, string webUrl =null)
        {
            string shopid = Dr["店铺编号"].ToString();
            string mainNumber = Dr["主帐号"].ToString();
            int interval = 10;
            // A non-numeric interval keeps the default of 10 minutes.
            if (!int.TryParse(Dr["同步间隔"].ToString(), out interval))
            {
                interval = 10;
            }
            while (true)
            {
                // Logging does not stop the call: Invoke on a null men1 then throws, and the catch
                // below ends the loop.
                if (men1 == null)
                {
                    Log.WriteLogs("", "", "OPStatusUpdate.Execute", "映射的方法为空", Application.StartupPath + "\\DRChange.log");
                }
                try
                {
                    object[] parameters = new object[] { Dr };
                    men1.Invoke(obj, parameters);
                    if (!IsVM)
                    {
                        System.Threading.Thread.Sleep(interval * 1000 * 60);
                    }

                }
                catch (Exception ex)
                {
                    Log.WriteLogs("", "", "OPStatusUpdate.Execute", ex.Message + (men1 != null ? men1.Name : ""), Application.StartupPath + "\\DRChange.log");
                    // Releases this shop's entry for opType before leaving, so the worker is not
                    // left registered after it stops.
                    threadList.Dispose(arr, mainNumber, shopid, opType);
                    return;
                }
                if (IsVM)
                {
                    return;
                }
            }
        }
    }
}
