/*
 * Writes and reads order detail lines in WFPUSER_T0408. Inserting walks the detail list of the
 * order model, builds one parameterised insert per real line, queues them in one helper and runs
 * the queue in a single call. Reads return the lines of one order either as raw field codes or
 * joined to product, brand and stock tables under display names.
 */
using System.Data;
using System.Data.SQLite;

using TALVENO.MODEL;
using TALVENO.Localhost.DAL;


namespace PelnoTix.Localhost.DAL
{
    /// <summary>
    /// 类WFPUSER_T0408LocalhostDAL。
    /// </summary>
    public class WFPUSER_T0408LocalhostDAL : TALVENO.Localhost.DAL.WFPUSER_T0408LocalhostDAL
    {
        public WFPUSER_T0408LocalhostDAL(TALVENO.MODEL.WFPUSER_T0404Model model)
            : base(model)
        {
        }


        //添加时产品明细
        public void InsertT0408()
        {
            SQLiteDBHelpLocalhostDAL sdh = new SQLiteDBHelpLocalhostDAL();
            int i = 0;
            foreach (WFPUSER_T0408Model mt0408 in modelt0404.T0408)
            {
                // Lines without an order number and the summary row whose TD0502 reads "合计" are
                // not written.
                if (mt0408.AC0018 != null & mt0408.TD0502 != "合计")
                {
                    string sql = @"insert into wfpuser_t0408(rowver,AC0018,TC0013,AC0016,EC0155,EC0123,AC2037,TB0017,AI0033,EI0734,AI0013,AI0030,EC0128,EQ0147,TC0027,AI0520,AM0024,AM0100,TM0030,TM0037,AD0001,AM0025,AM0040)" +
                                 "select @rowver,@AC0018,@TC0013,@AC0016,@EC0155,@EC0123,@AC2037,@TB0017,@AI0033,@EI0734,@AI0013,@AI0030,@EC0128,@EQ0147,@TC0027,@AI0520,@AM0024,@AM0100,@TM0030,@TM0037,@AD0001,@AM0025,@AM0040";

                    // rowver is the order number plus "pid" plus a counter of inserted lines, e.g.
                    // order "X128" gives "X128pid0", "X128pid1"; skipped lines do not advance the
                    // counter, so values stay gapless and unique within the order.
                    SQLiteParameter[] parameters = new SQLiteParameter[]         {
													  new SQLiteParameter("@AC0018", mt0408.AC0018),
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
													  new SQLiteParameter("@EQ0147", mt0408.EQ0147.ToString()),
													  new SQLiteParameter("@TC0027", mt0408.TC0027),
													  new SQLiteParameter("@AI0520", mt0408.AI0520),
													  new SQLiteParameter("@AM0024", mt0408.AM0024),
													  new SQLiteParameter("@AM0100", mt0408.AM0100),
													  new SQLiteParameter("@TM0030", mt0408.TM0030),
													  new SQLiteParameter("@TM0037", mt0408.TM0037),
													  new SQLiteParameter("@AD0001", mt0408.AD0001),
													  new SQLiteParameter("@AM0025", mt0408.AM0025),
													  new SQLiteParameter("@AM0040", mt0408.AM0040),
													  new SQLiteParameter("@rowver",mt0408.AC0018+"pid"+i.ToString())
												     };
                    // Statements are only queued here; nothing reaches the database until the loop
                    // ends.
                    sdh.Sqls.Add(new SqlInfo(sql, parameters));//加入到结合中 
                    i++;
                }
            }
            // Runs every queued insert in one call; with no qualifying lines the queue is empty.
            sdh.ExecuteNonQuery();
        }

        //获取单个订货单信息
        public DataTable GetAC0018(string ac0018)
        {
            DataTable dt;
            // Raw field codes with no joins, so every detail line of the order comes back.
            string strSql = @" select AC0018,TC0013,AC0016,EC0155,EC0123,AC2037,EI0734,AI0013,EQ0147,AM0024 from WFPUSER_T0408 where ac0018=@AC0018";
            SQLiteParameter[] parameters = { new SQLiteParameter("@AC0018", ac0018) };
            dt = ExecuteDataTable(strSql, parameters);
            return dt;
        }
        //获取单个订货单的详细信息
        public DataTable SelectOrdersDetailT0408(string ac0018)
        {
            DataTable dt;
            // Inner joins drop any line whose product has no T0304 row, whose brand code has no
            // TD0502 entry, or which has no T0310 stock row for the same product and warehouse;
            // available stock comes from that T0310 row.
            string strSql = @" select AC0018 AS [订单编号],c.objjc as [品牌],a.TC0013 AS [产品明细编号],a.AC0016 AS [仓库编号],EC0155 AS [产品名称],a.EC0123 AS [产品规格],a.AC2037 AS [条形码],d.tn0014 as [可用库存],EI0734 AS [订货数量],AI0013 AS [发货数量],EQ0147 AS [发货日期],AM0024 AS [销售单价],TM0030 AS [等级价格],AM0100 as [单品优惠], TM0037 as [平均单价] from WFPUSER_T0408 a join WFPUSER_T0304 b on a.tc0013=b.tc0013 join WFPCODE_TD0502 c on b.TD0502=C.objname join WFPUSER_T0310 d on a.tc0013=d.tc0013 and a.ac0016=d.ac0016  where ac0018=@AC0018";
            SQLiteParameter[] parameters = { new SQLiteParameter("@AC0018", ac0018) };
            dt = ExecuteDataTable(strSql, parameters);
            return dt;
        }
    }
}
