/*
 * Copies newer server rows into the local store. Update reads the local max-rowver DataSets of
 * three tables and sends them in one server call. It passes reply tables 1 to 3 to SetTable and,
 * when they have rows, to SynchronousData keyed on objid, and reports failures through the ref
 * string. UpdateFX does the same for WFPUSER_T0316 page by page, first asking the server for the
 * totals, and shows page errors in a message box.
 */
using System;
using System.Security.Cryptography;
using System.Data;
using System.Web;
using System.Windows.Forms;

namespace TALVENO.Server.BLL
{
    public class UpdatedinRealtime
    {
        /// <summary>
        /// 更新实时数据
        /// </summary>
        /// <param name="err"></param>
        public void Update( ref string err)
        {
            TALVENO.Server.BLL.AllWaitingSynchronizationDataServerBLL myServ = new AllWaitingSynchronizationDataServerBLL();
            TALVENO.Localhost.BLL.OperationLocalDataLocalhostBLL myLoc = new TALVENO.Localhost.BLL.OperationLocalDataLocalhostBLL();
            DataSet myds = new DataSet();
            try
            {
                // Arguments are given in the order T0301, T0304, T0310. In the reply, table 0 is
                // not used here, and tables 1, 2 and 3 map to those tables in the same order.
                myds = myServ.GetUSR_T0904_58(myLoc.GetMaxRowverDataSet("WFPUSER_T0301"), myLoc.GetMaxRowverDataSet("WFPUSER_T0304"), myLoc.GetMaxRowverDataSet("WFPUSER_T0310"));
                if (string.IsNullOrEmpty(myServ.Err))
                {
                    // Each table is handled only if the reply contains it, so a short reply skips
                    // the later tables instead of throwing.
                    if (myds.Tables.Count > 1)
                    {
                        myLoc.SetTable("WFPUSER_T0301", myds.Tables[1]);
                        // SetTable is called even for an empty table; SynchronousData runs only
                        // when rows came back.
                        if (myds.Tables[1].Rows.Count > 0) myLoc.SynchronousData("WFPUSER_T0301", myds.Tables[1], "objid");
                    }
                    if (myds.Tables.Count > 2)
                    {
                        myLoc.SetTable("WFPUSER_T0304", myds.Tables[2]);
                        if (myds.Tables[2].Rows.Count > 0) myLoc.SynchronousData("WFPUSER_T0304", myds.Tables[2], "objid");
                    }
                    if (myds.Tables.Count > 3)
                    {
                        myLoc.SetTable("WFPUSER_T0310", myds.Tables[3]);
                        if (myds.Tables[3].Rows.Count > 0) myLoc.SynchronousData("WFPUSER_T0310", myds.Tables[3], "objid");
                    }
                }
                else
                {
                    // err is assigned only on failure; on success the caller's value is left as it
                    // was.
                    err = "更新实时数据err：" + myServ.Err;
                }
            }
            catch (Exception ex)
            {
                // An exception from any step, server or local, becomes err text instead of
                // propagating.
                err = "更新异常：" + ex.Message;
            }
        }

        /// <summary>
        /// 更新分销商等级价格对照
        /// </summary>
        public void UpdateFX()
        {
            TALVENO.Server.BLL.AllWaitingSynchronizationDataServerBLL myServ = new AllWaitingSynchronizationDataServerBLL();
            TALVENO.Localhost.BLL.OperationLocalDataLocalhostBLL myLoc = new TALVENO.Localhost.BLL.OperationLocalDataLocalhostBLL();
            // The max rowver string goes to the count query, and the DataSet form goes to each
            // page request.
            string maxrowver = myLoc.GetMaxRowver("WFPUSER_T0316");
            DataSet myds = myLoc.GetMaxRowverDataSet("WFPUSER_T0316");
            DataSet myst0 = myServ.GetUSR_T0904_40_1(maxrowver);
            // If the count call reports an error, the method returns without a message.
            if (string.IsNullOrEmpty(myServ.Err))
            {
                // Row 0 of table 1 holds the totals: total records, rows per page and page count.
                DataRow dr = myst0.Tables[1].Rows[0];
                int allCount = 0, pageCount = 0, AllPage = 0;
                allCount = Convert.ToInt32(dr["总记录"]);
                pageCount = Convert.ToInt32(dr["显示条数"]);
                AllPage = Convert.ToInt32(dr["总页数"]);
                DataSet myst;
                // Pages are 0-based: AllPage 3 requests i = 0, 1, 2, each asking for pageCount
                // rows. AllPage 0 requests nothing.
                for (int i = 0; i < AllPage; i++)
                {
                    myst = myServ.GetUSR_T0904_40(myds, i, pageCount);
                    if (string.IsNullOrEmpty(myServ.Err))
                    {
                        // Only a reply with exactly two tables is applied; table 1 holds the page
                        // rows.
                        if (myst.Tables.Count == 2)
                        {
                            myLoc.SetTable("WFPUSER_T0316", myst.Tables[1]);
                            if (myst.Tables[1].Rows.Count > 0) myLoc.SynchronousData("WFPUSER_T0316", myst.Tables[1], "objid");
                        }
                    }
                    else
                    {
                        // A failed page shows a message, and the loop goes on to the next page.
                        MessageBox.Show("加载分销商等级价格对照err：" + myServ.Err);
                    }
                }
            }
        }
    }
}
