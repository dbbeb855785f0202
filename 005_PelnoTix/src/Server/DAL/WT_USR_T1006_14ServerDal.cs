/*
 * Queries ranking data through the inherited select helper, passing the user name as the userName
 * parameter and using the given table name as the query object name.
 */
using System.Data;

namespace PelnoTix.Server.DAL
{
    /// <summary>
    /// 数据访问
    /// </summary>
    internal class WT_USR_T1006_14ServerDal : TALVENO.Server.DAL.DataConnectionServerDAL
    {
        #region 根据用户名  查询验货排名

        /// <summary>
        /// 根据用户名  查询验货排名
        /// </summary>
        public DataSet GetWT_USR_T1006_14(string userNames, string WorkingTableName)
        {
            parm.Add("userName", userNames);
            return base.WTSelectDataSet(WorkingTableName);
        }

        #endregion
    }
}
