/*
 * Looks up the objjc column of WFPCODE_TD0504 rows whose objname equals the given value, using the
 * inherited ExecuteDataTable helper with a bound parameter.
 */
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using TALVENO.MODEL;

namespace TALVENO.Localhost.DAL
{
    public class WFPCODE_TD0504LocalhostDAL: SQLiteDBHelpLocalhostDAL
    {
        /// <summary>
        /// 单条查询
        /// </summary>
        public DataTable SelectParameterValue(string fiter)
        {
            DataTable DT;
            string sql = "select objjc from WFPCODE_TD0504 where objname=@objname";
            // A null filter becomes an empty string, so it matches only empty objname values.
            DT = ExecuteDataTable(sql, new SQLiteParameter[] { new SQLiteParameter("@objname", fiter ?? "") });
            return DT;
        }
    }
}
