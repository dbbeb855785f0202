/*
 * Queries work table WT_USR_T0934_51 by order through WFPUSER_T0502ServerDAL and keeps the DAL's
 * error text in Err.
 */
using System.Data;

using TALVENO.Helper;

namespace QualeNo.Server.BLL
{
    /// <summary>
    /// 物流单打印模板类
    /// </summary>
    public class WFPUSER_T0502ServerBLL
    {


        
        private string err = "";
        /// <summary>
        /// 执行过程中的错误记录
        /// </summary>
        public string Err
        {
            get { return err; }
            set
            {
                if (err == value) return;
                err = value;

            }
        }

        private string WorkTableName1 = "WT_USR_T0934_51";

        /// <summary>
        /// 根据发货订单编号读取物流编码
        /// </summary>
        /// <param name="Order">发货订单编号，如果为“”则取全部的默认记录</param>
        /// <returns></returns>
        public DataSet SelectListByOrder(string Order)
        {
            DataSet ds=null;
            // A new DAL is created for each call, and Err is overwritten with its err every time,
            // so Err always reflects the latest query.
            QualeNo.Server.DAL.WFPUSER_T0502ServerDAL sd = new QualeNo.Server.DAL.WFPUSER_T0502ServerDAL();
            ds=sd.SelectListByOrder(WorkTableName1, Order);

            Err = sd.err;

            return ds;
        
        }

}
}
