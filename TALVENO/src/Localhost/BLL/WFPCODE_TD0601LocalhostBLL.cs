/*
 * Wraps the invoice-type lookup: each call builds a fresh WFPCODE_TD0601LocalhostDAL, runs its
 * query, then copies the DAL's err text into Err, so callers check Err after the call.
 */
using System.Data;

using TALVENO.Localhost.DAL;

namespace TALVENO.Localhost.BLL
{
    public class WFPCODE_TD0601LocalhostBLL
    {
        string err = "";
        public string Err
        {
            get { return err; }
            set
            {
                if (err == value) return;
                err = value;
            }
        }
        /// <summary>
        /// 发票类型表——查询数据发票类型
        /// </summary>	
        /// <returns></returns>
        public DataTable SelectInvoiceType()
        {
            DataTable myDT1 = new DataTable();
            TALVENO.Localhost.DAL.WFPCODE_TD0601LocalhostDAL myDAL = new WFPCODE_TD0601LocalhostDAL();
            myDT1 = myDAL.SelectInvoiceType();
            // Err is overwritten on every call, so an empty DAL err clears a message left by an
            // earlier call.
            this.Err = myDAL.err;
            return myDT1;

        }
    }
}
