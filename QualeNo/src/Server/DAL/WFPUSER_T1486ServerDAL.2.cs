/*
 * Queries the print log from a work table for the logged-in user, passing the row limit as the 条数
 * parameter.
 */
using TALVENO.Server.DAL;
using System.Data;
using TALVENO.Helper;

namespace QualeNo.Server.DAL
{
    /// <summary>
    /// 发货单日志表
    /// </summary>
    public class WFPUSER_T1486ServerDAL : DataConnectionServerDAL
    {
        /// <summary>
        /// 查询发货日志显示
        /// </summary>
        /// <param name="WorkTableName"></param>
        /// <param name="topcount">查询前多少条</param>
        /// <returns></returns>
        public DataSet SelectPrintLog(string WorkTableName, string topcount)
        {
            parm.Add("WFPUSER", ZendazoPublic.loginuser);
            // topcount is passed on as an unchecked string, so its format is left to the server.
            parm.Add("条数", topcount);
            DataSet ds = WTSelectDataSet(WorkTableName);
            return ds;
        }
    }
}
