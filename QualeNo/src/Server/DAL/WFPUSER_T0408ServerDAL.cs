using TALVENO.Server.DAL;
using System.Data;
namespace QualeNo.Server.DAL
{
    /// <summary> 
    /// 订单明细表
    /// </summary>
    public class WFPUSER_T0408ServerDAL : DataConnectionServerDAL
    {
        /// <summary>
        /// 查询订单明细
        /// </summary>
        /// <param name="WorkTableName"></param>
        /// <returns></returns>
        public DataSet SelectOrderDetailsByOrderNumber(string WorkTableName, string OrderNumber)
        {
            // Unlike the other queries here, this passes only the order number, with no user, and
            // uses MIDETOR_SYS_ExeWTSelectSQLOut.
            parm.Add("订单编号", OrderNumber);

            return MIDETOR_SYS_ExeWTSelectSQLOut(WorkTableName);

        }
    }
}
