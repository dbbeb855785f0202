/*
 * Builds SQLite query text over the product, suit, category, brand and price tables and returns
 * each result as a DataTable through ExecuteDataTable from the base class. The two "all" queries
 * take no input, and the two grade-price lookups take a grade or dealer key plus a detail code.
 * The three paged queries read two things: the filter and category stored earlier by
 * SelectProductRowCount or SelectSuitRowCount, and the WFPUSER_T0404Model passed to the
 * constructor. Values placed inside quoted SQL literals pass through SqlText, while page size and
 * offset are concatenated as integers. Stock columns depend on system parameters that
 * WFPCODE_TD0504LocalhostBLL reads at call time, so each paged call runs those lookups before its
 * main query.
 */
using System;
using System.Data;
using TALVENO.MODEL;
using TALVENO.Localhost.BLL;

namespace TALVENO.Localhost.DAL
{
    /// <summary>
    /// SelectProductRowCount or SelectSuitRowCount must be called before the matching paged query.
    /// That call stores the filter that the query reads, and while cpfilter or tzfilter is still
    /// null the query throws on Equals.
    /// </summary>
    public class WFPUSER_T0304LocalhostDAL:SQLiteDBHelpLocalhostDAL
    {
        /// <summary>
        /// "0" is the category code until a row-count call replaces it. The paged queries treat
        /// "全部" as the value meaning every category.
        /// </summary>
        private string cpfl="0";
        /// <summary>
        /// Category code for the suit queries, replaced by SelectSuitRowCount. SelectSuitInfo keeps
        /// only categories whose Objname equals this value, unless the value is '全部'. With the
        /// default "0", only a category named "0" would match.
        /// </summary>
        private string tzfl = "0";
        /// <summary>
        /// Search text for the product queries, set by SelectProductRowCount. An empty string picks
        /// the unfiltered branch. Any other value is lowercased and matched against several
        /// columns.
        /// </summary>
        private string cpfilter;
        /// <summary>
        /// Search text for the suit queries, set by SelectSuitRowCount and used by SelectSuitInfo
        /// in the same way cpfilter is used for products.
        /// </summary>
        private string tzfilter;
         /// <summary>
         /// Supplies the per-user keys the paged queries embed. AC0016 is matched as a substring of
         /// category ac0016 and exactly against WFPUSER_T0310. EC0139 is looked up in
         /// wfpuser_t0102. AD0502 selects the dealer's rows in WFPUSER_T0316.
         /// </summary>
         private WFPUSER_T0404Model modelt0404 = new WFPUSER_T0404Model();
         /// <summary>
         /// Used only to read system parameters by code. The paged queries call it again on every
         /// run, so a changed parameter takes effect on the next query without rebuilding this
         /// object.
         /// </summary>
         private WFPCODE_TD0504LocalhostBLL btd0504 = new WFPCODE_TD0504LocalhostBLL();
        /// <summary>
        /// Keeps the default model created above. SelectDistributorProductInfo and SelectSuitInfo
        /// call EC0139.ToLower on it, so EC0139 must be filled before either runs.
        /// </summary>
        public WFPUSER_T0304LocalhostDAL() { }
         public WFPUSER_T0304LocalhostDAL(WFPUSER_T0404Model modelt0404)
		{
            // Keeps a reference to the caller's model, not a copy. Query text is built at call
            // time, so changes the caller makes to that object later show up in the next query.
            this.modelt0404 = modelt0404;
		}
         /// <summary>
         /// 转义SQL字符串常量中的单引号
         /// </summary>
         /// <param name="value"></param>
         /// <returns></returns>
         private static string SqlText(string value)
         {
             // Single quotes are doubled so a value can sit inside a '...' SQL literal without
             // ending it. Null is returned as null, and string concatenation then inserts it as an
             // empty string.
             return value == null ? null : value.Replace("'", "''");
         }
         /// <summary>
         /// 查询所有产品信息
         /// </summary>
         /// <returns></returns>
         public DataTable SelectAllProductInfo()
         {
             // Placeholder only; it is replaced by the table that ExecuteDataTable returns.
             DataTable dt = new DataTable();
             // Detail rows (t) are inner-joined to their product header (a) on TI0106, so a header
             // with no detail rows does not appear. Brand (b) and category (c) are left joins, so
             // their names come back NULL when no match exists. The AS aliases become the column
             // names of the returned DataTable.
             string strSql = "SELECT    b.Objjc AS 品牌, t.TC0013 AS 产品明细编号, a.EC0104 AS 产品品名, t.EC0123 AS 规格, a.AC0012 AS 厂家货号, a.Objdatetime AS 时间, a.AM0006 AS 市场价,a.AM0007 AS 建议零售价,\n"
  + "                       a.AC0013 AS 产品简介, a.AB0002 AS 是否包装, a.AM0008 AS 包装费, a.AM0009 AS 毛重比例, a.AD0520 AS 产品类型, a.AD2503 AS 供应商,\n "
    + "                      c.Objjc AS 分类, a.Objpy AS 拼音码, a.Memo AS 产品备注, a.TD0502 AS 品牌编号, t.AC0534 AS 产品图片, t.TD0522 AS 产品状态, t.AI2038 AS 今日访问量, \n"
    + "                      t.AI2039 AS 昨日访问量, t.AI2040 AS 总访问量, t.AQ2041 AS 访问日期, t.ai0011 AS 需要发货数量, t.AI0012 AS 最高库存, t.AI0034 AS 装箱率, t.TD0550 AS 颜色, \n"
    + "                      t.TD0551 AS 尺码, t.AM0004 AS 产品积分, t.TI0005 AS 换购积分, t.TI0023 AS 是否积分换购, t.ED1016 AS 单位, t.TI0014 AS 有效期, a.ad0521 AS 分类编码,\n"
     + "                       t.AM0016 AS 单品数量, t.AC0014 AS 打包编号, t.AC0015 AS 打包规格, t.TC0149 AS 自定义指标1, t.TC0150 AS 自定义指标2, t.TC0151 AS 自定义指标3, \n"
    + "                      t.TC0152 AS 自定义指标4, t.TC0153 AS 自定义指标5, t.TC0154 AS 自定义指标6, t.TC0155 AS 自定义指标7, t.TC0156 AS 自定义指标8, t.TC0157 AS 自定义指标9, \n"
    + "                      a.AC0011 AS 产品编号, t.Objid AS 产品明细ID, a.TD1408 AS 产成品属性, t.rowver \n"
 + "FROM         WFPUSER_T0301 AS a INNER JOIN WFPUSER_T0304 AS t ON a.TI0106 = t.TI0106  LEFT OUTER JOIN WFPCODE_TD0502 AS b ON a.TD0502 = b.Objname LEFT OUTER JOIN WFPUSER_T1301 AS c ON a.ad0521 = c.Objname where a.AB0002='False'";
                // The only difference between this query and SelectAllSuitInfo is a.AB0002='False'
                // against 'True'. Both test the literal text of the flag, so the stored casing has
                // to match exactly.
                dt = ExecuteDataTable(strSql, null);
            
             // Returns whatever ExecuteDataTable produced, without further checks.
             return dt;
         }
         /// <summary>
         /// 查询所有套装信息
         /// </summary>
         /// <returns></returns>
         public DataTable SelectAllSuitInfo()
         {
             DataTable dt = new DataTable();
             // Uses the same column list and joins as SelectAllProductInfo. Because the column
             // names are identical, callers can treat both results alike.
             string strSql = "SELECT    b.Objjc AS 品牌, t.TC0013 AS 产品明细编号, a.EC0104 AS 产品品名, t.EC0123 AS 规格, a.AC0012 AS 厂家货号, a.Objdatetime AS 时间, a.AM0006 AS 市场价, a.AM0007 AS 建议零售价,\n"
  + "                       a.AC0013 AS 产品简介, a.AB0002 AS 是否包装, a.AM0008 AS 包装费, a.AM0009 AS 毛重比例, a.AD0520 AS 产品类型, a.AD2503 AS 供应商,\n "
    + "                      c.Objjc AS 分类, a.Objpy AS 拼音码, a.Memo AS 产品备注, a.TD0502 AS 品牌编号, t.AC0534 AS 产品图片, t.TD0522 AS 产品状态, t.AI2038 AS 今日访问量, \n"
    + "                      t.AI2039 AS 昨日访问量, t.AI2040 AS 总访问量, t.AQ2041 AS 访问日期, t.ai0011 AS 需要发货数量, t.AI0012 AS 最高库存, t.AI0034 AS 装箱率, t.TD0550 AS 颜色, \n"
    + "                      t.TD0551 AS 尺码, t.AM0004 AS 产品积分, t.TI0005 AS 换购积分, t.TI0023 AS 是否积分换购, t.ED1016 AS 单位, t.TI0014 AS 有效期, a.ad0521 AS 分类编码,\n"
     + "                       t.AM0016 AS 单品数量, t.AC0014 AS 打包编号, t.AC0015 AS 打包规格, t.TC0149 AS 自定义指标1, t.TC0150 AS 自定义指标2, t.TC0151 AS 自定义指标3, \n"
    + "                      t.TC0152 AS 自定义指标4, t.TC0153 AS 自定义指标5, t.TC0154 AS 自定义指标6, t.TC0155 AS 自定义指标7, t.TC0156 AS 自定义指标8, t.TC0157 AS 自定义指标9, \n"
    + "                      a.AC0011 AS 产品编号, t.Objid AS 产品明细ID, a.TD1408 AS 产成品属性, t.rowver \n"
 + "FROM WFPUSER_T0301 AS a INNER JOIN WFPUSER_T0304 AS t ON a.TI0106 = t.TI0106  LEFT OUTER JOIN WFPCODE_TD0502 AS b ON a.TD0502 = b.Objname LEFT OUTER JOIN WFPUSER_T1301 AS c ON a.ad0521 = c.Objname where a.AB0002='True'";
             // Runs the query with no parameters. All values are already part of the SQL text.
             dt = ExecuteDataTable(strSql, null);

             // Returns the result of ExecuteDataTable unchanged.
             return dt;
         }
         /// <summary>
         /// 查询产品按等级价格的信息
         /// </summary>
         /// <param name="TC0186"></param>
         /// <param name="TC0013"></param>
         /// <returns></returns>
         public DataTable SelectAProductCustomerGradePrice(string TC0186, string TC0013)
         {
             // Placeholder; it is overwritten by the query result.
             DataTable dt = new DataTable();
             // The grade condition sits in the ON clause, so the detail row survives even when no
             // grade price exists. ifnull then turns a missing price into '0', and that falls back
             // to t.AM0010. For example, with no WFPUSER_T0314 row for the grade, 等级价格 is AM0010;
             // with TM0044 '12.5' it is 12.5. A stored '0' also falls back. Limit 40 caps
             // duplicate price rows for the same detail code.
             string strSql = "SELECT case ifnull(f2.TM0044,'0') when '0' then t.AM0010 else f2.TM0044 end	等级价格   "
               + " FROM WFPUSER_T0304 AS t  left join WFPUSER_T0314 f2 on t.[TC0013]=f2.[TC0013] and f2.TC0186='" + SqlText(TC0186) + "' where t.tc0013='" + SqlText(TC0013) + "'  Limit 40 offset 0";                   
             // Runs the query with no parameters. TC0186 and TC0013 are already embedded as
             // escaped literals.
             dt = ExecuteDataTable(strSql, null);

             // An empty table means no detail row has that TC0013.
             return dt;
         }
         /// <summary>
         /// 查询经销商按等级价格的信息
         /// </summary>
         /// <param name="ad0502"></param>
         /// <param name="TC0013"></param>
         /// <returns></returns>
         public DataTable SelectAProductDistributorGradePrice(string ad0502, string TC0013)
         {
             // Placeholder; it is overwritten by the query result.
             DataTable dt = new DataTable();
             // Mirrors SelectAProductCustomerGradePrice but reads WFPUSER_T0316 keyed by the
             // dealer code ad0502. The same rule applies: a missing price or a '0' price falls
             // back to t.AM0010.
             string strSql = "SELECT case ifnull(f2.TM0044,'0') when '0' then t.AM0010 else f2.TM0044 end	等级价格   "
               + " FROM WFPUSER_T0304 AS t  left join WFPUSER_T0316 f2 on t.[TC0013]=f2.[TC0013] and f2.ad0502='" + SqlText(ad0502) + "' where t.tc0013='" + SqlText(TC0013) + "'  Limit 40 offset 0";                   
             // Runs the query with no parameters. ad0502 and TC0013 are already embedded as
             // escaped literals.
             dt = ExecuteDataTable(strSql, null);

             // Returns one 等级价格 row per matching detail and price pair.
             return dt;
         }
         /// <summary>
         /// 保存产品筛选条件并返回固定行数
         /// </summary>
         /// <returns></returns>
         public DataTable SelectProductRowCount(string filter, string cpfl)
         {
             // The stored filter is read later by SelectAdminiProductInfo and
             // SelectDistributorProductInfo. Passing null here makes those calls throw on
             // cpfilter.Equals. Passing "" selects their unfiltered branch.
             this.cpfilter = filter;
             // The parameter has the same name as the field, so this. is needed to store it. The
             // value is embedded in the category test of both product branches.
             this.cpfl = cpfl;
             // No counting query runs. The table is built by hand with one untyped column named 行数
             // and a single row.
             DataTable dt = new DataTable();
             DataColumn dc = new DataColumn();
             dc.ColumnName = "行数";
             dt.Columns.Add(dc);
             DataRow dr = dt.NewRow();
             dt.Rows.Add(dr);
             // The value is stored as the string "500" in an untyped column, not as a number.
             dt.Rows[0][0] = "500";
             // The same fixed table is returned whatever the filter or category is.
             return dt;
         }
         /// <summary>
         /// 查询管理员所管理下的产品信息
         /// </summary>
         /// <returns></returns>
         public DataTable SelectAdminiProductInfo(int page_size, int page_num, bool showOutofStock)
         {
             // Parameter 110504001 decides how stock is shown: '实际数量' gives the number and '库存状态'
             // gives 有货/缺货. SelectParameterValue returns "" unless exactly one row matches, and
             // then every inner case yields NULL.
             string gstype = SqlText(btd0504.SelectParameterValue("110504001"));
             // Assigned in both branches below, so it is never returned unset.
             DataTable dt;
             // strSql2 holds the query without paging, and strSql adds Limit and offset to it.
             string strSql = "", strSql2 = "";
             // Only the exact empty string counts as no filter. A filter of spaces takes the
             // search branch and searches for those spaces.
             if (cpfilter.Equals(""))
             {
                 // Parameter 110504002 chooses the stock column: '台账库存' uses TN0010, '可销库存' uses
                 // TN0016, '实物库存' uses TN0014. For any other value, 库存数量 is NULL.
                 strSql2 = "SELECT c.Objjc AS 产品分类,b.Objjc AS 品牌,t.TC0013 AS 产品明细编号, a.EC0104 AS 产品品名, t.EC0123 AS 规格,t.AC2037 条形码, a.AC0012 AS 厂家货号,t.TD0522 产品状态,t.AM0010\t等级价格,a.AM0006 AS 市场价,a.AM0007 AS 建议零售价,case  '" + SqlText(this.btd0504.SelectParameterValue("110504002")) + "' \n"
+ "when '台账库存' then (case '" + gstype + "' when '实际数量' then TN0010 when '库存状态' then (case when TN0010>0 then '有货' else '缺货' end)end)\n"
+ " when '可销库存' then (case '" + gstype + "' when '实际数量' then TN0016 when '库存状态' then (case when TN0016>0 then '有货' else '缺货' end)end)\n"
+ "  when '实物库存' then (case '" + gstype + "' when '实际数量' then TN0014 when '库存状态' then (case when TN0014>0 then '有货' else '缺货' end)end)  end 库存数量,\n"                
+ " case  '" + SqlText(this.btd0504.SelectParameterValue("110504005")) + "' when '1' then TD0031 end 在途库存,\n"                
 + " t.AD0001 重量,"
 + " t.AC0534 AS 产品图片,case a.ab0002 when 'False' then '否' else '是' end  是否包装,a.am0008 包装费,a.am0009 毛重比例"
  + " FROM WFPUSER_T1301 AS c JOIN WFPUSER_T0301 AS a  ON a.ad0521 = c.Objname and ( c.objname='" + SqlText(cpfl) + "' or '全部'='" + SqlText(cpfl) + "') and a.AB0002='False' and c.ac0016 like '%" + SqlText(modelt0404.AC0016) + "%'  and a.AD0520='0' "
 + " JOIN WFPUSER_T0304 AS t ON a.TI0106 = t.TI0106 and t.tb0042 !='True'"
  + " left JOIN WFPCODE_TD0502 AS b ON a.TD0502 = b.Objname"
  + " left join WFPUSER_T0310 AS d on t.TC0013=d.TC0013 and d.AC0016='" + SqlText(modelt0404.AC0016) + "'";
                 // page_size is concatenated into the SQL as an integer. A negative value means no
                 // limit in SQLite.
                 strSql = strSql2 + " Limit " + page_size + " offset " + (page_num - 1) * page_size;

                 // Runs the category-only query for the requested page.
                 dt = ExecuteDataTable(strSql, null);
             }
             else
             {
                  // Here the category join is a left join and the category test sits in WHERE.
                  strSql2 = "SELECT c.Objjc AS 产品分类,b.Objjc AS 品牌,t.TC0013 AS 产品明细编号, a.EC0104 AS 产品品名, t.EC0123 AS 规格,t.AC2037 条形码, a.AC0012 AS 厂家货号,t.TD0522 产品状态,"
                    + "t.AM0010\t等级价格,"
                   + "a.AM0006 AS 市场价,"
                   + "a.AM0007 AS 建议零售价,"
                   + "case  '" + SqlText(this.btd0504.SelectParameterValue("110504002")) + "' "
                   + " when '台账库存' then (case '" + gstype + "' when '实际数量' then TN0010 when '库存状态' then (case when TN0010>0 then '有货' else '缺货' end)end)"
                   + "  when '可销库存' then (case '" + gstype + "' when '实际数量' then TN0016 when '库存状态' then (case when TN0016>0 then '有货' else '缺货' end)end)"
                   + " when '实物库存' then (case '" + gstype + "' when '实际数量' then TN0014 when '库存状态' then (case when TN0014>0 then '有货' else '缺货' end)end)  end 库存数量,"
                  + " case  '" + SqlText(this.btd0504.SelectParameterValue("110504005")) + "' when '1' then TD0031 end 在途库存,\n"
                 + "  t.AD0001 重量," + " t.AC0534 AS 产品图片,case a.ab0002 when 'False' then '否' else '是' end  是否包装,a.am0008 包装费,a.am0009 毛重比例"
                   + " FROM         WFPUSER_T0304 AS t JOIN WFPUSER_T0301 AS a ON a.TI0106 = t.TI0106 and t.tb0042 !='True' and a.AD0520='0' "
                   + "  left join WFPUSER_T1301 AS c ON a.ad0521 = c.Objname and a.AB0002='False' and c.ac0016 like '%" + SqlText(modelt0404.AC0016) + "%' "
                   + "  left JOIN WFPCODE_TD0502 AS b ON a.TD0502 = b.Objname "
                   + " left join WFPUSER_T0310 AS d on t.TC0013=d.TC0013 and d.AC0016='" + SqlText(modelt0404.AC0016) + "'"
                   + " where (( c.objname='" + SqlText(cpfl) + "' or '全部'='" + SqlText(cpfl) + "') and c.ac0016 like '%" + SqlText(modelt0404.AC0016) + "%' and AI0520='0' and TD0521!='原料') and "
               + "(LOWER(t.AC2037) like '%" + SqlText(cpfilter.ToLower()) + "%' or LOWER(a.EC0104) like '%" + SqlText(cpfilter.ToLower())
                 + "%' or LOWER(a.Objpy)  like '%" + SqlText(cpfilter.ToLower()) + "%' or LOWER(t.EC0123)  like '%" + SqlText(cpfilter.ToLower())
                 + "%' or  LOWER(t.TC0013) = '" + SqlText(cpfilter.ToLower()) + "' or  LOWER(a.AC0012) like '%" + SqlText(cpfilter.ToLower()) + "%' ) ";
                 // Paging example: page_size 20 with page_num 3 gives "Limit 20 offset 40", and
                 // page_num 1 gives offset 0. The search matches the lowercased filter as a
                 // substring of barcode, name, pinyin code, specification and factory number, and
                 // exactly against the lowercased TC0013.
                 strSql = strSql2 + " Limit " + page_size + " offset " + (page_num - 1) * page_size;
                 // Runs the filtered query for the requested page.
                 dt = ExecuteDataTable(strSql, null);
             }
             // Returns a single page. The fixed "500" from SelectProductRowCount is not checked
             // against it.
             return dt;
         }
         /// <summary>
         /// 查询经销商拥有的产品
         /// </summary>
         /// <param name="page_size"></param>
         /// <param name="page_num"></param>
         /// <param name="showOutofStock"></param>
         /// <returns></returns>
         public DataTable SelectDistributorProductInfo(int page_size, int page_num, bool showOutofStock)
         {
             // Read once before the branches so both branches embed the same display mode.
             string gstype = SqlText(btd0504.SelectParameterValue("110504001"));
             DataTable dt;
             // ec0139 starts empty and stays empty when the lookup below finds nothing.
             string strSql = "", ec0139 = "", strSql2 = "";
             // This method looks up the dealer's ec0139 first, and the brand exclusion join
             // depends on it. If no row matches, ec0139 stays "", and f1 only matches rows whose
             // stored ec0139 is also ''.
             strSql = "select ec0139 from wfpuser_t0102 where LOWER(ac0001)='" + SqlText(this.modelt0404.EC0139.ToLower()) + "'";
             // Lowercasing both the column and the model value makes the account match
             // case-insensitive.
             dt = ExecuteDataTable(strSql, null);
             // Only the first row's first column is used. A NULL value becomes "" through
             // ToString.
             if (dt != null && dt.Rows.Count > 0) ec0139 = dt.Rows[0][0].ToString();
             // modelt0404.EC0139 is lowercased above, so it must be non-null before this method
             // runs.
             if (cpfilter.Equals(""))
             {
                 // 等级价格 uses the dealer's own price from WFPUSER_T0316 (joined on AD0502) and
                 // falls back to t.AM0010 when there is none or it is '0'. 建议零售价 here comes from
                 // t.AM0010, not a.AM0007.
                 strSql2 = "SELECT c.Objjc AS 产品分类,b.Objjc AS 品牌,t.TC0013 AS 产品明细编号, a.EC0104 AS 产品品名, t.EC0123 AS 规格,t.AC2037 条形码, a.AC0012 AS 厂家货号,t.TD0522 产品状态, case ifnull(f2.TM0044,'0') when '0' then t.AM0010 else f2.TM0044 end 等级价格,"
                   + " a.AM0006 AS 市场价,"
                   + "t.AM0010 AS 建议零售价,"
                   + "case  '" + SqlText(this.btd0504.SelectParameterValue("110504002")) + "' \n"
                   + " when '台账库存' then (case '" + gstype + "' when '实际数量' then TN0010 when '库存状态' then (case when TN0010>0 then '有货' else '缺货' end)end)\n"
                   + "  when '可销库存' then (case '" + gstype + "' when '实际数量' then TN0016 when '库存状态' then (case when TN0016>0 then '有货' else '缺货' end)end)\n"
                   + "  when '实物库存' then (case '" + gstype + "' when '实际数量' then TN0014 when '库存状态' then (case when TN0014>0 then '有货' else '缺货' end)end)  end 库存数量,\n"
           + " case  '" + SqlText(this.btd0504.SelectParameterValue("110504005")) + "' when '1' then TD0031 end 在途库存,\n"
           + "  t.AD0001 重量," + " t.AC0534 AS 产品图片,case a.ab0002 when 'False' then '否' else '是' end  是否包装, a.am0008 包装费,a.am0009 毛重比例"
                   + "  FROM         WFPUSER_T1301 AS c JOIN WFPUSER_T0301 AS a "
                   + "  ON a.ad0521 = c.Objname and ( c.objname='" + SqlText(cpfl) + "' or '全部'='" + SqlText(cpfl) + "') and a.AB0002='False' and c.ac0016 like '%" + SqlText(modelt0404.AC0016) + "%' " + " and a.AD0520='0' "
            + "  join WFPUSER_T0304 AS t ON a.TI0106 = t.TI0106 and t.tb0042 !='True'"
                  + " left JOIN WFPCODE_TD0502 AS b ON a.TD0502 = b.Objname "
                  + " left join WFPUSER_T0107 f1 on b.[Objname]=f1.AD0506 and f1.ec0139='" + SqlText(ec0139) + "' "
                    + " left join WFPUSER_T0316 f2 on t.[TC0013]=f2.[tc0013] and f2.ad0502='" + SqlText(modelt0404.AD0502) + "' "
                   + " left join WFPUSER_T0310 AS d on t.TC0013=d.TC0013 and d.AC0016='" + SqlText(modelt0404.AC0016) + "'"
               + " where f1.objid is null ";
                 // The left join f1 followed by "f1.objid is null" keeps only rows whose brand has
                 // no WFPUSER_T0107 entry for this dealer's ec0139. Brands listed there for the
                 // dealer are hidden.
                 strSql = strSql2 + " Limit " + page_size + " offset " + (page_num - 1) * page_size;
                 // Runs the unfiltered dealer query for the requested page.
                 dt = ExecuteDataTable(strSql, null);
             }
             else if (!cpfilter.Equals(""))
             {
                 // The filtered dealer query adds the same brand exclusion and the same text
                 // search as SelectAdminiProductInfo. The category test moves from the join into
                 // WHERE alongside the search.
                 strSql2 = "SELECT c.Objjc AS 产品分类,b.Objjc AS 品牌,t.TC0013 AS 产品明细编号, a.EC0104 AS 产品品名,t.EC0123 AS 规格,t.AC2037 条形码, a.AC0012 AS 厂家货号,t.TD0522 产品状态,case ifnull(f2.TM0044,'0') when '0' then t.AM0010 else f2.TM0044 end	等级价格,"
          + "a.AM0006 AS 市场价,"
          + "t.AM0010 AS 建议零售价,"
         + "case  '" + SqlText(this.btd0504.SelectParameterValue("110504002")) + "' \n"
         + " when '台账库存' then (case '" + gstype + "' when '实际数量' then TN0010 when '库存状态' then (case when TN0010>0 then '有货' else '缺货' end)end)\n"
         + "  when '可销库存' then (case '" + gstype + "' when '实际数量' then TN0016 when '库存状态' then (case when TN0016>0 then '有货' else '缺货' end)end)\n"
         + "  when '实物库存' then (case '" + gstype + "' when '实际数量' then TN0014 when '库存状态' then (case when TN0014>0 then '有货' else '缺货' end)end)  end 库存数量,\n"
       + "  case  '" + SqlText(this.btd0504.SelectParameterValue("110504005")) + "' when '1' then TD0031 end 在途库存,\n  t.AD0001 重量, "
              + "  t.AC0534 AS 产品图片,case a.ab0002 when 'False' then '否' else '是' end  是否包装, a.am0008 包装费,a.am0009 毛重比例"
                  + " FROM         WFPUSER_T0304 AS t JOIN WFPUSER_T0301 AS a  ON a.TI0106 = t.TI0106 and t.tb0042 !='True' and a.AD0520='0' "
                + "  left join WFPUSER_T1301 AS c ON a.ad0521 = c.Objname and a.AB0002='False' and c.ac0016  like '%" + SqlText(modelt0404.AC0016) + "%' "
                   + " left JOIN WFPCODE_TD0502 AS b ON a.TD0502 = b.Objname "
                   + " left join WFPUSER_T0107 f1 on b.[Objname]=f1.AD0506 and f1.ec0139='" + SqlText(ec0139) + "' "
                    + " left join WFPUSER_T0316 f2 on t.[TC0013]=f2.[tc0013] and f2.ad0502='" + SqlText(modelt0404.AD0502) + "' "
                     + " left join WFPUSER_T0310 AS d on t.TC0013=d.TC0013 and d.AC0016='" + SqlText(modelt0404.AC0016) + "'"
                + "  where (( c.objname='" + SqlText(cpfl) + "' or '全部'='" + SqlText(cpfl) + "') and c.ac0016 like '%" + SqlText(modelt0404.AC0016) + "%' and AI0520='0' and TD0521!='原料') and (f1.objid is null) and (LOWER(t.AC2037) like '%" + SqlText(cpfilter.ToLower()) + "%' or LOWER(a.EC0104) like '%" + SqlText(cpfilter.ToLower())
                 + "%' or LOWER(a.Objpy)  like '%" + SqlText(cpfilter.ToLower()) + "%' or LOWER(t.EC0123)  like '%" + SqlText(cpfilter.ToLower())
                 + "%' or  LOWER(t.TC0013) = '" + SqlText(cpfilter.ToLower()) + "' or  LOWER(a.AC0012) like '%" + SqlText(cpfilter.ToLower())
                 + "%')";
                 // Same paging arithmetic as the other queries: offset is (page_num - 1) *
                 // page_size.
                 strSql = strSql2 + " Limit " + page_size + " offset " + (page_num - 1) * page_size;
                 // Runs the filtered dealer query for the requested page.
                 dt = ExecuteDataTable(strSql, null);
             }
             // dt holds the page query result here, not the ec0139 lookup, because both branches
             // reassign it.
             return dt;
         }
         /// <summary>
         /// 保存套装筛选条件并返回固定行数
         /// </summary>
         /// <returns></returns>
         public DataTable SelectSuitRowCount(string filter, string tzfl)
         {
             // tzfilter must be non-null before SelectSuitInfo runs. "" selects its unfiltered
             // branch.
             this.tzfilter = filter;
             // Stored for SelectSuitInfo's category test. '全部' disables that test.
             this.tzfl = tzfl;
             // Builds the same one-row table as SelectProductRowCount. No query runs.
             DataTable dt = new DataTable();
             DataColumn dc = new DataColumn();
             dc.ColumnName = "行数";
             dt.Columns.Add(dc);
             DataRow dr = dt.NewRow();
             dt.Rows.Add(dr);
             // Fixed string value, as in SelectProductRowCount.
             dt.Rows[0][0] = "500";

             // Returns the hand-built table.
             return dt;
         }
         /// <summary>
         /// 查询套装信息
         /// </summary>
         /// <returns></returns>
         public DataTable SelectSuitInfo(int page_size, int page_num, bool showOutofStock)
         {
             // Read once so both suit branches embed the same display mode.
             string gstype = SqlText(btd0504.SelectParameterValue("110504001"));
             DataTable dt;
             // ec0139 stays "" when no account row matches.
             string strSql = "", ec0139 = "", strSql2 = "";
             // Same case-insensitive account lookup as SelectDistributorProductInfo. It needs
             // modelt0404.EC0139 to be non-null.
             strSql = "select ec0139 from wfpuser_t0102 where LOWER(ac0001)='" + SqlText(this.modelt0404.EC0139.ToLower()) + "'";
             dt = ExecuteDataTable(strSql, null);
             // Only the first value is kept. A NULL column becomes "".
             if (dt != null && dt.Rows.Count > 0) ec0139 = dt.Rows[0][0].ToString();
             // Suits are rows with a.AD0520='1'. The product queries use '0'.
             if (tzfilter.Equals(""))
             {
                 // Here t is left-joined, so a suit header without detail rows still appears, with
                 // NULL detail and price columns. The category and '全部' test sits in the inner
                 // join's ON clause, and brand exclusion uses f1 as in the dealer query.
                 strSql2 = "SELECT c.Objjc AS 产品分类,b.Objjc AS 品牌,t.TC0013 AS 产品明细编号, a.EC0104 AS 产品品名, t.EC0123 AS 规格,t.AC2037 条形码, a.AC0012 AS 厂家货号,t.TD0522 产品状态,case ifnull(f2.TM0044,'0') when '0' then t.AM0010 else f2.TM0044 end	等级价格,"
                  + "a.AM0006 AS 市场价,"
                + "a.AM0007 AS 建议零售价,"
                   + "case  '" + SqlText(this.btd0504.SelectParameterValue("110504002")) + "' "
                   + " when '台账库存' then (case '" + gstype + "' when '实际数量' then TN0010 when '库存状态' then (case when TN0010>0 then '有货' else '缺货' end)end)"
                   + "  when '可销库存' then (case '" + gstype + "' when '实际数量' then TN0016 when '库存状态' then (case when TN0016>0 then '有货' else '缺货' end)end)"
                   + " when '实物库存' then (case '" + gstype + "' when '实际数量' then TN0014 when '库存状态' then (case when TN0014>0 then '有货' else '缺货' end)end)  end 库存数量,"
                  + " case  '" + SqlText(this.btd0504.SelectParameterValue("110504005")) + "' when '1' then TD0031 end 在途库存,\n"
           + "  t.AD0001 重量," + " t.AC0534 AS 产品图片,case a.ab0002 when 'False' then '否' else '是' end  是否包装,a.am0008 包装费,a.am0009 毛重比例"
                  + "  FROM WFPUSER_T1301 AS c JOIN WFPUSER_T0301 AS a  ON a.ad0521 = c.Objname and ( c.objname='" + SqlText(this.tzfl) + "' or '全部'='" + SqlText(this.tzfl) + "') and a.AD0520='1' and c.ac0016 like '%" + SqlText(modelt0404.AC0016) + "%' "
                   + "  left JOIN   WFPUSER_T0304 AS t ON a.TI0106 = t.TI0106 and t.tb0042 !='True' left JOIN   WFPCODE_TD0502 AS b ON a.TD0502 = b.Objname "
                     + " left join WFPUSER_T0107 f1 on b.[Objname]=f1.AD0506 and f1.ec0139='" + SqlText(ec0139) + "' "
                    + " left join WFPUSER_T0316 f2 on t.[TC0013]=f2.[tc0013] and f2.ad0502='" + SqlText(modelt0404.AD0502) + "' "
                   + "left join  WFPUSER_T0310 AS d on t.TC0013=d.TC0013 and d.AC0016='" + SqlText(modelt0404.AC0016) + "'"
               + " where f1.objid is null ";
                 // Same paging: page_size 10 with page_num 2 gives "Limit 10 offset 10".
                 strSql = strSql2 + " Limit " + page_size + " offset " + (page_num - 1) * page_size;
                 // Runs the unfiltered suit query for the requested page.
                 dt = ExecuteDataTable(strSql, null);
             }
             else
             {
                 // Unlike the other branches, this query selects no 等级价格 column. It joins brand
                 // and category with inner joins, so rows without a brand or category are dropped.
                 // 是否包装 is derived from a.AD0520, so it always reads 是.
                 strSql2 = "SELECT c.Objjc AS 产品分类,b.Objjc AS 品牌,t.TC0013 AS 产品明细编号, a.EC0104 AS 产品品名, t.EC0123 AS 规格,t.AC2037 条形码, a.AC0012 AS 厂家货号,t.TD0522 产品状态,"
                           + "a.AM0006 AS 市场价,"
                           + "a.AM0007 AS 建议零售价,"
                   + "case  '" + SqlText(this.btd0504.SelectParameterValue("110504002")) + "' "
                   + " when '台账库存' then (case '" + gstype + "' when '实际数量' then TN0010 when '库存状态' then (case when TN0010>0 then '有货' else '缺货' end)end)"
                   + "  when '可销库存' then (case '" + gstype + "' when '实际数量' then TN0016 when '库存状态' then (case when TN0016>0 then '有货' else '缺货' end)end)"
                   + " when '实物库存' then (case '" + gstype + "' when '实际数量' then TN0014 when '库存状态' then (case when TN0014>0 then '有货' else '缺货' end)end)  end 库存数量,"
                  + " case  '" + SqlText(this.btd0504.SelectParameterValue("110504005")) + "' when '1' then TD0031 end 在途库存,\n"
           + "  t.AD0001 重量, " + "t.AC0534 AS 产品图片,case a.AD0520 when 'False' then '否' else '是' end  是否包装,a.am0008 包装费,a.am0009 毛重比例"
                           + "  FROM WFPUSER_T0304 AS t INNER JOIN WFPUSER_T0301 AS a ON a.TI0106 = t.TI0106  and a.AD0520='1' and t.tb0042 !='True'"
                       + " JOIN WFPCODE_TD0502 AS b ON a.TD0502 = b.Objname"
                     + " JOIN WFPUSER_T1301 AS c ON a.ad0521 = c.Objname and c.ac0016 like '%" + SqlText(modelt0404.AC0016) + "%' "
                      + " left join WFPUSER_T0107 f1 on b.[Objname]=f1.AD0506 and f1.ec0139='" + SqlText(ec0139) + "' "
                       + "left join  WFPUSER_T0310 AS d on t.TC0013=d.TC0013 and d.AC0016='" + SqlText(modelt0404.AC0016) + "'"
                            + "  where "
                  + " (( c.objname='" + SqlText(tzfl) + "' or '全部'='" + SqlText(tzfl) + "') and c.ac0016 like '%" + SqlText(modelt0404.AC0016) + "%' and AI0520='1' and TD0521!='原料') " + " and (f1.objid is null) and ( LOWER(t.AC2037) like '%" + SqlText(tzfilter.ToLower()) + "%' or a.EC0104 like '%" + SqlText(tzfilter.ToLower()) + "%' or LOWER(a.Objpy)  like '%" + SqlText(tzfilter.ToLower()) + "%' or LOWER(t.EC0123)  like '%" + SqlText(tzfilter.ToLower()) + "%' or  LOWER(t.TC0013) = '" + SqlText(tzfilter.ToLower()) + "' or  LOWER(a.AC0012) like '%" + SqlText(tzfilter.ToLower()) + "%') ";
                 // In this search, a.EC0104 is compared without LOWER while the filter is
                 // lowercased. The other searched columns are lowercased before LIKE.
                 strSql = strSql2 + " Limit " + page_size + " offset " + (page_num - 1) * page_size;
                 // Runs the filtered suit query for the requested page.
                 dt = ExecuteDataTable(strSql, null);
             }
             // Returns the page from whichever branch ran.
             return dt;
         }
    }
}
