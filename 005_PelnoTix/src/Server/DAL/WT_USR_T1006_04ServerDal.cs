/*
 * Runs a named select through the inherited data-connection helper. The caller's DataSet is first
 * placed in the inherited updata field and the current user is added as the CurrentUser parameter,
 * and only then is the select run.
 */
using System.Data;



namespace PelnoTix.Server.DAL
{
    /// <summary>
    /// 数据访问
    /// </summary>
    internal class WT_USR_T1006_04ServerDal : TALVENO.Server.DAL.DataConnectionServerDAL
    {
        #region 根据采购订单号、批次  检索检验标  --检验标查询

        /// <summary>
        /// 根据采购订单号、批次  检索检验标
        /// </summary>
        public DataSet GetWT_USR_T1006_04(string objName, DataSet ds, string currentUser)
        {
            this.updata = ds;

            parm.Add("CurrentUser", currentUser);
            return base.WTSelectDataSet(objName);
        }

        #endregion


    }
}
