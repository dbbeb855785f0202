/*
 * Looks up products in the local SQLite database by the barcodes in a caller's table, returning up
 * to 500 rows of category, brand, prices, stock and packaging details. Both query methods build
 * the same lower-cased, quoted barcode list, read display settings through
 * WFPCODE_TD0504LocalhostBLL, and run one parameterised SELECT through the inherited
 * ExecuteDataTable. ExcelIntShoppingCar always reports a level price of 0.
 * SelectDistributorProductInfo first resolves an ec0139 value from modelt0404.EC0139, uses it to
 * hide some brands, and takes the level price from an AD0502-specific price table.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;


using TALVENO.Localhost.BLL;
using TALVENO.MODEL;
using System.Data.SqlClient;
using System.Data.OleDb;
using PelnoTix.Localhost.BLL;
using TALVENO.Localhost.DAL;

namespace PelnoTix.Localhost.DAL
{
    public class WFPUSER_T0304LocalhostDAL : TALVENO.Localhost.DAL.WFPUSER_T0304LocalhostDAL
    {
        /// <summary>
        /// Supplies the AC0016, AD0502 and EC0139 query values; the parameterless constructor
        /// leaves this fresh instance in place.
        /// </summary>
        TALVENO.MODEL.WFPUSER_T0404Model modelt0404 = new TALVENO.MODEL.WFPUSER_T0404Model();
        public WFPUSER_T0304LocalhostDAL()
        {

        }

        /// <summary>
        /// The model is passed to the base and also kept here, because the queries below read their
        /// values from this field.
        /// </summary>
        public WFPUSER_T0304LocalhostDAL(TALVENO.MODEL.WFPUSER_T0404Model _modelt0404) : base(_modelt0404)
        {
            modelt0404 = _modelt0404;
        }

        /// <summary>
        /// Input needs a 条形码 column. A null or empty table returns an empty DataTable with no
        /// columns, and no query runs. Matching ignores case because both the list and t.AC2037 are
        /// lower-cased.
        /// </summary>
        public DataTable ExcelIntShoppingCar(DataTable _mydt)
        {
            DataTable myOkDT = new DataTable();
            if (_mydt != null && _mydt.Rows.Count > 0)
            {
                StringBuilder ac2037s = new StringBuilder();
                for (int i = 0; i < _mydt.Rows.Count; i++)
                {
                    // Each barcode is lower-cased and its single quotes are doubled to form a SQL
                    // literal: rows "AB'1" and "c2" give 'ab''1','c2' once the trailing comma is
                    // trimmed.
                    ac2037s.Append("'" + _mydt.Rows[i]["条形码"].ToString().ToLower().Replace("'", "''") + "',");
                }
                string ac2037 = ac2037s.ToString().TrimEnd(',');
                //获取设置参数

                WFPCODE_TD0504LocalhostBLL td0504allbll = new WFPCODE_TD0504LocalhostBLL();
                // These settings choose the stock column, whether it shows a number or a status,
                // and whether in-transit stock is filled. A null setting becomes "", so no CASE
                // branch matches and that column is NULL.
                string td0501 = td0504allbll.SelectParameterValue("110504001");
                SQLiteParameter[] parameters = new SQLiteParameter[]
                {
                    new SQLiteParameter("@stockSource", td0504allbll.SelectParameterValue("110504002") ?? ""),
                    new SQLiteParameter("@td0501", td0501 ?? ""),
                    new SQLiteParameter("@inTransit", td0504allbll.SelectParameterValue("110504005") ?? ""),
                    new SQLiteParameter("@ac0016", modelt0404.AC0016 ?? "")
                };
                string strsql = "";
                // 库存数量 takes TN0010, TN0016 or TN0014 depending on the stock source. It shows
                // either the raw value or '有货'/'缺货', depending on whether the value is above zero.
                strsql = @"SELECT c.Objjc AS 产品分类,b.Objjc AS 品牌,t.TC0013 AS 产品明细编号, a.EC0104 AS 产品品名, 
                         t.EC0123 AS 规格,t.AC2037 条形码, a.AC0012 AS 厂家货号,t.TD0522 产品状态,0	等级价格,a.AM0006 AS 市场价,a.AM0007 AS 建议零售价,
                 case  @stockSource when '台账库存' then (case @td0501 when '实际数量' then TN0010 when '库存状态' then (case when TN0010>0 then '有货' else '缺货' end)end) " +
 " when '可销库存'  then (case @td0501 when '实际数量' then TN0016 when '库存状态' then (case when TN0016>0 then '有货' else '缺货' end)end) " +
 " when '实物库存' then (case @td0501 when '实际数量' then TN0014 when '库存状态' then (case when TN0014>0 then '有货' else '缺货' end)end) end 库存数量, " +
@" case  @inTransit when '1' then TD0031 end 在途库存, " +
" t.AD0001 重量, t.AC0534 AS 产品图片,case a.ab0002 when 'False' then '否' else '是' end  是否包装,a.am0008 包装费,a.am0009 毛重比例 " +
" FROM WFPUSER_T0304 AS t " +
"JOIN  WFPUSER_T0301 AS a ON a.TI0106 = t.TI0106 AND a.Objid > 0 left join WFPUSER_T1301 AS c ON a.ad0521 = c.Objname and a.AB0002='False' " +
"left JOIN  WFPCODE_TD0502 AS b ON a.TD0502 = b.Objname " +
" left join  WFPUSER_T0310 AS d on t.TC0013=d.TC0013 and d.AC0016=@ac0016" +
" where (LOWER(t.AC2037) in (" + ac2037 + ")) Limit 500 offset 0";

                myOkDT = ExecuteDataTable(strsql, parameters);
            }
            return myOkDT;
        }

        public DataTable SelectDistributorProductInfo(DataTable _mydt)
        {
            DataTable myOkDT = new DataTable();
            if (_mydt != null && _mydt.Rows.Count > 0)
            {
                DataTable myChuLiDT = new DataTable();
                StringBuilder ac2037s = new StringBuilder();
                for (int i = 0; i < _mydt.Rows.Count; i++)
                {
                    ac2037s.Append("'" + _mydt.Rows[i]["条形码"].ToString().ToLower().Replace("'", "''") + "',");
                }
                string ac2037 = ac2037s.ToString().TrimEnd(',');
                //获取设置参数

                WFPCODE_TD0504LocalhostBLL td0504allbll = new WFPCODE_TD0504LocalhostBLL();
                string td0501 = td0504allbll.SelectParameterValue("110504001");
                string strsql = "";
                string ec0139="";
                strsql = "select ec0139 from wfpuser_t0102 where LOWER(ac0001)=@ac0001";
                // EC0139 must be non-null because ToLower is called on it. When no wfpuser_t0102
                // row matches, ec0139 stays "" for the brand filter.
                myChuLiDT = ExecuteDataTable(strsql, new SQLiteParameter[] { new SQLiteParameter("@ac0001", this.modelt0404.EC0139.ToLower()) });
                if (myChuLiDT != null && myChuLiDT.Rows.Count > 0)
                {
                    ec0139 = myChuLiDT.Rows[0][0].ToString();
                }

                SQLiteParameter[] parameters = new SQLiteParameter[]
                {
                    new SQLiteParameter("@stockSource", td0504allbll.SelectParameterValue("110504002") ?? ""),
                    new SQLiteParameter("@td0501", td0501 ?? ""),
                    new SQLiteParameter("@inTransit", td0504allbll.SelectParameterValue("110504005") ?? ""),
                    new SQLiteParameter("@ec0139", ec0139 ?? ""),
                    new SQLiteParameter("@ad0502", modelt0404.AD0502 ?? ""),
                    new SQLiteParameter("@ac0016", modelt0404.AC0016 ?? "")
                };

                // 等级价格 uses f2.TM0044 from the AD0502 price row when it exists and is not '0', and
                // otherwise uses t.AM0010. Rows whose brand has a WFPUSER_T0107 entry for ec0139
                // are dropped by the f1.objid is null test.
                strsql = @"SELECT c.Objjc AS 产品分类,b.Objjc AS 品牌,t.TC0013 AS 产品明细编号, 
                       a.EC0104 AS 产品品名, t.EC0123 AS 规格,t.AC2037 条形码, a.AC0012 AS 厂家货号, t.TD0522 产品状态,case ifnull(f2.TM0044,'0') when '0' then t.AM0010 else f2.TM0044 end	等级价格,
                    a.AM0006 AS 市场价,a.AM0007 AS 建议零售价,
                 case  @stockSource when '台账库存' then (case @td0501 when '实际数量' then TN0010 when '库存状态' then (case when TN0010>0 then '有货' else '缺货' end)end) " +
" when '可销库存' then (case @td0501 when '实际数量' then TN0016 when '库存状态' then (case when TN0016>0 then '有货' else '缺货' end)end) " +
" when '实物库存' then (case @td0501 when '实际数量' then TN0014 when '库存状态' then (case when TN0014>0 then '有货' else '缺货' end)end) end 库存数量, " +
" case  @inTransit when '1' then TD0031 end 在途库存, " +
"  t.AD0001 重量,  t.AC0534 AS 产品图片,case a.ab0002 when 'False' then '否' else '是' end  是否包装,a.am0008 包装费,a.am0009 毛重比例 " +
" FROM WFPUSER_T0304 AS t  JOIN   WFPUSER_T0301 AS a ON a.TI0106 = t.TI0106 AND a.Objid > 0" +
" left join WFPUSER_T1301 AS c ON a.ad0521 = c.Objname and a.AB0002='False'" +
" left JOIN   WFPCODE_TD0502 AS b ON a.TD0502 = b.Objname " +
" left join WFPUSER_T0107 f1 on b.[Objname]=f1.AD0506 and f1.ec0139=@ec0139" +
" left join WFPUSER_T0316 f2 on t.[TC0013]=f2.[tc0013] and f2.ad0502=@ad0502" +
" left join WFPUSER_T0310 AS d on t.TC0013=d.TC0013 and d.AC0016=@ac0016" +
" where (f1.objid is null) and (LOWER(t.AC2037) in (" + ac2037 + ")) Limit 500 offset 0";

                myOkDT = ExecuteDataTable(strsql, parameters);
            }
            return myOkDT;
        }
    }
}
