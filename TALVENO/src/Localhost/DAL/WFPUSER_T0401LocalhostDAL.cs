/*
 * Runs SQLite queries over the warehouse table WFPUSER_T0401 and returns DataTables whose columns
 * carry Chinese aliases for warehouse name, number and province/city code. The admin query lists
 * every warehouse. The two user queries join WFPUSER_T1104 on AC0016 so only warehouses linked to
 * the given user remain, matched case-insensitively. SQL is built as text with values inlined and
 * run through the inherited ExecuteDataTable with no parameters.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;

namespace TALVENO.Localhost.DAL
{
	/// <summary>
	/// 数据访问类:WFPUSER_T0401
	/// </summary>
	public class WFPUSER_T0401LocalhostDAL:SQLiteDBHelpLocalhostDAL
    {
        /// <summary>
        /// 管理员查询仓库
        /// </summary>
        /// <returns></returns>
        public DataTable SelectAdminiWarehouseRight()
        {
            DataTable dt = new DataTable();
            StringBuilder str = new StringBuilder();
            str.Append("select a.ac0017 仓库名称,a.AC0016 仓库编号,a.ED1000 仓库省市编号 from WFPUSER_T0401 a ");
            // Rows come back sorted by TI0025, highest first.
            str.Append("order by TI0025 desc");

            // A null parameter list is passed because no placeholders are used.
            dt = ExecuteDataTable(str.ToString(), null);
            return dt;
        }

        /// <summary>
        /// 员工查询仓库(联表)
        /// </summary>
        /// <returns></returns>
        public DataTable SelectStaffWarehouseRight(string user)
        {
            DataTable dt = new DataTable();
            StringBuilder str = new StringBuilder();

            //根据输入的user，去查WFPUSER_T1104，到仓库信息表查询AC0016仓库编号
            str.AppendFormat("select b.AC0016 仓库编号,b.ac0017 仓库名称,b.ED1000 仓库省市编号 from WFPUSER_T1104 a ", user);
            str.Append("join WFPUSER_T0401 b on a.ac0016=b.ac0016 ");
            // The name is lowercased and single quotes are doubled so it stays inside the SQL
            // string literal. LOWER on the column makes the match case-insensitive, e.g. "Amy"
            // matches a stored "AMY".
            str.AppendFormat("where LOWER(a.tc0011)='{0}'", user.ToLower().Replace("'", "''"));
            dt = ExecuteDataTable(str.ToString(), null);
            return dt;
        }

        /// <summary>
        /// 查询仓库(联表)
        /// </summary>
        public DataTable SelectWarehouseRight(string user)
        {
            DataTable dt = new DataTable();
            StringBuilder str = new StringBuilder();
            str.AppendFormat("select b.AC0016 仓库编号,b.ac0017 仓库名称,b.ED1000 仓库省市编号,a.objid from WFPUSER_T1104 a ", user);
            str.Append("join WFPUSER_T0401 b on a.ac0016=b.ac0016 ");
            // Unlike SelectStaffWarehouseRight, the stored name is trimmed before comparing, so a
            // stored " amy " matches "amy". The input itself is not trimmed. The row also returns
            // objid from WFPUSER_T1104.
            str.AppendFormat("where trim(LOWER(a.tc0011))='{0}'", user.ToLower().Replace("'", "''"));
            dt = ExecuteDataTable(str.ToString(), null);
            return dt;
        }
	}
}
