/*
 * Turns a table of consumed packaging materials into a delivery order. The caller's table is
 * wrapped in a new DataSet and stored in the inherited updata field, and the operator name goes
 * into the inherited parameters. The inherited WTSelectDataSet then runs the named command, and
 * its DataSet is returned.
 */
using System.Data.SqlClient;
using System.Data;
using TALVENO.Server.DAL;

namespace PelnoTix.Server.DAL
{
    /// <summary>
    /// 包装台终端产品消耗的包材数量信息表管理类
    /// </summary>
    class WFPUSER_T0426ServerDAL : DataConnectionServerDAL
    {
        #region 公共方法
        /// <summary>
        /// 用来生成出库单
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="userName"></param>
        /// <returns></returns>
        public DataSet  AddDeliveryOrderInfo(DataTable dt, string userName)
        {
            DataSet ds=new DataSet();

            // A copy is added because a DataTable can belong to only one DataSet, and adding the
            // caller's table directly throws if it already has one. It also leaves the caller's
            // table unchanged.
            ds.Tables.Add(dt.Copy());
            // Set before the query call, together with the operator parameter below.
            updata = ds;
            parm.Add("wfpuser",userName);//	记录操作终端员工姓名

            return WTSelectDataSet("WT_USR_T1008_24");   
        
        }
        #endregion
    }
}
