/*
 * Reads the EM0949 and TN0030 columns of WFPCODE_TD0510 for one objname from the local SQLite
 * database through the inherited ExecuteDataTable helper.
 */
using System.Linq;
using System.Data.SQLite;
using System.Data;
using TALVENO.MODEL;

namespace TALVENO.Localhost.DAL
{
    /// <summary>
    /// WFPCODE_TD0510
    /// </summary>
    public class WFPCODE_TD0510LocalhostDAL : SQLiteDBHelpLocalhostDAL
    {
        /// <summary>
        /// 本地数据库查询收款/付款账户账号
        /// </summary>
        /// <param name="objname">业务类型</param>
        /// <returns></returns>
        public DataTable SelectPayInfoOne(string objname)
        {
            DataTable dt = new DataTable();
            // Rows whose objid is 0 are left out.
            string strsql = "select EM0949,TN0030 from WFPCODE_TD0510 where objname=@objname and objid<>0";
            // A null objname is bound as an empty string rather than a database null, so the
            // filter matches rows whose objname is empty text.
            SQLiteParameter[] parameters = new SQLiteParameter[] { new SQLiteParameter("@objname", objname ?? "") };

            dt = ExecuteDataTable(strsql, parameters);
            return dt;
        }
    }
}
