/*
 * Reads, writes and deletes order headers in WFPUSER_T0404 through SQLite with parameterised
 * statements. Orders can be listed by date range or by order number, fetched as the latest for one
 * entry user, or fetched whole by number. Inserting first derives a new order number from the
 * model's current one and stamps it onto every detail line held in the model, so detail lines
 * later written from that model share it. Insert and delete failures are stored as text in the
 * inherited err field instead of being thrown, so callers must check it.
 */
using System;
using System.Data;
using System.Data.SQLite;


using TALVENO.MODEL;
using TALVENO.Localhost.DAL;

namespace PelnoTix.Localhost.DAL
{
    /// <summary>
    /// 类WFPUSER_T0404LocalhostDAL。
    /// </summary>
    public class WFPUSER_T0404LocalhostDAL : TALVENO.Localhost.DAL.WFPUSER_T0404LocalhostDAL
    {
        public WFPUSER_T0404LocalhostDAL(WFPUSER_T0404Model modelt0404)
            : base(modelt0404)
        {
        }
        public WFPUSER_T0404LocalhostDAL()
            : base()
        {
        }
        //查询订货单
        public DataTable GetOrdersT0404(string _ac0018, string _fromDate, string _toDate)
        {
            DataTable dt;
            string strSql = null;
            SQLiteParameter[] parameters = null;
            // A null or empty order number selects a date-range search; any other value matches
            // that exact order number and the date arguments are ignored.
            if (_ac0018 == null || _ac0018.Length == 0)
            {
                // The range is open at the start and closed at the end: an order dated exactly at
                // fromDate is left out, one dated exactly at toDate is kept. Both strings pass
                // through SQLite datetime(), so a string it cannot parse yields null and no rows
                // match.
                strSql = @"select EQ0722 订货日期,AC0018 订单编号,TC0114 下单员,AC0016 仓库编号, AC0543 买家ID, TI0110 产品总条数,EM0945 产品总价,AM0030 实收产品总价,AM0060 成交价格,TM0034 优惠金额,AD0510 付款方式 from WFPUSER_T0404 where EQ0722 >datetime(@fromDate) and EQ0722<=datetime(@toDate)";
                parameters = new SQLiteParameter[] { new SQLiteParameter("@fromDate", _fromDate), new SQLiteParameter("@toDate", _toDate) };
            }
            else
            {
                strSql = @"select EQ0722 订货日期,AC0018 订单编号,TC0114 下单员,AC0016 仓库编号, AC0543 买家ID,TI0110 产品总条数,EM0945 产品总价,AM0030 实收产品总价,AM0060 成交价格,TM0034 优惠金额,AD0510 付款方式 from WFPUSER_T0404  where AC0018=@AC0018";
                parameters = new SQLiteParameter[] { new SQLiteParameter("@AC0018", _ac0018) };
            }
            dt = ExecuteDataTable(strSql, parameters);
            return dt;
        }
        
        //插入代理商订单到订货表和订货详细表
        public void InsertT0404()
        {
            //生产订单编号      
            int k = int.Parse(modelt0404.AC0018.Substring(9).Replace("S", ""));
            // The number is the first nine characters plus a numeric tail with any "S" removed,
            // advanced by 5; e.g. "ABCDEFGHI007" gives tail 7, then 12, so the new number is
            // "ABCDEFGHI12" and leading zeros are lost. A tail that is not an integer makes
            // int.Parse throw outside the try block, so that exception reaches the caller.
            k = k + 5;
            modelt0404.AC0018 = modelt0404.AC0018.Substring(0, 9) + k.ToString();

            // Each detail line in the model takes the new number, so rows written from these
            // objects later link to this header.
            foreach (WFPUSER_T0408Model mt0408 in modelt0404.T0408)
            {
                mt0408.AC0018 = modelt0404.AC0018;
            }

            try
            {
                // INSERT ... SELECT with no FROM inserts exactly one row; ROWVER is filled from
                // the same @AC0018 value as the order number.
                string strSQL =
  @"insert into wfpuser_t0404(ROWVER,AC0018,EC0139,AD0502,AC0016,EM0945,AM0030,TM0034,AM0060,EM0934,ED1011,TC0262,AB0003,AM0008,TM0021,EM0949,TM0067,TC0348,AC0020,EC0514,EC0141,ED1000,EC0142,EC0516,AD0006,AD0527,AB0008,AC0543,TC0359,TC0158,EC0151,TC0011,AD0510,EQ0722,AD0545,TD0423,TD0424,TQ0010,EQ0914,AQ0007,TQ0029,TQ0002,AQ2045,AI0022,AQ2520,AQ2046,AQ2523,AQ2047,AQ0001,AQ0002,EQ0147,TC0114,AD0527,TC0031,TD0421,AM0005,TD0425,TI0110)" +
  @"select @AC0018,@AC0018,@EC0139,@AD0502,@AC0016,@EM0945,@AM0030,@TM0034,@AM0060,@EM0934,@ED1011,@TC0262,@AB0003,@AM0008,@TM0021,@EM0949,@TM0067,@TC0348,@AC0020,@EC0514,@EC0141,@ED1000,@EC0142,@EC0516,@AD0006,@AD0527,@AB0008,@AC0543,@TC0359,@TC0158,@EC0151,@TC0011,@AD0510,@EQ0722,@AD0545,@TD0423,@TD0424,@TQ0010,@EQ0914,@AQ0007,@TQ0029,@TQ0002,@AQ2045,@AI0022,@AQ2520,@AQ2046,@AQ2523,@AQ2047,@AQ0001,@AQ0002,@EQ0147,@TC0114,@AD0527,@TC0031,@TD0421,@AM0005,@TD0425,@TI0110";
                SQLiteParameter[] parament0404 =
       		    {
					new SQLiteParameter("@AC0018", modelt0404.AC0018),
					new SQLiteParameter("@EC0139", modelt0404.EC0139),
					new SQLiteParameter("@AD0502", modelt0404.AD0502),
					new SQLiteParameter("@AC0016", modelt0404.AC0016),
					new SQLiteParameter("@EM0945", modelt0404.EM0945),
					new SQLiteParameter("@AM0030", modelt0404.AM0030),
					new SQLiteParameter("@TM0034", modelt0404.TM0034),
					new SQLiteParameter("@AM0060", modelt0404.AM0060),
					new SQLiteParameter("@EM0934", modelt0404.EM0934),
					new SQLiteParameter("@ED1011", modelt0404.ED1011),
					new SQLiteParameter("@TC0262", modelt0404.TC0262),
					new SQLiteParameter("@AB0003", modelt0404.AB0003),
					new SQLiteParameter("@AM0008", modelt0404.AM0008),
					new SQLiteParameter("@TM0021", modelt0404.TM0021),
					new SQLiteParameter("@EM0949", modelt0404.EM0949),
					new SQLiteParameter("@TM0067", modelt0404.TM0067),
					new SQLiteParameter("@TC0348", modelt0404.TC0348),
					new SQLiteParameter("@AC0020", modelt0404.AC0020),
					new SQLiteParameter("@EC0514", modelt0404.EC0514),
					new SQLiteParameter("@EC0141", modelt0404.EC0141),
					new SQLiteParameter("@ED1000", modelt0404.ED1000),
					new SQLiteParameter("@EC0142", modelt0404.EC0142),
					new SQLiteParameter("@EC0516", modelt0404.EC0516),
					new SQLiteParameter("@AD0006", modelt0404.AD0006),
					new SQLiteParameter("@AD0527", modelt0404.AD0527),
					new SQLiteParameter("@AB0008", modelt0404.AB0008),
					new SQLiteParameter("@AC0543", modelt0404.AC0543),
					new SQLiteParameter("@TC0359", modelt0404.TC0359),
					new SQLiteParameter("@TC0158", modelt0404.TC0158),
					new SQLiteParameter("@EC0151", modelt0404.EC0151),
					new SQLiteParameter("@TC0011", modelt0404.TC0011),
					new SQLiteParameter("@AD0510", modelt0404.AD0510),
					new SQLiteParameter("@EQ0722", modelt0404.EQ0722),
					new SQLiteParameter("@AD0545", modelt0404.AD0545),
					new SQLiteParameter("@TD0423", modelt0404.TD0423),
					new SQLiteParameter("@TD0424", modelt0404.TD0424),
					new SQLiteParameter("@TQ0010", modelt0404.TQ0010),
					new SQLiteParameter("@EQ0914", modelt0404.EQ0914),
					new SQLiteParameter("@AQ0007", modelt0404.AQ0007),
					new SQLiteParameter("@TQ0029", modelt0404.TQ0029),
					new SQLiteParameter("@TQ0002", modelt0404.TQ0002),
					new SQLiteParameter("@AQ2045", modelt0404.AQ2045),
					new SQLiteParameter("@AI0022", modelt0404.AI0022),
					new SQLiteParameter("@AQ2520", modelt0404.AQ2520),
					new SQLiteParameter("@AQ2046", modelt0404.AQ2046),
					new SQLiteParameter("@AQ2523", modelt0404.AQ2523),
					new SQLiteParameter("@AQ2047", modelt0404.AQ2047),
					new SQLiteParameter("@AQ0001", modelt0404.AQ0001),
					new SQLiteParameter("@AQ0002", modelt0404.AQ0002),
					new SQLiteParameter("@EQ0147", modelt0404.EQ0147),
					new SQLiteParameter("@TC0114", modelt0404.TC0114),
					new SQLiteParameter("@AD0527", modelt0404.AD0527),
					new SQLiteParameter("@TC0031", modelt0404.TC0031),
					new SQLiteParameter("@TD0421", modelt0404.TD0421),
					new SQLiteParameter("@AM0005", modelt0404.AM0005),
					new SQLiteParameter("@TD0425", modelt0404.TD0425),
					new SQLiteParameter("@TI0110", modelt0404.TI0110)
				};

                // Runs through the inherited helper; nothing is returned, so success is seen only
                // through err.
                base.ExecuteNonQuery(strSQL, parament0404);
            }
            catch (Exception ex)
            {
                // The full exception text is kept in err and the method returns normally, with the
                // order number already changed in the model.
                err = ex.ToString();
            }
        }
        //获取最后一次订单
        public DataTable GetLatestT0404(string user)
        {
            DataTable dt;

            // Returns at most one row: the user's order with the latest EQ0722, sorted descending
            // with limit 1; a user with no orders gives an empty table. Columns come back under
            // display aliases.
            string strSql = @" select AC0018 订单编号,EC0139 分销商编号,AD0502 分销商等级,TC0114 下单员,AC0016 仓库编号,AC0020 收货人,EC0514 收货人手机,EC0141 电话,ED1000 省, EC0142 地址,EC0516 邮编,AB0008 短信通知,AD0006 快递公司,AC0543 买家ID,AD0527 店铺代码,TC0359 业务员," +
" AB0003 是否开发票,EC0981 发票名称,AB0004 开票情况,TC0262 发票抬头,ED1011 发票类型,TC0035 发票内容, EM0945 产品总价,AM0030 实收产品总价,AM0060 成交价格,TM0034 优惠金额,EM0934 发票金额,"+
" AM0023 货到付款金额,TM0021 运费,AM0008 包装费,EM0949 手续费,TM0067 短彩邮费,AD0510 付款方式,EQ0722 订货日期 from WFPUSER_T0404 where  TC0114 =@TC0114 order by EQ0722 desc  limit 1 offset 0 ";
            SQLiteParameter[] parameters = { new SQLiteParameter("@TC0114", user) };
            dt = ExecuteDataTable(strSql, parameters);


            return dt;
        }
        //通过ac0018获取信息
        public DataTable GetAC0018(string ac0018)
        {
            DataTable dt;
            // Unlike the list queries, columns keep their raw field codes, so callers index them
            // by code; an unknown number gives an empty table.
            string strSql = @" select AC0018 ,EC0139,AD0502,AC0016,EM0945,AM0030,TM0034,AM0060,EM0934,AM0008,TM0021,EM0949,TM0067,TC0348,EC0151,AC0020,EC0514,EC0141,ED1000,EC0142,EC0516,AD0006,AD0527,AB0008,AC0543,TC0011,AD0510,EQ0722,TD0425,TC0031,TC0114,TC0359,AD0510,TD0423,TD0424,AD0545 from wfpuser_t0404 where ac0018=@AC0018";
            SQLiteParameter[] parameters = { new SQLiteParameter("@AC0018", ac0018) };
            dt = ExecuteDataTable(strSql, parameters);
            return dt;
        }

        //删除T0404(订货单)

        public void DalDeleteOrderByAC0018(string _ac0018)
        {
            // Header and detail rows share the order number, so both deletes bind the same single
            // parameter.
            string t04sqlStr = @" delete from wfpuser_t0404 where ac0018=@AC0018";
            string t08sqlStr = @" delete from wfpuser_t0408 where ac0018=@AC0018";
            SQLiteParameter[] parament = 		   {
					new SQLiteParameter("@AC0018", _ac0018)
				  };
            // A fresh helper is created here rather than going through the inherited methods.
            TALVENO.Localhost.DAL.SQLiteDBHelpLocalhostDAL scnn = new TALVENO.Localhost.DAL.SQLiteDBHelpLocalhostDAL();
            try
            {
                // The header is deleted first; if it throws, the detail delete is skipped and the
                // exception text goes to err.
                scnn.ExecuteNonQuery(t04sqlStr, parament);
                scnn.ExecuteNonQuery(t08sqlStr, parament);
            }
            catch (Exception ex)
            {
                err = ex.ToString();
            }
        }
    }
}
