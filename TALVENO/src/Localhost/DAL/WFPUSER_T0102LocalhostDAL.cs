/*
 * Looks up distributor rights for a user in the local SQLite database through the inherited
 * ExecuteDataTable. Two methods build a single synthetic row from the user name alone; the third
 * reads WFPUSER_T0102 with its category name and, when that finds nothing, asks a server DAL for a
 * data set instead.
 */
using TALVENO;
using TALVENO.Helper;
using System;
using System.Data;
using System.Data.SQLite;

using TALVENO.MODEL;
using TALVENO.Server.DAL;


namespace TALVENO.Localhost.DAL
{
    /// <summary>
    /// 数据访问类:WFPUSER_T0102
    /// </summary>
    public class WFPUSER_T0102LocalhostDAL : SQLiteDBHelpLocalhostDAL
    {

        public DataTable SelectAdminiDistributorRight(string user)
        {
            DataTable dt;

            // Returns one row with the user as both number and name, blank level fields and phone,
            // and points '0'; a null user becomes an empty string.
            string strSql = "select @user 分销商编号,@user 分销商名称,'' 分销商等级,'' 分销商等级编号,'' 手机,'0' 积分";
            SQLiteParameter[] parameter = { new SQLiteParameter("@user", user ?? "") };


            dt = ExecuteDataTable(strSql, parameter);
            return dt;
        }


        public DataTable SelectStaffDistributorRight(string user )
        {
            DataTable dt;
          
            // Builds the same one-row table as the administrator query.
            string strSql = "select @user 分销商编号,@user 分销商名称,'' 分销商等级,'' 分销商等级编号,'' 手机,'0' 积分";
            SQLiteParameter[] parameter = { new SQLiteParameter("@user", user ?? "") };

            dt = ExecuteDataTable(strSql, parameter);
            return dt;
        }


        public DataTable SelectDistributorRight(string user)
        {
            DataTable dt;

            string strSql = "";

            // The match ignores case by lowering both ac0001 and the argument, so user must not be
            // null. The left join keeps users whose AD0552 has no code row, with a null category.
            strSql = "select a.EC0139 分销商编号,LOWER(a.ac0001) 分销商名称,a.EC0150 分销商姓名,b.objjc 分销商类别, a. AD0501 分销商级别,a. EC0514 手机,a.AM0001 积分 FROM  WFPUSER_T0102 a  left join WFPCODE_TD0552 b on a. AD0552=b.objname  where LOWER(ac0001) =@user";
            SQLiteParameter[] parameter = { new SQLiteParameter("@user", user.ToLower()) };

            dt = ExecuteDataTable(strSql, parameter);
            if (dt == null || dt.Rows.Count == 0)
            {
                DataSet ds = new DataSet();
                WFPUSER_T0404ServerDAL t0404dal = new WFPUSER_T0404ServerDAL();
                // The fallback call takes no user argument; its second table is used only when err
                // is empty and exactly two tables come back, otherwise the empty or null local
                // result is returned.
                ds = t0404dal.WTSelectDataSet("WT_USR_T0904_110");
                if (string.IsNullOrEmpty(t0404dal.err))
                {
                    if (ds != null && ds.Tables.Count == 2)
                    {
                        dt = ds.Tables[1];
                    }
                }
                return dt;
            }

            return dt;
        }
    }
}
