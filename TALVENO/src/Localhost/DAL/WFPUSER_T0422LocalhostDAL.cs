/*
 * Builds freight queries as SQL text and runs them through the inherited ExecuteDataTable with no
 * parameters. String inputs go through EscapeSql, and result columns carry Chinese aliases that
 * readers of the tables must use.
 */
using System;
using System.Data;

namespace TALVENO.Localhost.DAL
{
    public class WFPUSER_T0422LocalhostDAL : SQLiteDBHelpLocalhostDAL
    {
        /// <summary>
        /// 查询客户协议运费
        /// </summary>
        /// <param name="AD0005">出发地省code</param>
        /// <param name="AD0002">出发地市code</param>
        /// <param name="AD0006">目的地市Code</param>
        /// <returns></returns>
        public DataTable SelectCustomerFreight(string AD0005, string AD0002, string AD0006)
        {
            DataTable dt;
            // Rows of WFPUSER_T0422 are joined to WFPUSER_T0424 rows whose origin codes match; the
            // destination and TC0351 filters apply to both tables together.
            string sql = "select a.objid,a.AI0016 首重,a.AI0017 续重,a.AM0026 首重运费,a.AM0027 续重运费,case runtype when 'True' then '是' else '否' end 是否阶段运费  from WFPUSER_T0422 a join WFPUSER_T0424 b on a.Objid=b.TI0034 and b.AD0005='"+EscapeSql(AD0005)+"' and b.AD0002='"+ EscapeSql(AD0002) +"' and a.AD0006='"+ EscapeSql(AD0006) +"' and TC0351='1'";
                dt = this.ExecuteDataTable(sql, null);
            return dt;
        }

        /// <summary>
        /// 查询默认运费
        /// </summary>
        /// <param name="AD0006">目的地市Code</param>
        /// <returns></returns>
        public DataTable SelectDefaultArea(string AD0006)
        {
            DataTable dt;
            string sql = "select a.objid,a.AI0016 首重,a.AI0017 续重,a.AM0026 首重运费,a.AM0027 续重运费,case runtype when 'True' then '是' else '否' end 是否阶段运费 from WFPUSER_T0422 a where TB0050='1' and a.AD0006='" + EscapeSql(AD0006) + "' and TC0351='1'";
                dt = this.ExecuteDataTable(sql, null);
            return dt;
        }

        public DataTable SelectStageWeight(string objid,decimal weight)
        {
            DataTable dt;
            // weight goes in as number text and is not escaped. A row matches when ti0035 <=
            // weight <= ti0036 after both are cast to integers, so weight 3.5 matches the band 3
            // to 5.
            string sql = "select ti0035 首重,ai0017 续重,tm0039 首重运费,tm0040 续重运费 FROM WFPUSER_T0423 WHERE ti0034='" + EscapeSql(objid) + "'  AND "+weight+">=CAST(ti0035 AS INT)  and "+weight+"<=CAST(ti0036 AS INT)";
                dt = this.ExecuteDataTable(sql, null);
            return dt;
        }

        private static string EscapeSql(string value)
        {
            // Doubling each quote keeps the value inside its '...' literal: O'Hare becomes
            // O''Hare. A null passes through, and concatenating null produces ''.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
