/*
 * Server business wrapper for WFPUSER_T0404ServerDAL order operations. Each method creates a new
 * DAL and stores its DataSet in the shared myst2 field. All except SelectNewOrderAC0018 copy the
 * DAL err into Err. SelectNewOrderAC0018 instead reads the next order number and two flags from
 * the returned tables and leaves Err untouched.
 */
using System;
using System.Data;

namespace TALVENO.Server.BLL
{
    public class WFPUSER_T0404ServerBLL
    {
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
        /// Holds the latest DAL result; every method overwrites it before returning it.
        /// </summary>
        DataSet myst2 = new DataSet();
        /// <summary>
        /// 订购单审核(结账)-经销商下载订单查询
        /// </summary>	
        /// <returns></returns>
        public DataSet SelectInspectionOrder(string ksrq, string jsrq)
        {
            TALVENO.Server.DAL.WFPUSER_T0404ServerDAL myDAL = new TALVENO.Server.DAL.WFPUSER_T0404ServerDAL();
            myst2 = myDAL.SelectInspectionOrder(ksrq, jsrq);
            this.Err = myDAL.err;
            return myst2;
        }
        /// <summary>
        /// 取得最新订购单据编号
        /// </summary>
        /// <returns></returns>
        public string SelectNewOrderAC0018(ref bool showOutofStock,ref bool isCheckPwd)
        {
            string ac0018 = "";
            // isCheckPwd is reset to true on every call. showOutofStock keeps the caller's value
            // unless the reply passes the check below.
            isCheckPwd = true;
            TALVENO.Server.DAL.WFPUSER_T0404ServerDAL myDAL = new TALVENO.Server.DAL.WFPUSER_T0404ServerDAL();
            myst2 = myDAL.SelectNewOrderAC0018();

            // Requires an empty DAL err, at least three tables and exactly one row in table 1;
            // otherwise "" is returned with both flags unchanged apart from isCheckPwd.
            if (string.IsNullOrEmpty(myDAL.err) && myst2 != null && myst2.Tables.Count > 2 && myst2.Tables[1].Rows.Count == 1)
            {
                ac0018 = myst2.Tables[1].Rows[0][0].ToString();
                // "1" and "0" are rewritten to "True" and "False" before parsing, so "1" gives
                // true; a stored "True" also parses.
                showOutofStock = Convert.ToBoolean(myst2.Tables[2].Rows[0][0].ToString().Replace("1", "True").Replace("0", "False"));

                // Table 3 is optional; without it isCheckPwd stays true.
                if (myst2.Tables.Count > 3 && myst2.Tables[3].Rows.Count > 0)
                {
                    // An empty cell leaves isCheckPwd at true.
                    if (myst2.Tables[3].Rows[0][0]!=null&& myst2.Tables[3].Rows[0][0].ToString() != "")
                        isCheckPwd = Convert.ToBoolean(myst2.Tables[3].Rows[0][0].ToString().Replace("1", "True").Replace("0", "False"));
                }
            }
            return ac0018;
        }

        /// <summary>
        /// 添加订单
        /// </summary>
        /// <param name="myst1">订单数据</param>
        /// <returns></returns>
        public DataSet AddOrders(DataSet myst1)
        {
            TALVENO.Server.DAL.WFPUSER_T0404ServerDAL myDAL = new TALVENO.Server.DAL.WFPUSER_T0404ServerDAL();
            myst2 = myDAL.AddOrders(myst1);
            // Err takes the DAL's err, so callers check it after adding.
            this.Err = myDAL.err;
            return myst2;
        }

        public DataSet CalculateFreight(DataSet myst1)
        {
            TALVENO.Server.DAL.WFPUSER_T0404ServerDAL myDAL = new TALVENO.Server.DAL.WFPUSER_T0404ServerDAL();
            myst2 = myDAL.CalculateFreight(myst1);
            // Freight calculation follows the same pattern: the DAL result is returned and its err
            // is copied.
            this.Err = myDAL.err;
            return myst2;
        }
        public DataSet GetInfo()
        {
            TALVENO.Server.DAL.WFPUSER_T0404ServerDAL myDAL = new TALVENO.Server.DAL.WFPUSER_T0404ServerDAL();
            myst2 = myDAL.GetInfo();
            // GetInfo takes no arguments and copies the DAL err the same way.
            this.Err = myDAL.err;
            return myst2;
        }
    }
}
