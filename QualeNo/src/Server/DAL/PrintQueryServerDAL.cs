/*
 * Thin query wrappers: each adds any inputs to the inherited parm collection, then runs
 * WTSelectDataSet on the given work table.
 */
namespace QualeNo.Server.DAL
{
    using TALVENO.Server.DAL;
    using System.Data;

    public class PrintQueryServerDAL : DataConnectionServerDAL
    {
        public DataSet CreateQueryValue(string strTBName, string sql)
        {
            // The whole batch text goes in under the key "sql" before the select runs.
            parm.Add("sql", sql);
            return WTSelectDataSet(strTBName);
        }

        public DataSet SelectMenuList(string strTBName)
        {
            return WTSelectDataSet(strTBName);
        }

        public DataSet SelectQuery(string strTBName)
        {
            return WTSelectDataSet(strTBName);
        }
    }
}
