/*
 * Lists enabled shops, with 店铺编号 as objname and 店铺名称 as objjc, that WFPUSER_T1109 links to a user
 * through tc0027, plus that link row's objid. Both methods build the same SQL and differ only in
 * where the user name comes from.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;

namespace TALVENO.Localhost.DAL
{
	/// <summary>
	/// 数据访问类:WFPUSER_T0527
	/// </summary>
	public class WFPUSER_T0527LocalhostDAL:SQLiteDBHelpLocalhostDAL
	{
        /// <summary>
        /// 查询店铺编号
        /// </summary>
        public DataTable SelectShopInfo()
        {
            DataTable dt = new DataTable();
            StringBuilder sb = new StringBuilder();

            //可查询子账户和主账户店铺编号
            sb.Append("select 店铺编号 objname,店铺名称 objjc,b.objid from WFPUSER_T0527 a ");
            sb.Append(" join WFPUSER_T1109 b ");
            // The user filter sits in the inner join's ON clause, so only shops linked to
            // ZendazoPublic.loginuser remain. The name is compared trimmed and lowercased, with
            // quotes doubled.
            sb.AppendFormat(" on a.店铺编号=b.tc0027  and trim(LOWER(b.TC0011))='{0}' ", TALVENO.Helper.ZendazoPublic.loginuser.ToLower().Replace("'", "''"));
            // The enabled flag is compared with the text 'True', so only rows storing exactly that
            // string pass.
            sb.Append(" where a.是否启用='True'");

            dt = ExecuteDataTable(sb.ToString(), null);
            return dt;
        }
        /// <summary>
        /// 查询店铺编号(根据用户名查)
        /// </summary>
        public DataTable SelectShopInfoByUserName(string _userName)
        {
            DataTable dt = new DataTable();
            StringBuilder sb = new StringBuilder();

            //可查询子账户和主账户店铺编号
            sb.Append("select 店铺编号 objname,店铺名称 objjc,b.objid from WFPUSER_T0527 a ");
            sb.Append(" join WFPUSER_T1109 b ");
            // Same SQL as SelectShopInfo, but the name comes from the caller and is lowercased and
            // quote-doubled the same way.
            sb.AppendFormat(" on a.店铺编号=b.tc0027  and trim(LOWER(b.TC0011))='{0}' ", _userName.ToLower().Replace("'", "''"));
            sb.Append(" where a.是否启用='True'");

            dt = ExecuteDataTable(sb.ToString(), null);
            return dt;
        }
	}
}
