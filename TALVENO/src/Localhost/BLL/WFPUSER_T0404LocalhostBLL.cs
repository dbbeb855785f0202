/*
 * Fills an order model from the latest locally cached order for the login user, or gets a new
 * order number when no single cached order exists, and saves orders through the local DAL.
 * UpdateOrderInfo writes into modelt0404. AddOrder hands the work to the DAL and copies its error
 * text into err, which Err exposes.
 */
using System;
using TALVENO.MODEL;
using System.Data;
using System.Data.SQLite;
using TALVENO.Localhost.DAL;

namespace TALVENO.Localhost.BLL
{
    public class WFPUSER_T0404LocalhostBLL
    {
        /// <summary>
        /// Public, so callers can read Dal.err or run other DAL queries directly.
        /// </summary>
        public WFPUSER_T0404LocalhostDAL Dal;
        public WFPUSER_T0404Model modelt0404 = new WFPUSER_T0404Model();
        private string err = "";

        /// <summary>
        /// Keeps the freshly created modelt0404 and builds the DAL without a model.
        /// </summary>
        public WFPUSER_T0404LocalhostBLL()
        {
            Dal = new WFPUSER_T0404LocalhostDAL();
        }
        /// <summary>
        /// Passes the same model reference to the DAL constructor and keeps it here, so the
        /// caller's model is the one UpdateOrderInfo fills.
        /// </summary>
        public WFPUSER_T0404LocalhostBLL(WFPUSER_T0404Model modelt0404)
        {
            Dal = new WFPUSER_T0404LocalhostDAL(modelt0404);
            this.modelt0404 = modelt0404;
        }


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
        /// <summary>
        /// 获取已经存在的本地订单号
        /// </summary>
        /// <returns></returns>
        public DataTable SelectAOrderInfoNumber(string tc0018)
        {
            return Dal.SelectAOrderInfoNumber(tc0018);
        }
        /// <summary>
        /// 查询订单数
        /// </summary>
        /// <returns></returns>
        private string SelectOrderRowCount()
        {
            // Returns the first cell of a one-row result as text. Returns an empty string when the
            // DAL reported an error or returned any other number of rows.
            string str = "";
            DataTable dt = Dal.SelectOrderRowCount();
            if (string.IsNullOrEmpty(Dal.err))
            {
                if (dt.Rows.Count == 1)
                {
                    str = dt.Rows[0][0].ToString();
                }
            }
            return str;
        }

        /// <summary>
        /// 获取新订单信息
        /// </summary>
        /// <param name="showOutofStock"></param>
        public void UpdateOrderInfo(ref bool showOutofStock)
        {
            // If this query sets Dal.err, the method returns without touching the model or err.
            DataTable dt = Dal.SelectLastOrderInfo(TALVENO.Helper.ZendazoPublic.loginuser);
            DataRow dr;
            bool chkpwd = false;

            if (string.IsNullOrEmpty(Dal.err))
            {
                // Exactly one row means a cached order to restore; zero or several rows fall
                // through to requesting a new number.
                if (dt.Rows.Count == 1)//如果订单缓存有内容
                {
                    dr = dt.Rows[0];
                    modelt0404.AC0018 = dr["订单编号"].ToString();
                    modelt0404.EC0139 = dr["分销商编号"].ToString();
                    modelt0404.AD0502 = dr["分销商等级"].ToString();
                    modelt0404.TC0114 = dr["下单员"].ToString();
                    modelt0404.AC0016 = dr["仓库编号"].ToString();
                    modelt0404.AC0020 = dr["收货人"].ToString();
                    modelt0404.EC0514 = dr["收货人手机"].ToString();
                    modelt0404.EC0141 = dr["电话"].ToString();
                    modelt0404.ED1000 = dr["省"].ToString();
                    modelt0404.EC0142 = dr["地址"].ToString();
                    modelt0404.EC0516 = dr["邮编"].ToString();
                    // Flags and amounts read without a null check throw if their column is DBNull.
                    // Only invoicing status, product line count and cash-on-delivery amount
                    // default to false or 0.
                    modelt0404.AB0008 = Convert.ToBoolean(dr["短信通知"]);
                    modelt0404.AD0006 = dr["快递公司"].ToString();
                    modelt0404.AC0543 = dr["买家ID"].ToString();
                    modelt0404.AD0527 = dr["店铺代码"].ToString();
                    modelt0404.TC0359 = dr["业务员"].ToString();

                    modelt0404.AB0003 = Convert.ToBoolean(dr["是否开发票"]);
                    modelt0404.EC0981 = dr["发票名称"].ToString();
                    modelt0404.AB0004 = dr["开票情况"] != DBNull.Value && Convert.ToBoolean(dr["开票情况"]);
                    modelt0404.TC0262 = dr["发票抬头"].ToString();
                    modelt0404.ED1011 = dr["发票类型"].ToString();
                    modelt0404.TC0035 = dr["发票内容"].ToString();

                    modelt0404.TI0110 = dr["产品总条数"] == DBNull.Value ? 0 : Convert.ToInt32(dr["产品总条数"]);
                    modelt0404.EM0945 = Convert.ToDecimal(dr["产品总价"]);
                    modelt0404.AM0030 = Convert.ToDecimal(dr["实收产品总价"]);
                    modelt0404.AM0060 = Convert.ToDecimal(dr["成交价格"]);
                    modelt0404.TM0034 = Convert.ToDecimal(dr["优惠金额"]);
                    modelt0404.EM0934 = Convert.ToDecimal(dr["发票金额"]);
                    modelt0404.AM0023 = dr["货到付款金额"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["货到付款金额"]);
                    modelt0404.TM0021 = Convert.ToDecimal(dr["运费"]);
                    modelt0404.AM0008 = Convert.ToDecimal(dr["包装费"]);
                    modelt0404.EM0949 = Convert.ToDecimal(dr["手续费"]);
                    modelt0404.TM0067 = Convert.ToDecimal(dr["短彩邮费"]);

                    modelt0404.AD0510 = dr["付款方式"].ToString();
                    modelt0404.EQ0722 = Convert.ToDateTime(dr["订货日期"]);
                }
                else    //本地缓存没有,向服务器申请
                {
                    try
                    {
                        string newacOrdrid = "";
                        // The server call can change showOutofStock for the caller through ref and
                        // sets chkpwd, which is then copied into IsCheckPwd.
                        newacOrdrid = new Server.BLL.WFPUSER_T0404ServerBLL().SelectNewOrderAC0018(ref showOutofStock, ref chkpwd);
                        modelt0404.IsCheckPwd = chkpwd;
                        // An empty server answer falls back to a local number: "loc", then
                        // two-digit year, month and day, then the order count text. A count of 12
                        // gives "loc" plus six date digits plus "12". If the count query fails,
                        // the suffix is empty.
                        modelt0404.AC0018 = newacOrdrid == "" ? "loc" + DateTime.Now.ToString("yyMMdd") + SelectOrderRowCount() : newacOrdrid;
                    }
                    catch(Exception ex)
                    {
                        // Catches exceptions from the server request and from the fallback count;
                        // the message goes to err and AC0018 keeps its previous value. IsCheckPwd
                        // is updated only if the server call itself returned.
                        err = ex.Message;
                    }
                }
            }
        }
        /// <summary>
        /// 添加订单
        /// </summary>
        public void AddOrder()
        {
            // err is overwritten with the DAL's error text after each add, so Err always reflects
            // the most recent add, including being cleared to empty.
            Dal.AddOrder();
            err = Dal.err;
        }
    }
}
