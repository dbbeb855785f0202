/*
 * Queries a work table for print groups, adding the logged-in user as the WFPUSER parameter before
 * the inherited WTSelectDataSet call.
 */
using TALVENO.Server.DAL;
using System.Data;
using TALVENO.Helper;

namespace QualeNo.Server.DAL
{
    /// <summary>
    /// 组织的服务器数据层
    /// </summary>
    public class WFPSYS_UserGroupServerDAL : DataConnectionServerDAL
    {
        /// <summary>
        /// 查询可用的组织列表
        /// </summary>
        /// <param name="WorkTableName"></param>
        /// <returns></returns>
        public DataSet SelectPrintGroup(string WorkTableName)
        {
            parm.Add("WFPUSER", ZendazoPublic.loginuser);

            return WTSelectDataSet(WorkTableName);
        }
    }
}
