/*
 * Reads the newest open warehouse row (AB0007 'False', highest TI0025) from the local SQLite table
 * WFPUSER_T0401, either for any user or only among warehouses linked to the user through
 * WFPUSER_T1104. Each method builds its SQL, binds the user text as a parameter and passes both to
 * the inherited ExecuteDataTable. The result is a table with at most one row, with the user text
 * returned as the operator column.
 */
using System;
using System.Data;
using System.Data.SQLite;
using TALVENO.Localhost.DAL;


namespace PelnoTix.Localhost.DAL
{
    public class WFPUSER_T0401LocalhostDAL : TALVENO.Localhost.DAL.WFPUSER_T0401LocalhostDAL
    {
        /// <summary>
        /// The text of user chooses the query: containing "zendazo_a" selects the latest open
        /// warehouse row, containing "zendazo_b" only one linked to the user through
        /// WFPUSER_T1104.
        /// </summary>
        public DataTable GetZendazo_PosPanel(string user)
        {
            DataTable _dt = new DataTable();
            // The current local time, formatted as text, is written into the SQL as a literal, so
            // the returned row shows when the query ran rather than a stored value.
            string time = System.DateTime.Now.ToString();
            string strSql = null;
            // user must not be null, since IndexOf is called on it directly; the "zendazo_a" test
            // runs first, so text holding both markers, such as "zendazo_a zendazo_b", takes this
            // branch.
            if (user.IndexOf("zendazo_a") >= 0)
            {
                strSql = " SELECT  A.TI0025,"//基本信息
                           + "A.AC0017 AS [下单库房],"
                            + "A.AC0016 AS [仓库编号], "
                             + "'' AS [客户编码],"//会员信息
                            + "'' AS [客户名称],"
                             + "'' AS [客户级别]," 
                            + "'' AS [历史积分],"
                            + "'' AS [本次积分], "
                            + "'' AS [消耗积分]," //积分信息
                            + "'' AS [预付款余额], "
                            + "@user AS [操作人员],'" + time + "' as [时间]" //时间
                            + " FROM WFPUSER_T0401 A  WHERE A.AB0007='False' ORDER BY A.TI0025 DESC limit 1 ";
            }
            else if (user.IndexOf("zendazo_b") >= 0)
            {
                strSql = " SELECT  A.TI0025,"
                           + "A.AC0017 AS [下单库房],"
                            + "A.AC0016 AS [仓库编号], "
                            + "'' AS [客户编码],"
                            + "'' AS [客户名称],"
                             + "'' AS [客户级别]," 
                            + "'' AS [历史积分],"
                            + "'' AS [本次积分], "
                            + "'' AS [消耗积分]," 
                            + "'' AS [预付款余额], "
                           + "@user AS [操作人员],'" + time + "' as [时间]"
                            + " FROM WFPUSER_T0401 A  JOIN WFPUSER_T1104 B ON A.AC0016=B.AC0016 AND A.AB0007='False' "
                           + " WHERE B.TC0011=@user"
                            + " ORDER BY A.TI0025 DESC limit 1 ";
            }
            // One @user parameter serves both the operator column and, in the second query, the
            // TC0011 filter.
            SQLiteParameter[] parameters = { new SQLiteParameter("@user", user) };
            try
            {
                // Any database exception is passed on to the caller rather than handled here.
                _dt = base.ExecuteDataTable(strSql, parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _dt;
        }

        /// <summary>
        /// Ignores the user when choosing the row, so every login gets the same newest open
        /// warehouse, and a null login comes back as an empty operator name. Unlike the panel query
        /// it also returns ED1000 but no TI0025.
        /// </summary>
        public DataTable GetZendazo_aInfo(string _loginUser)
        {
            string strSql = "SELECT a.ac0017 AS [下单库房],a.AC0016 AS [仓库编号]" 
                + ",a.ED1000 [仓库省市编号]"
                + ",@loginUser AS [操作人员] FROM WFPUSER_T0401 A  WHERE A.AB0007='False'  ORDER BY TI0025 DESC limit 1 ";
            SQLiteParameter[] parameters = { new SQLiteParameter("@loginUser", _loginUser ?? "") };
            DataTable _dt = new DataTable();
            _dt = base.ExecuteDataTable(strSql, parameters);
            return _dt;
        }
        /// <summary>
        /// Like GetZendazo_aInfo but limited to warehouses linked to the login user; no link gives
        /// an empty table.
        /// </summary>
        public DataTable GetZendazo_bInfo(string _loginUser)
        {
            // TI0025 is included here, unlike in GetZendazo_aInfo, so callers see the key the row
            // was ordered by.
            string strSql = " SELECT  A.TI0025,"
                            + "A.AC0017 AS [下单库房],"
                            + "A.AC0016 AS [仓库编号], "
                            + "a.ED1000 AS [仓库省市编号], "
                            + "@loginUser AS [操作人员] "
                            + " FROM WFPUSER_T0401 A  JOIN WFPUSER_T1104 B ON A.AC0016=B.AC0016 AND A.AB0007='False' "
                            + " WHERE B.TC0011=@loginUser"
                            + " ORDER BY A.TI0025 DESC limit 1 ";
            SQLiteParameter[] parameters = { new SQLiteParameter("@loginUser", _loginUser ?? "") };
            DataTable _dt = new DataTable();
            _dt = base.ExecuteDataTable(strSql, parameters);
            return _dt;
        }
    }
}
