/*
 * Looks up packers by operator name. The name is added to the inherited parameter collection, then
 * the inherited WTSelectDataSet runs the named command and its DataSet is returned.
 */
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using TALVENO.Server.DAL;

namespace PelnoTix.Server.DAL
{
    /// <summary>
    /// 包装台终端用户信息表管理类
    /// </summary>
    class WFPSYS_UserServerDAL : DataConnectionServerDAL
    {
        #region 公共方法
        /// <summary>
        /// 查询指定仓库的已经包装的人员列表
        /// </summary>
        /// <returns></returns>
        public DataSet GetPackedParticipan(string userName)
        {
            // A null userName throws NullReferenceException here, before any query runs.
            parm.Add("WFPUSER", userName.ToString());//	记录操作终端员工姓名
            return WTSelectDataSet("WT_USR_T1008_03");
        }
        #endregion
    }
}
