/*
 * Wraps a data-layer parameter lookup and reduces its result table to the first-column value of a
 * single row, or an empty string.
 */
using System.Data;
using TALVENO.MODEL;
using TALVENO.Localhost.DAL;

namespace TALVENO.Localhost.BLL
{
    public class WFPCODE_TD0504LocalhostBLL
    {
        WFPCODE_TD0504LocalhostDAL Dal = new WFPCODE_TD0504LocalhostDAL();
        private string err = "";
        public string Err
        {
            get { return err; }
            set { if (err == value) return; err = value; }
        }
        public WFPCODE_TD0504LocalhostBLL() { }

        public string SelectParameterValue(string fiter)
        {
            string str = "";
            DataTable dtb=Dal.SelectParameterValue(fiter);
            // A non-empty Dal.err after the call counts as failure and keeps the empty default.
            if (string.IsNullOrEmpty(Dal.err))
            {
                // Zero or several rows also give the empty string, so blank means missing,
                // ambiguous or failed.
                if (dtb.Rows.Count == 1)
                {
                    str = dtb.Rows[0][0].ToString();
                }
            }
            return str;
        }
    }
}
