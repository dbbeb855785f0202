/*
 * Reads the logistics companies from the local database, either all of them or only those that
 * wfpuser_t1113 grants to one user. Both lists are sorted by name and return the same two columns.
 */
using System.Data;
using System.Data.SQLite;
using TALVENO.Helper;

namespace TALVENO.Localhost.DAL
{
    /// <summary>
    /// 数据访问类:WFPCODE_TD0006 (物流公司), with wfpuser_t1113 (快递用户权限: TC0011 user, AD0006 carrier).
    /// </summary>
    public class WFPCODE_TD0006LocalhostDAL : SQLiteDBHelpLocalhostDAL
    {
        public DataTable SelectLogisticsList()
        {
            return ExecuteDataTable("select objname Objname,objjc from WFPCODE_TD0006 order by objname");
        }

        public DataTable SelectLogisticsListByUserName(string _userName)
        {
            // The stored user name is trimmed and lowercased before the match. The argument is
            // lowercased only, so spaces around it make it fail to match.
            string sql = "select a.objname Objname,a.objjc from WFPCODE_TD0006 a join wfpuser_t1113 b on a.objname=b.AD0006 and trim(LOWER(b.TC0011))=@user order by a.objname";
            // A null user becomes "", which matches only rows whose trimmed user name is empty.
            return ExecuteDataTable(sql, new SQLiteParameter[] { new SQLiteParameter("@user", (_userName ?? "").ToLower()) });
        }

        /// <summary>The carriers the logged-in distributor may use.</summary>
        public DataTable SelectDistributorsLogisticsList()
        {
            // loginuser comes through ZendazoPublic, whose base is EdbPublic.
            return SelectLogisticsListByUserName(ZendazoPublic.loginuser);
        }
    }
}
