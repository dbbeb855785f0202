/*
 * Passes customer queries straight through to the local data-access class and returns its tables
 * unchanged.
 */
using System.Data;
using TALVENO.MODEL;
using TALVENO.Localhost.DAL;

namespace TALVENO.Localhost.BLL
{
    public class WFPUSER_C1103LocalhostBLL
    {
        /// <summary>
        /// err changes only through the Err setter; the query methods here leave it untouched.
        /// </summary>
        private string err = "";
        private WFPUSER_C1103LocalhostDAL Dal = new WFPUSER_C1103LocalhostDAL();
        #region 属性
        public string Err
        {
            set
            {
                if (err == value)
                    return;
                err = value;
            }
            get
            {
                return err;
            }
        }
        #endregion

        /// <summary>
        /// 获取客户信息
        /// </summary>
        /// <returns></returns>
        public DataTable SelectCustomerInfoTop(string fielder, int number)
        {
            // fielder and number go to the DAL as given, and this layer adds no checks or
            // defaults.
            return Dal.SelectCustomerInfoTop(fielder, number);
        }

        /// <summary>
        /// 基于操作员权限的常用联系人
        /// </summary>
        /// <param name="fielder"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        public DataTable SelectCustomerInfoTopByUser(string fielder, int number)
        {
            return Dal.SelectCustomerInfoTopByUser(fielder, number);
        }

        /// <summary>
        /// 基于操作员权限查询显示的客户
        /// </summary>
        /// <returns></returns>
        public DataTable SelectIsDisplayCustomersByUser()
        {
            // The new empty table is replaced by whatever the DAL returns.
            DataTable dt = new DataTable();
            dt = Dal.SelectIsDisplayCustomersByUser();
            return dt;
        }
    }
}
