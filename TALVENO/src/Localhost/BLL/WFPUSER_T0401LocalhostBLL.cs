using System;
using System.Data;

namespace TALVENO.Localhost.BLL
{
    public class WFPUSER_T0401LocalhostBLL
    {
        #region 变量
        /// <summary>
        /// 错误内容
        /// </summary>
        private string err = "";
        #endregion
        /// <summary>
        /// 错误内容属性
        /// </summary>
        public string Err
        {
            get { return err; }
            // Setting the same text again is a no-op.
            set
            {
                if (err == value)
                    return;
                err = value;
            }
        }
        /// <summary>
        /// The login name decides the rights. An "zendazo_a" login always gets admin rights,
        /// whatever user is passed.
        /// </summary>
        public DataTable SelectOperatorWarehouseInfo(string user)
        {
            DAL.WFPUSER_T0401LocalhostDAL aa = new DAL.WFPUSER_T0401LocalhostDAL();
            DataTable DT = new DataTable();
            // IndexOf is a substring test, so any login that contains the marker counts, not only
            // an exact name.
            if (TALVENO.Helper.ZendazoPublic.loginuser.IndexOf("zendazo_a") >= 0)
            {   
               DT= aa.SelectAdminiWarehouseRight();   
            }else if(TALVENO.Helper.ZendazoPublic.loginuser.IndexOf("zendazo_b") >= 0  && user.IndexOf("zendazo_b") >= 0)
            {    
                DT= aa.SelectStaffWarehouseRight(user);
            }else{
                DT= aa.SelectWarehouseRight(user);   
            }
            return DT;
        }
    }
}
