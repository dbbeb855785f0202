/*
 * Forwards shop-number queries to a WFPUSER_T0527LocalhostDAL held for the object's lifetime.
 * SelectShopInfo lets the DAL pick the logged-in user, while SelectShopInfoByUserName takes the
 * user from the caller.
 */
using System.Data;
using TALVENO.Localhost.DAL;

namespace TALVENO.Localhost.BLL
{
	/// <summary>
	/// WFPUSER_T0527LocalhostBLL
	/// </summary>
	public class WFPUSER_T0527LocalhostBLL
	{
        private WFPUSER_T0527LocalhostDAL Dal = new WFPUSER_T0527LocalhostDAL();
		string err = "";
		public string Err
		{
			get { return err; }
			set
			{
				if (err == value) return;
				err = value;
			}
		}
        /// <summary>
        /// 查询店铺编号
        /// </summary>
        public DataTable SelectShopInfo()
        {
             // Returns the DAL table as is; Err is not touched here.
             return Dal.SelectShopInfo();
        }
        /// <summary>
        /// 查询店铺编号(根据用户名查)
        /// </summary>
        public DataTable SelectShopInfoByUserName(string _userName)
        {
            return Dal.SelectShopInfoByUserName(_userName);
        }
	}
}
