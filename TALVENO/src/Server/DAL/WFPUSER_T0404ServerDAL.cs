/*
 * Each method adds named values to the inherited parm collection, and for two methods also sets
 * updata to the caller's DataSet. It then calls WTSelectDataSet with a fixed name string and
 * returns that DataSet unchanged.
 */
using System.Data;
using TALVENO.Helper;

/// <summary>
/// 生产业务ServerDAL多表查询接口。
/// </summary>
namespace TALVENO.Server.DAL
{
    ///<summary>
    ///WFPUSER_Purchase生产业务查询。
    /// </summary>
    public class WFPUSER_T0404ServerDAL : DataConnectionServerDAL
    {
        ///<summary>
        ///查询 生产检验单
        /// </summary>
        /// <param name="ksrq">开始日期</param>
        /// <param name="jsrq">结束日期</param>
        /// <returns></returns>
        public DataSet SelectInspectionOrder(string ksrq,string jsrq)
        {
            // A null ksrq throws at ToString before anything is added; a null jsrq throws after
            // 开始日期 is already in parm.
            parm.Add("开始日期", ksrq.ToString());
            parm.Add("结束日期", jsrq.ToString());
            return WTSelectDataSet("WT_USR_T1008_02");
        }
        /// <summary>
        /// 订单处理
        /// </summary>
        /// <returns></returns>
        public DataSet SelectNewOrderAC0018()
        {
            // The logged-in user from EdbPublic.loginuser is passed under the WFPUSER key.
            parm.Add("WFPUSER", EdbPublic.loginuser);
            return WTSelectDataSet("WT_USR_T0904_22_1");
        }


        public DataSet AddOrders(DataSet myst1)
        {
            // updata is assigned before the call so the inherited state holds myst1 when
            // WTSelectDataSet runs.
            updata = myst1;
            parm.Add("WFPUSER", EdbPublic.loginuser);
            return WTSelectDataSet("WT_USR_T0904_98");
        }
        /// <summary>
        /// Same steps as AddOrders; only the name passed to WTSelectDataSet differs.
        /// </summary>
        public DataSet CalculateFreight(DataSet myst1)
        {
            updata = myst1;
            parm.Add("WFPUSER", EdbPublic.loginuser);
            return WTSelectDataSet("WT_USR_T0904_111");
        }
        /// <summary>
        /// 查询公司相关信息
        /// </summary>
        /// <returns></returns>
        ///
        public DataSet GetInfo()
        {
            // No values are added to parm before this call.
            return WTSelectDataSet("WT_USR_A0401_02");
        }
    }
}
