/*
 * Reads the AM0043 column from the first row of the company data returned by the local DAL as a
 * decimal, and returns zero when there are no rows.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Data;
using TALVENO.Localhost.DAL;

namespace TALVENO.Localhost.BLL
{
    public class WFPUSER_T0101LocalhostBLL
    {
        private string err = "";
        public string Err { get { return err; } set { if (err == value) { return; } err = value; } }
        /// <summary>
        /// 获取短信剩余金额
        /// </summary>
        /// <returns></returns>
        public decimal SelectSMSMoney()
        {
            decimal smsmoney=0;
            TALVENO.Localhost.DAL.WFPUSER_T0101LocalhostDAL t0101BLL = new WFPUSER_T0101LocalhostDAL();
            DataTable dt = t0101BLL.SelectCompanyInfo();
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                // Convert.ToDecimal throws InvalidCastException when the column holds DBNull.
                smsmoney = Convert.ToDecimal(dr["AM0043"]);
            }
            return smsmoney;
        }
    }
}
