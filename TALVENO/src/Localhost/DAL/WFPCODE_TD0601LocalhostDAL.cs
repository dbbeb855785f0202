/*
 * Returns the objname and objjc columns of every WFPCODE_TD0601 row except objid 0, through the
 * inherited ExecuteDataTable.
 */
using System.Data;

namespace TALVENO.Localhost.DAL
{
    public class WFPCODE_TD0601LocalhostDAL : SQLiteDBHelpLocalhostDAL
    {
        public DataTable SelectInvoiceType()
        {
            DataTable dt;
                string sql = "select  objname, objjc from WFPCODE_TD0601 where objid<>0";
                dt = this.ExecuteDataTable(sql, null);
            return dt;
        }
    }
}
