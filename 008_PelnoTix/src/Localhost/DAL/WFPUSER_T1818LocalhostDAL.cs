/*
 * Reads receipt data from the local SQLite database as a DataSet of two tables, with detail lines
 * first and the order header second. SelectEditModelData fetches one sample row of each, with
 * blank operator and print-date columns, while SelectPrintBillData fetches all lines and the
 * header of one order number.
 */
using System.Data;
using System.Data.SQLite;
using TALVENO.Localhost.DAL;


namespace PelnoTix.Localhost.DAL
{
    public class WFPUSER_T1818LocalhostDAL : SQLiteDBHelpLocalhostDAL
    {
        public DataSet SelectEditModelData()
        {
            DataSet ds = new DataSet();

            DataTable zendazo_a = new DataTable();

            //zendazo_a
             string strSql_a = "SELECT  '' as [操作员]," +
                    "'' as [打印日期]," +
                    "a.AC0018 [订单编号]," +
                    "a.EC0155 [产品名称]," +
                    "a.AC0013 as [产品明细编号], " +
                    "a.EC0123 [规格]," +
                    "a.TM0030 [单价]," +
                    "a.EI0734 [数量]," +
                    "a.AC2037 [条形码]," +
                    "c.EI0734*c.TM0030 as [小计] " +
                    "FROM WFPUSER_T0408 a                                                    " +
                    "LEFT JOIN WFPUSER_T0304 b ON a.TC0013=b.TC0013 " +
                    "left join WFPUSER_T0408 c  on a.TC0013=c.TC0013 limit 1";
            //zendazo_a
            zendazo_a = base.ExecuteDataTable(strSql_a);
            // Table order is fixed, with index 0 holding the line and index 1 the header, the same
            // order SelectPrintBillData uses.
            ds.Tables.Add(zendazo_a);

            // limit 1 without ORDER BY returns whichever header row SQLite yields first, or an
            // empty table when WFPUSER_T0404 has no rows.
            string strSql_b = "select  a.[EC0151] as [会员编号]," +
                        "a.TC0011 as [操作员],a.[AM0030] as [合计],a.[TI0110] as [总数量] from WFPUSER_T0404 a limit 1";

            DataTable zendazo_b = new DataTable();
            zendazo_b = base.ExecuteDataTable(strSql_b);
            ds.Tables.Add(zendazo_b);
            
            return ds;
        }

        public DataSet SelectPrintBillData(string ac0018)
        {
            DataSet ds = new DataSet();
            DataTable zendazo = new DataTable();

            // A null order number is bound as an empty string instead of null.
            SQLiteParameter[] parameters = { new SQLiteParameter("@ac0018", ac0018 ?? "") };

            // The subtotal is quantity times unit price, so for EI0734 = 3 and TM0030 = 2.50 the
            // row shows 7.50.
            string strSql = "SELECT " +
                            "a.AC0018 [订单编号]," +
                            "a.EC0155 [产品名称]," +
                            "a.AC0013 as [产品明细编号], " +
                            "a.EC0123 [规格]," +
                            "a.TM0030 [单价]," +
                            "a.EI0734 [数量]," +
                            "a.AC2037 [条形码]," +
                            "a.EI0734*a.TM0030 as [小计] " +
                            "FROM WFPUSER_T0408 a LEFT JOIN WFPUSER_T0304 b ON a.TC0013=b.TC0013 " +
                            "where a.AC0018=@ac0018";
            // Each detail row appears once; the subtotal comes from the row itself.
            zendazo = base.ExecuteDataTable(strSql, parameters);
            
            ds.Tables.Add(zendazo);

            // The header query gets its own parameter array, holding the same order number.
            SQLiteParameter[] parameters2 = { new SQLiteParameter("@ac0018", ac0018 ?? "") };

            // Total quantity is read from TI0110, as in the editing query.
            string strSql2 = "select  [EC0151] as [会员编号]," +
                            "a.TC0011 as [操作员],[AM0030] as [合计],a.[TI0110] as [总数量],AC0018 订单编号" +
                            "  from WFPUSER_T0404 a where AC0018=@ac0018";
            DataTable zendazo2 = new DataTable();
            zendazo2 = base.ExecuteDataTable(strSql2, parameters2);
            // The header table also carries the order number, so the two tables can be matched on
            // it.
            ds.Tables.Add(zendazo2);
            
            return ds;
        }
    }
}
