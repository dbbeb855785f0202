/*
 * Passes single-number requests to the data layer with trimmed inputs and a fixed work table, and
 * reports errors through strErr instead of throwing.
 */
using System;
using System.Data;
using QualeNo.Server.DAL;

namespace QualeNo.Server.BLL
{
    public class GenerateNumberServerBLL
    {
        private string WorkTableName = "WT_USR_T0934_08";

        public DataSet CalculateSingleNumber(string cobKuaidi, string txtCode, string cboType, string chkReplace, DataTable dt_billOrder,ref string strErr)
        {
            try
            {
                QualeNo.Server.DAL.GenerateNumberServerDAL dal = new GenerateNumberServerDAL();

                DataSet result = dal.CalculateSingleNumber(this.WorkTableName, cobKuaidi.Trim(), txtCode.Trim(), cboType.Trim(), chkReplace.Trim(), dt_billOrder, ref strErr);

                // Overwrites any strErr value the call set by ref with dal.err.
                strErr = dal.err;
                return result;
            }
            catch (Exception e)
            {
                // A null text argument also ends up here, because Trim throws before the data
                // layer is called.
                strErr = e.Message;
            }
            return null;
        }
    }
}
