/*
 * Loads the print log and returns only the second result table. It returns null when the DataSet
 * is missing or has fewer than two tables, and the DAL's error text is copied into Err.
 */
namespace QualeNo.Server.BLL
{
    using QualeNo.Server.DAL;
    using TALVENO.Server.DAL;
    using System.Data;

    public class WFPUSER_T1486ServerBLL
    {
        public string Err
        {
            get
            {
                return err;
            }
            set
            {
                if (err != value)
                {
                    err = value;
                }
            }
        }

        /// <summary>
        /// topcount goes to the DAL unchanged, as a string parameter.
        /// </summary>
        public DataTable SelectPrintLog(string topcount)
        {
            WFPUSER_T1486ServerDAL wFPUSER_T1486DAL = new WFPUSER_T1486ServerDAL();
            DataSet ds = wFPUSER_T1486DAL.SelectPrintLog(WorkTableName, topcount);
            DataTable dt = null;
            if (ds != null && ds.Tables.Count > 1)
                dt = ds.Tables[1];
            Err = wFPUSER_T1486DAL.err;
            return dt;
        }
        private string err = "";
        private string WorkTableName = "WT_USR_T0934_30";
    }
}
