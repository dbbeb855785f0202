/*
 * Loads the distributors visible to the logged-in operator from the local store and maps them to
 * model objects. SelectOperatorDistributorInfo picks the query from the login name, and
 * SelectOperatorDistributorInfoModel turns its rows into models.
 */
using System;
using System.Collections.Generic;
using TALVENO.MODEL;
using System.Data;
using System.Data.SQLite;
using TALVENO.Localhost.DAL;

namespace TALVENO.Localhost.BLL
{
    public class WFPUSER_T0102LocalhostBLL
    {
        private WFPUSER_T0102LocalhostDAL Dal = new WFPUSER_T0102LocalhostDAL();
        private string err = "";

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
        /// 查询操作员分销商
        /// </summary>
        /// <returns></returns>
        public DataTable SelectOperatorDistributorInfo()
        {
            DataTable dt = new DataTable();
            // The first of the three marker substrings found in the login name picks the query. A
            // name with none of them returns an empty table with no columns, and a null login name
            // throws.
            if (TALVENO.Helper.ZendazoPublic.loginuser.IndexOf("zendazo_a") >= 0)
            {
                dt = Dal.SelectAdminiDistributorRight(TALVENO.Helper.ZendazoPublic.loginuser);
            }
            else if (TALVENO.Helper.ZendazoPublic.loginuser.IndexOf("zendazo_b") >= 0)
            {
                dt = Dal.SelectStaffDistributorRight(TALVENO.Helper.ZendazoPublic.loginuser);
            }
            else if (TALVENO.Helper.ZendazoPublic.loginuser.IndexOf("zendazo_c") >= 0)
            {
                dt = Dal.SelectDistributorRight(TALVENO.Helper.ZendazoPublic.loginuser);
            }
            return dt;
        }
        /// <summary>
        /// 根据查询结果返回分销商Model
        /// </summary>
        /// <returns></returns>
        public List<WFPUSER_T0102Model> SelectOperatorDistributorInfoModel()
        {
            List<WFPUSER_T0102Model> ltmodel = new List<WFPUSER_T0102Model>();
            DataTable dt = SelectOperatorDistributorInfo();

            // A DAL error gives an empty list, the same result as no rows, and err is not set.
            if (string.IsNullOrEmpty(Dal.err))
            {
                WFPUSER_T0102Model model;
                foreach (DataRow dr in dt.Rows)
                {
                    model = new WFPUSER_T0102Model();
                    model.EC0139 = dr["分销商编码"].ToString();
                    model.EC0150 = dr["分销商名称"].ToString();
                    model.AD0552 = dr["分销商类别"].ToString();
                    model.AD0501 = dr["分销商级别"].ToString();
                    model.EC0514 = dr["手机"].ToString();
                    // The points and rowver columns are converted directly, so a DBNull in either
                    // throws InvalidCastException. The text columns turn DBNull into an empty
                    // string.
                    model.AM0001 = Convert.ToDecimal(dr["积分"]);
                    model.rowver = Convert.ToInt64(dr["rowver"]);

                    ltmodel.Add(model);
                }
            }
            return ltmodel;
        }
    }
}
