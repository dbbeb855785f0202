/*
 * Reads recent customers from the local database. Each list query joins customer rows to grade
 * (WFPUSER_C0110) and category (WFPUSER_C0101) names, sorts by newest objid first, caps the result
 * at Number rows, and can filter by a typed prefix. The two list methods limit rows in different
 * ways: one compares the dealer field with the login name, the other uses the categories assigned
 * to the account in WFPUSER_C0102. Search text and login names go into the SQL through EscapeSql.
 */
using System;
using System.Data;

namespace TALVENO.Localhost.DAL 
{
	/// <summary>
	/// WFPUSER_C1103 DAL 数据访问。
	/// </summary>
	public class WFPUSER_C1103LocalhostDAL:SQLiteDBHelpLocalhostDAL
	{
        #region 客户管理

        /// <summary>
        /// 取得最近客户信息
        /// </summary>
        /// <param name="fielder">客户查询条件</param>
        /// <param name="Number">查询的数量</param>
        /// <returns></returns>
        public DataTable SelectCustomerInfoTop(string fielder, int Number)
        {
            DataTable dt;
            string sql = "";
            string cloginuser = TALVENO.Helper.ZendazoPublic.loginuser;
            // Login names containing either substring see every customer. Any other login sees
            // only rows whose 所属经销商 equals it, with both sides lower-cased. Contains here is
            // case-sensitive.
            if (cloginuser.Contains("zendazo_a") || cloginuser.Contains("zendazo_b"))
            {
                // An empty search text drops the LIKE filter altogether. A null fielder throws
                // here, because Equals is called on it.
                if (fielder.Equals(""))
                    sql = "select 客户编码,会员卡号,密码,客户收货人,c.objjc 客户类别,b.objjc 客户等级,手机, 联系电话,省,市,县区,收货地址,邮编,买家ID,所属经销商,"
                    + "c.objname 客户类别编号, b.objname 客户等级编号,积分,"
                    + "a.objid objid,预付款余额 FROM WFPUSER_C1103 a "
                        + " left join WFPUSER_C0110 b "
                        + " on a.客户等级=b.objname "
                        + " left join WFPUSER_C0101 c on a.客户类别=c.objname "
                    + "order by objid desc "
                    + " Limit " + Number.ToString()  + " offset 0";
                else
                    sql = "select 客户编码,会员卡号,密码,客户收货人,c.objjc 客户类别,b.objjc 客户等级, 手机,联系电话,省,市,县区,收货地址,邮编,买家ID,所属经销商,"
                        + "c.objname 客户类别编号, b.objname 客户等级编号,积分,a.objid objid,预付款余额 FROM WFPUSER_C1103 a "
                        + " left join WFPUSER_C0110 b "
                        + " on a.客户等级=b.objname "
                        + " left join WFPUSER_C0101 c on a.客户类别=c.objname "
                        + "where 会员卡号 like '" + EscapeSql(fielder) + "%' "
                        + "or 客户收货人 like '" + EscapeSql(fielder) + "%' "
                        + "or 客户类别 like '" + EscapeSql(fielder) + "%' "
                        + "or 手机 like '" + EscapeSql(fielder) + "%' "
                        + "or 买家ID like '" + EscapeSql(fielder) + "%' "
                        + "or 收货地址 like '" + EscapeSql(fielder) + "%' "
                        + "order by objid desc Limit " + Number.ToString() + " offset 0";
            }
            else
            {
                // In this dealer-scoped search branch the OR chain is in brackets, so the dealer
                // test holds for every match; without the brackets, prefix hits from other
                // dealers' customers would get through.
                if (fielder.Equals(""))
                    sql = "select 客户编码,会员卡号,密码,客户收货人,c.objjc 客户类别,b.objjc 客户等级,手机, 联系电话,省,市,县区,收货地址,邮编,买家ID,所属经销商,"
                    + "c.objname 客户类别编号, b.objname 客户等级编号,积分,"
                    + "a.objid objid,预付款余额 FROM WFPUSER_C1103 a "
                        + " left join WFPUSER_C0110 b "
                        + " on a.客户等级=b.objname "
                        + " left join WFPUSER_C0101 c on a.客户类别=c.objname "
                        + "where Lower(a.所属经销商)='" + EscapeSql(cloginuser.ToLower()) + "' "
                    + "order by objid desc "
                    + " Limit " + Number.ToString() + " offset 0";
                else
                    sql ="select 客户编码,会员卡号,密码,客户收货人,c.objjc 客户类别,b.objjc 客户等级,手机, 联系电话,省,市,县区,收货地址,邮编,买家ID,所属经销商,"
                        + "c.objname 客户类别编号, b.objname 客户等级编号,积分,a.objid objid,预付款余额 FROM WFPUSER_C1103 a "
                        + " left join WFPUSER_C0110 b "
                        + " on a.客户等级=b.objname "
                        + " left join WFPUSER_C0101 c on a.客户类别=c.objname "
                        + "where (Lower(a.所属经销商)='" + EscapeSql(cloginuser.ToLower()) + "') " 
                        + " and (会员卡号 like '" + EscapeSql(fielder) + "%' "
                        + "or 客户收货人 like '" + EscapeSql(fielder) + "%' "
                        + "or 客户类别 like '" + EscapeSql(fielder) + "%' "
                        + "or 手机 like '" + EscapeSql(fielder) + "%' "
                        + "or 买家ID like '" + EscapeSql(fielder) + "%' "
                        + "or 收货地址 like '" + EscapeSql(fielder) + "%') "
                        + "order by objid desc Limit " + Number.ToString() + " offset 0";
            }
            // Prefix search: fielder abc turns each LIKE into 'abc%', so values starting with abc
            // match. Only quotes are escaped, so a % or _ typed by the user still acts as a
            // wildcard. With Number 50 the SQL ends in Limit 50 offset 0, giving the 50 rows with
            // the highest objid.
            dt = ExecuteDataTable(sql, null);
            return dt;
        }


        /// <summary>
        /// 按当前用户可见的客户分类取得最近客户信息
        /// </summary>
        /// <param name="fielder">客户查询条件</param>
        /// <param name="Number">查询的数量</param>
        /// <returns></returns>
        public DataTable SelectCustomerInfoTopByUser(string fielder, int Number)
        {
            // The inner join on WFPUSER_C0102 sets the scope: only customers whose 客户类别 appears as
            // a 分类编号 for the account are returned. distinct merges rows that would repeat if the
            // account lists the same 分类编号 more than once. Unlike SelectCustomerInfoTop, 积分 is not
            // selected.
            DataTable dt;
            string sql = "";
            // With empty search text the account is matched case-insensitively. The search branch
            // matches 账号 case-insensitively as well.
            if (fielder.Equals(""))
                sql = "select distinct 客户编码,会员卡号,密码,客户收货人,c.objjc 客户类别, b.objjc 客户等级,手机,联系电话,省,市,县区,收货地址,邮编,买家ID,所属经销商, "
                + "c.objname 客户类别编号,b.objname 客户等级编号,a.objid objid,预付款余额 FROM WFPUSER_C1103 a "
                + " join WFPUSER_C0102 d on LOWER(d.账号)='" + EscapeSql(TALVENO.Helper.ZendazoPublic.loginuser.ToLower()) + "' and a.客户类别=d.分类编号 "
                + " left join WFPUSER_C0110 b "
                + " on a.客户等级=b.objname "
                + " left join WFPUSER_C0101 c on a.客户类别=c.objname "
                + " order by objid desc "
                + " Limit " + Number.ToString() + " offset 0";
            else
                sql = "select distinct 客户编码,会员卡号,密码,客户收货人,c.objjc 客户类别,b.objjc 客户等级,手机,联系电话,省,市,县区,收货地址,邮编,买家ID,所属经销商,"
                    + "c.objname 客户类别编号,b.objname 客户等级编号,a.objid objid,预付款余额 FROM WFPUSER_C1103 a "
                    + " join WFPUSER_C0102 d on LOWER(d.账号)='" + EscapeSql(TALVENO.Helper.ZendazoPublic.loginuser.ToLower()) + "' and a.客户类别=d.分类编号"
                        + " left join WFPUSER_C0110 b "
                        + " on a.客户等级=b.objname "
                        + " left join WFPUSER_C0101 c on a.客户类别=c.objname "
                    + " where 会员卡号 like '" + EscapeSql(fielder) + "%' "
                        + "or 客户收货人 like '" + EscapeSql(fielder) + "%' "
                        + "or 客户类别 like '" + EscapeSql(fielder) + "%' "
                        + "or 手机 like '" + EscapeSql(fielder) + "%' "
                        + "or 买家ID like '" + EscapeSql(fielder) + "%' "
                        + "or 收货地址 like '" + EscapeSql(fielder) + "%' "
                    + "order by objid desc Limit " + Number.ToString() + " offset 0";
            // The search ORs need no brackets here, because the account scope sits in the join
            // condition rather than in the WHERE clause.
            dt = ExecuteDataTable(sql, null);
            return dt;
        }

        /// <summary>
        /// 查询是否展示所有客户
        /// </summary>
        /// <returns></returns>
        public DataTable SelectIsDisplayCustomersByUser()
        {
            DataTable dt = new DataTable();
            // Reads the code row with a fixed Objname from wfpcode_td0504, compared in lower case,
            // returning its Objname and Objjc.
            string sql = "select Objname,Objjc from wfpcode_td0504 where LOWER(Objname)=LOWER('110509007')";
            dt = ExecuteDataTable(sql, null);
            return dt;
        }   
        #endregion

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubling each single quote keeps the value inside its SQL string literal, so it's
            // becomes it''s; null comes back as null.
            return value == null ? null : value.Replace("'", "''");
        }

	}
}
