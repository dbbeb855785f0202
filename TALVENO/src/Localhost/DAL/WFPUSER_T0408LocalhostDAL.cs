/*
 * Reads and writes the order lines in the local database. Both selects take an order number
 * (AC0018) and return its lines in rowver order: one as stored, one joined to the product table
 * with display captions. AddOrderDetails takes the lines from modelt0404, queues one insert per
 * line, and runs them with the base class's batch ExecuteNonQuery.
 */
using System;
using System.Data;
using System.Data.SQLite;
using TALVENO.MODEL;

namespace TALVENO.Localhost.DAL
{
    /// <summary>
    /// 数据访问类:WFPUSER_T0408 (订货明细) of the local order modelt0404.
    /// </summary>
    public class WFPUSER_T0408LocalhostDAL : SQLiteDBHelpLocalhostDAL
    {
        /// <summary>
        /// An empty order for the parameterless constructor. AddOrderDetails needs the constructor
        /// that sets the order.
        /// </summary>
        public WFPUSER_T0404Model modelt0404 = new WFPUSER_T0404Model();

        public WFPUSER_T0408LocalhostDAL()
        {
        }

        public WFPUSER_T0408LocalhostDAL(WFPUSER_T0404Model modelt0404)
        {
            this.modelt0404 = modelt0404;
        }

        /// <summary>The stored lines of a local order.</summary>
        public DataTable SelectLocalAOrderDetailsInfoNumber(string ac0018)
        {
            // rowver sorts as text, so "A1pid10" comes before "A1pid2".
            return ExecuteDataTable("select * from WFPUSER_T0408 where AC0018=@AC0018 order by rowver",
                new SQLiteParameter[] { new SQLiteParameter("@AC0018", ac0018) });
        }

        /// <summary>The lines of an order with the product's name and brand.</summary>
        public DataTable SelectAOrderDetailsInfoNumber(string ac0018)
        {
            // The left join keeps lines that have no product row, and their name and brand come
            // back as NULL.
            string sql = "select a.TC0013 产品明细编号,b.EC0155 产品名称,b.TD0502 品牌,a.EC0123 规格,a.AC2037 条形码,a.EI0734 订货数量,a.AM0024 成交价格,a.TM0030 等级价格,a.AM0100 单品优惠 from WFPUSER_T0408 a left join WFPUSER_T0304 b on a.TC0013=b.TC0013 where a.AC0018=@AC0018 order by a.rowver";
            return ExecuteDataTable(sql, new SQLiteParameter[] { new SQLiteParameter("@AC0018", ac0018) });
        }

        /// <summary>Saves the order's lines (the 合计 row left out) in one transaction; err tells a failure.</summary>
        public void AddOrderDetails()
        {
            // Cleared first, so a message from an earlier batch does not survive into this save.
            err = "";
            // Counts only the lines that are saved, so the 合计 row takes no number.
            int i = 0;
            foreach (WFPUSER_T0408Model mt0408 in modelt0404.T0408)
            {
                // The totals row is recognised only by 合计 in its brand column.
                if (mt0408.TD0502 == "合计")
                    continue;
                string sql = "insert into wfpuser_t0408(rowver,AC0018,TC0013,AC0016,EC0155,EC0123,AC2037,TB0017,AI0033,EI0734,AI0013,AI0030,EC0128,TC0027,AI0520,AM0024,AM0100,TM0030,TM0037,AD0001,AM0025,AM0040)"
                    + "values(@rowver,@AC0018,@TC0013,@AC0016,@EC0155,@EC0123,@AC2037,@TB0017,@AI0033,@EI0734,@AI0013,@AI0030,@EC0128,@TC0027,@AI0520,@AM0024,@AM0100,@TM0030,@TM0037,@AD0001,@AM0025,@AM0040)";
                // rowver is the order number, then "pid", then the line's index: order "A1" gives
                // "A1pid0", "A1pid1", and so on.
                Sqls.Add(new SqlInfo(sql, new SQLiteParameter[] {
                    new SQLiteParameter("@rowver", modelt0404.AC0018 + "pid" + i++),
                    new SQLiteParameter("@AC0018", modelt0404.AC0018),
                    new SQLiteParameter("@TC0013", mt0408.TC0013),
                    new SQLiteParameter("@AC0016", mt0408.AC0016),
                    new SQLiteParameter("@EC0155", mt0408.EC0155),
                    new SQLiteParameter("@EC0123", mt0408.EC0123),
                    new SQLiteParameter("@AC2037", mt0408.AC2037),
                    new SQLiteParameter("@TB0017", mt0408.TB0017),
                    new SQLiteParameter("@AI0033", mt0408.AI0033),
                    new SQLiteParameter("@EI0734", mt0408.EI0734),
                    new SQLiteParameter("@AI0013", mt0408.AI0013),
                    new SQLiteParameter("@AI0030", mt0408.AI0030),
                    new SQLiteParameter("@EC0128", mt0408.EC0128),
                    new SQLiteParameter("@TC0027", mt0408.TC0027),
                    new SQLiteParameter("@AI0520", mt0408.AI0520),
                    new SQLiteParameter("@AM0024", mt0408.AM0024),
                    new SQLiteParameter("@AM0100", mt0408.AM0100),
                    new SQLiteParameter("@TM0030", mt0408.TM0030),
                    new SQLiteParameter("@TM0037", mt0408.TM0037),
                    new SQLiteParameter("@AD0001", mt0408.AD0001),
                    new SQLiteParameter("@AM0025", mt0408.AM0025),
                    new SQLiteParameter("@AM0040", mt0408.AM0040) }));
            }
            // With no lines, nothing runs and err stays empty. A failed batch rolls back, leaving
            // no line of this order saved. The row count is not returned.
            if (Sqls.Count > 0)
                ExecuteNonQuery();
        }
    }
}
