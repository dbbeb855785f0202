/*
 * Passes a waybill number, current user and query object name straight to a data-access object and
 * returns its DataSet unchanged. The data-access object's error text is copied into Err, so
 * callers check Err after the call rather than relying on the result.
 */
using System.Data;

namespace PelnoTix.Server.BLL
{
    internal class WT_USR_T1006_06ServerBll
    {
        #region Err 内部错误
        /// <summary>
        /// 内部错误
        /// </summary>
        private string err = "";

        /// <summary>
        /// 内部错误
        /// </summary>
        public string Err
        {
            get { return err; }
            set
            {
                if (err == value)
                    return;
                err = value;
            }
        }

        #endregion


        #region 根据快递运单号、当前用户  查询验货单头生成一整单数据  --快递号查询
        /// <summary>
        ///  根据快递运单号、当前用户  查询验货单头生成一整单数据
        /// </summary>

        /// <param name="expressWaybill">对应快递运单号</param>
        /// <param name="currentUser">当前用户</param>
        public DataSet SelectWT_USR_T1006_06(string objName, string expressWaybill, string currentUser)
        {
            // A new data-access object is made on every call, so no instance state carries over
            // from one query to the next.
            PelnoTix.Server.DAL.WT_USR_T1006_06ServerDal dal = new PelnoTix.Server.DAL.WT_USR_T1006_06ServerDal();
            DataSet ds = dal.GetWT_USR_T1006_06(objName, expressWaybill, currentUser);
            // Err is replaced on every call, so it reflects only the latest query.
            this.err = dal.err;
            return ds;
        }
        #endregion




    }

}
