/*
 * Looks up one customer by customer code, joining the customer table to two code tables so
 * category and level come back both as short names and as codes.
 */
using System.Data;
using System.Data.SQLite;


using TALVENO.MODEL;


namespace PelnoTix.Localhost.DAL
{
    public class WFPUSER_C1103LocalhostDAL : TALVENO.Localhost.DAL.WFPUSER_C1103LocalhostDAL
    {

        public DataTable SelectListByMemberNum(string _memberNum)
        {
            DataTable dt = new DataTable();
            // Left joins keep the customer row even when its level or category has no code entry;
            // those columns are then null.
            string strSql = @"select  会员卡号,密码,客户收货人,c.objjc 客户类别,b.objjc 客户等级,手机,联系电话,省,市,县区,收货地址, 客户编码,客户名称, 积分, 预付款余额, 邮编,买家ID,所属经销商,c.objname 客户类别编号,b.objname 客户等级编号 FROM WFPUSER_C1103 a left join WFPUSER_C0110 b   on a.客户等级=b.objname left join WFPUSER_C0101 c on a.客户类别=c.objname where 客户编码 = @memberNum";
            SQLiteParameter[] parameters = { new SQLiteParameter("@memberNum", _memberNum) };
            dt = ExecuteDataTable(strSql, parameters);
            return dt;
        }


    }
}
