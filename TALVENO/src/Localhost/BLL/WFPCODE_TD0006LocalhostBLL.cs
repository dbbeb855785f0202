/*
 * Passes logistics-company list queries straight to a WFPCODE_TD0006LocalhostDAL created with this
 * object and returns the DataTable unchanged. None of the three query methods assign Err, so it
 * keeps whatever a caller last set.
 */
using System.Data;
using TALVENO.Localhost.DAL;

namespace TALVENO.Localhost.BLL
{
	/// <summary>
	/// WFPCODE_TD0006LocalhostBLL
	/// </summary>
	public class WFPCODE_TD0006LocalhostBLL
	{

        /// <summary>
        /// One DAL instance per BLL object, shared by all three queries.
        /// </summary>
        private WFPCODE_TD0006LocalhostDAL Dal = new WFPCODE_TD0006LocalhostDAL();
		string err = "";
		public string Err
		{
			get { return err; }
			set
			{
				// The setter skips the assignment when the value is unchanged.
				if (err == value) return;
				err = value;
			}
		}

        /// <summary>
        ///物流公司表——物流公司列表查询
        /// </summary>
        public DataTable SelectLogisticsList()
        {
            return Dal.SelectLogisticsList();
        }

        /// <summary>
        /// 物流公司表——物流列表查询(用户名)
        /// </summary>
        /// <param name="_userName"></param>
        /// <returns></returns>
        public DataTable SelectLogisticsListByUserName(string _userName)
        {
            // The user name goes to the DAL as given; any case handling or quoting happens there.
            return Dal.SelectLogisticsListByUserName(_userName);
        }
        /// <summary>
        /// 物流公司表——物流公司列表查询
        /// </summary>
        /// <returns>物流公司信息(objname:物流公司名称)</returns>
        public DataTable SelectDistributorsLogisticsList()
        {
            return Dal.SelectDistributorsLogisticsList();
        }
	}
}
