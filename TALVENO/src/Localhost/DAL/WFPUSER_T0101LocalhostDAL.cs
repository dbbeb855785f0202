/*
 * Reads the AM0043 column of a single row from the local SQLite table WFPUSER_t0101.
 */
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace TALVENO.Localhost.DAL
{
    /// <summary>
    /// 公司基本信息服务端业务类
    /// </summary>
    public class WFPUSER_T0101LocalhostDAL : SQLiteDBHelpLocalhostDAL
    {
        /// <summary>
        /// 查询公司基本信息
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable SelectCompanyInfo()
        {

            DataTable dt;
            // limit 1 gives at most one row and has no ORDER BY; an empty table gives a DataTable
            // with no rows.
            string s = "select AM0043 from WFPUSER_t0101  limit 1 offset 0";
            dt = ExecuteDataTable(s, null);
            return dt;
        }
    }
}
