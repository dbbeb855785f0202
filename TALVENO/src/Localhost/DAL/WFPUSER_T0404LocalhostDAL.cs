/*
 * Reads and writes rows of the local SQLite order table WFPUSER_T0404 through the inherited
 * ExecuteDataTable and ExecuteNonQuery helpers. The three queries take plain arguments and return
 * the helper's DataTable unchanged. AddOrder works only from the modelt0404 field, which must be
 * filled, or handed to the second constructor, before the call. It first looks up the distributor
 * number in WFPUSER_T0102, then inserts the order, rewriting the model's AC0018 and trying again
 * whenever the insert fails on a unique constraint. After the call the model holds the order
 * number that was stored or last tried.
 */
using TALVENO;
using System;
using System.Linq;
using System.Data;
using System.Data.SQLite;

using TALVENO.MODEL;
using TALVENO.Server.DAL;
using TALVENO.Helper;


namespace TALVENO.Localhost.DAL
{
    /// <summary>
    /// 数据访问类:WFPUSER_T0404
    /// </summary>
    public class WFPUSER_T0404LocalhostDAL : SQLiteDBHelpLocalhostDAL
    {
        /// <summary>
        /// AddOrder reads every insert value from this object and writes a new AC0018 back into it
        /// on each retry. The default constructor leaves a new empty model, so its values must be
        /// set before AddOrder runs.
        /// </summary>
        public WFPUSER_T0404Model modelt0404 = new WFPUSER_T0404Model();

        public WFPUSER_T0404LocalhostDAL()
        {
            
        }

        /// <summary>
        /// The given model becomes the field that AddOrder reads from and whose AC0018 it rewrites
        /// on a retry.
        /// </summary>
        public WFPUSER_T0404LocalhostDAL(WFPUSER_T0404Model modelt0404)
        {
            this.modelt0404 = modelt0404;
        }

        /// <summary>
        /// Returns a one-row, one-column table holding the row count. Because ifnull turns a null
        /// objid into '0' before counting, rows with a null objid are counted too: three rows, one
        /// of them with a null objid, give 3, not 2.
        /// </summary>
        public DataTable SelectOrderRowCount()
        {
            DataTable dt;
            string  strSql = "select  count(ifnull(objid,'0'))  from WFPUSER_T0404";
            dt = ExecuteDataTable(strSql, null);
            return dt;        

        }

        /// <summary>
        /// Returns at most one row, the user's order with the greatest EQ0722; an empty table when
        /// the user has none.
        /// </summary>
        public DataTable SelectLastOrderInfo(string user)
        {
            DataTable dt;

            // The columns come back under Chinese aliases, so code reading this table must use
            // those names (for example 订单编号 for AC0018), not the column codes. The user name is
            // bound as a parameter and compared to TC0114 by plain equality.
            string strSql = " select AC0018 订单编号,EC0139 分销商编号,AD0502 分销商等级,TC0114 下单员,AC0016 仓库编号,AC0020 收货人,EC0514 收货人手机,EC0141 电话,ED1000 省, EC0142 地址,EC0516 邮编,AB0008 短信通知,AD0006 快递公司,AC0543 买家ID,AD0527 店铺代码,TC0359 业务员, AB0003 是否开发票,EC0981 发票名称,AB0004 开票情况,TC0262 发票抬头,ED1011 发票类型,TC0035 发票内容, EM0945 产品总价,AM0030 实收产品总价,AM0060 成交价格,TM0034 优惠金额,EM0934 发票金额,TI0110 产品总条数, AM0023 货到付款金额,TM0021 运费,AM0008 包装费,EM0949 手续费,TM0067 短彩邮费,AD0510 付款方式,EQ0722 订货日期 from WFPUSER_T0404 where  TC0114 =@user order by EQ0722 desc  limit 1 offset 0 ";
            SQLiteParameter[] parameter = { new SQLiteParameter("@user", user) };
            dt = ExecuteDataTable(strSql, parameter);
            return dt;
        }

        //根据订单编号查询订单的基本信息
        public DataTable SelectAOrderInfoNumber(string ac0018)
        {
            // Returns at most one row for the given order number. Columns keep their codes as
            // names, except the shop code, which is read from WFPUSER_T0527 and returned under the
            // name ad0527.
            DataTable dt;
            // The inner join drops an order whose AD0527 matches no row in WFPUSER_T0527.
            string strSql = " select a.TC0114,a.EC0151,a.TC0011,a.TD0423,a.AD0510,a.EQ0722,a.TQ0010,a.AC0018,a.EC0139,a.AD0502,a.AC0016,a.EM0945,a.AM0030,a.TM0034,a.AM0060,a.EM0934,a.ED1011,a.TC0262,a.AB0003,a.AM0008,a.TM0021,a.EM0949,a.TM0067,a.TC0348,a.AC0020,a.EC0514,a.EC0141,a.ED1000,a.EC0142,a.EC0516,a.AD0006,b.店铺编号 ad0527,a.AB0008,a.AC0543,a.TC0359,a.TC0158,a.TD0425,a.AB0005,AC0551,AC0580,ED1001,ED1002,AM0029,AD0007 from wfpuser_t0404 a join WFPUSER_T0527 b on a.AD0527=b.店铺编号 where ac0018=@ac0018 limit  1";
            SQLiteParameter[] parameter = { new SQLiteParameter("@ac0018", ac0018) };
            dt = ExecuteDataTable(strSql, parameter);
            return dt;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void AddOrder()
        {
            // The model's EC0139 holds a login name here; it is matched case-insensitively and
            // swapped for the stored distributor number, or an empty string when none is found.
            string getec0139 = "select ec0139 from wfpuser_t0102 where LOWER(ac0001)=@ac0001";
            // A null EC0139 on the model makes ToLower throw here, before anything is inserted.
            SQLiteParameter[] ec0139parameter = { new SQLiteParameter("@ac0001", this.modelt0404.EC0139.ToLower()) };
            DataTable ec0139dt = ExecuteDataTable(getec0139, ec0139parameter);

            string ec0139 = "";
            // The null check and the row count both lead to the same result: ec0139 stays empty
            // and the insert below still runs with it.
            if (ec0139dt != null && ec0139dt.Rows.Count >0)
            {
                // If several WFPUSER_T0102 rows match the lowered login, the first row returned is
                // used.
                ec0139 = ec0139dt.Rows[0][0].ToString();
            }

            // Retries with a new order number while the insert fails on a duplicate key; any
            // other failure is left in err for the caller.
            while (true)
            {
            try
            {
                
                // rowver is filled with the same value as the order number AC0018.
                string strSql = "insert into wfpuser_t0404(rowver,AC0018,EC0139,AD0502,AC0016,EM0945,AM0030,TM0034,AM0060,EM0934,ED1011,TC0262,AB0003,AM0008,TM0021,EM0949,TM0067,TC0348,AC0020,EC0514,EC0141,ED1000,EC0142,EC0516,AD0006,AD0527,AB0008,AC0543,TC0359,TC0158,EC0151,AD0510,TD0423,TC0114,TD0425,AB0005,AC0551,AC0580)select @AC0018,@AC0018,@EC0139,@AD0502,@AC0016,@EM0945,@AM0030,@TM0034,@AM0060,@EM0934,@ED1011,@TC0262,@AB0003,@AM0008,@TM0021,@EM0949,@TM0067,@TC0348,@AC0020,@EC0514,@EC0141,@ED1000,@EC0142,@EC0516,@AD0006,@AD0527,@AB0008,@AC0543,@TC0359,@TC0158,@EC0151,@AD0510,@TD0423,@TC0114,@TD0425,@AB0005,@AC0551,@AC0580";


                // The array is rebuilt on every pass of the loop, so a retry binds the AC0018 just
                // written to the model. One @AC0018 parameter fills both rowver and AC0018. TC0114
                // comes from ZendazoPublic.loginuser, not from the model.
                SQLiteParameter[] parameter ={

                                              
                                              new SQLiteParameter("@AC0018",this.modelt0404.AC0018 ),
                                              new SQLiteParameter("@EC0139",ec0139 ),
                                              new SQLiteParameter("@AD0502",this.modelt0404.AD0502 ),
                                              new SQLiteParameter("@AC0016",this.modelt0404.AC0016 ),

                                              new SQLiteParameter("@EM0945",this.modelt0404.EM0945 ),
                                              new SQLiteParameter("@AM0030",this.modelt0404.AM0030 ),
                                              new SQLiteParameter("@TM0034",this.modelt0404.TM0034 ),
                                              new SQLiteParameter("@AM0060",this.modelt0404.AM0060 ),
                                              new SQLiteParameter("@EM0934",this.modelt0404.EM0934 ),
                                              new SQLiteParameter("@ED1011",this.modelt0404.ED1011 ),
                                              new SQLiteParameter("@TC0262",this.modelt0404.TC0262 ),
                                              new SQLiteParameter("@AB0003",this.modelt0404.AB0003 ),
                                              new SQLiteParameter("@AM0008",this.modelt0404.AM0008 ),
                                              new SQLiteParameter("@TM0021",this.modelt0404.TM0021 ),
                                              new SQLiteParameter("@EM0949",this.modelt0404.EM0949 ),
                                              new SQLiteParameter("@TM0067",this.modelt0404.TM0067 ),
                                              new SQLiteParameter("@TC0348",this.modelt0404.TC0348 ),
                                              new SQLiteParameter("@AC0020",this.modelt0404.AC0020 ),
                                              new SQLiteParameter("@EC0514",this.modelt0404.EC0514 ),
                                              new SQLiteParameter("@EC0141",this.modelt0404.EC0141 ),
                                              new SQLiteParameter("@ED1000",this.modelt0404.ED1000 ),
                                              new SQLiteParameter("@EC0142",this.modelt0404.EC0142 ),
                                              new SQLiteParameter("@EC0516",this.modelt0404.EC0516 ),
                                              new SQLiteParameter("@AD0006",this.modelt0404.AD0006 ),
                                              new SQLiteParameter("@AD0527",this.modelt0404.AD0527 ),
                                              new SQLiteParameter("@AB0008",this.modelt0404.AB0008 ),
                                              new SQLiteParameter("@AC0543",this.modelt0404.AC0543 ),
                                              new SQLiteParameter("@TC0359",this.modelt0404.TC0359 ),
                                              new SQLiteParameter("@TC0158",this.modelt0404.TC0158 ),
                                              new SQLiteParameter("@EC0151",this.modelt0404.EC0151 ),
                                              new SQLiteParameter("@AD0510",this.modelt0404.AD0510 ),
                                              new SQLiteParameter("@TD0423",this.modelt0404.TD0423 ),
                                              new SQLiteParameter("@TC0114",ZendazoPublic.loginuser ),
                                              new SQLiteParameter("@TD0425",this.modelt0404.TD0425 ),
                                              new SQLiteParameter("@AB0005",this.modelt0404.AB0005 ),
                                              new SQLiteParameter("@AC0551",this.modelt0404.AC0551 ),
                                              new SQLiteParameter("@AC0580",this.modelt0404.AC0580 )
                };


                // Only an SQLiteException from this call is handled by the catch below. Exceptions
                // of other types are not caught in this method.
                ExecuteNonQuery(strSql, parameter);
            }
            catch (SQLiteException ex)
            {
                // Only a message containing "unique" in any letter case is treated as a duplicate
                // key; SQLite words such failures as a UNIQUE constraint error.
                if (ex.Message.IndexOf("unique", StringComparison.OrdinalIgnoreCase) < 0)
                {
                    // Nothing is stored, and the model keeps the AC0018 that was last tried.
                    err = ex.Message;
                    break;
                }

                // Keeps the first 9 characters, strips any 'S' from the rest, parses it as a
                // number, adds 5, and appends the result. Example: a suffix of "S0012" gives 12 +
                // 5, so the new suffix is "17", and leading zeros and the 'S' are lost. A suffix
                // that is not numeric after this throws out of the loop.
                int num = int.Parse(modelt0404.AC0018.Substring(9).Replace("S", ""));
                // The parse above throws when AC0018 has nine characters or fewer, because
                // Substring(9) is then empty or out of range. It also throws OverflowException for
                // a suffix too large for int. Such exceptions leave AddOrder, because they are
                // raised inside the catch. Repeated duplicates step by 5 each time, so a suffix of
                // 12 becomes 17 and then 22.
                num += 5;
                modelt0404.AC0018 = modelt0404.AC0018.Substring(0, 9) + num.ToString();
                // Goes back to the insert with the new number.
                continue;

            }
            // Reached only after the insert succeeds, and ends the loop.
            break;
            }
        }

    }
}
