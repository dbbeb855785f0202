/*
 * Local-database business classes for orders, order lines, the till's warehouse and customer
 * lookup. Each subclass creates its own DAL and assigns it to both its typed private field and the
 * base Dal property. This way base methods and the members here act on one object. The insert and
 * delete wrappers clear dal.err before the call and copy it to Err afterwards, so Err reports only
 * that call.
 */
using System.Data;
using TALVENO.MODEL;
using TALVENO.ModelAid;

namespace PelnoTix.Localhost.BLL
{
    /// <summary>
    /// 收银的本地订单 (wfpuser_t0404): held and paid orders kept in the local database until uploaded.
    /// </summary>
    public class WFPUSER_T0404LocalhostBLL : TALVENO.Localhost.BLL.WFPUSER_T0404LocalhostBLL
    {
        /// <summary>
        /// A typed reference to the same object held in the base Dal, giving access to members that
        /// exist only on this DAL type.
        /// </summary>
        private PelnoTix.Localhost.DAL.WFPUSER_T0404LocalhostDAL dal;

        public WFPUSER_T0404LocalhostBLL()
        {
            // The chained assignment puts one instance in both places.
            Dal = dal = new PelnoTix.Localhost.DAL.WFPUSER_T0404LocalhostDAL();
        }

        public WFPUSER_T0404LocalhostBLL(WFPUSER_T0404Model modelt0404)
            : base(modelt0404)
        {
            // The DAL is built on the same order model that the base constructor receives.
            Dal = dal = new PelnoTix.Localhost.DAL.WFPUSER_T0404LocalhostDAL(modelt0404);
        }

        /// <summary>The user's latest local order (a held one), else a new order with a number from the server.</summary>
        public WFPUSER_T0404Model GetLatestT0404(string user)
        {
            // A fresh model is assigned to both this object and the DAL so they share the model
            // UpdateOrderInfo works on. The user must be set on it before that call.
            modelt0404 = dal.modelt0404 = new WFPUSER_T0404Model();
            modelt0404.TC0114 = user;
            bool showOutofStock = true;
            // showOutofStock is passed by ref, but its value after the call is not used here.
            UpdateOrderInfo(ref showOutofStock);
            return modelt0404;
        }

        public void InsertT0404()
        {
            // Clearing err first keeps a message from an earlier call from being reported as this
            // call's failure.
            dal.err = "";
            dal.InsertT0404();
            Err = dal.err;
        }

        public void DeleteLocalOrderByAC0018(string ac0018)
        {
            dal.err = "";
            dal.DalDeleteOrderByAC0018(ac0018);
            Err = dal.err;
        }

        public DataTable GetAC0018(string ac0018)
        {
            return dal.GetAC0018(ac0018);
        }

        public DataTable GetOrdersT0404(string ac0018, string fromDate, string toDate)
        {
            return dal.GetOrdersT0404(ac0018, fromDate, toDate);
        }
    }

    /// <summary>收银的本地订单明细 (wfpuser_t0408) and the cart's table.</summary>
    public class WFPUSER_T0408LocalhostBLL : TALVENO.Localhost.BLL.WFPUSER_T0408LocalhostBLL
    {
        private PelnoTix.Localhost.DAL.WFPUSER_T0408LocalhostDAL dal;

        /// <summary>
        /// Chains to the model constructor with a new empty order.
        /// </summary>
        public WFPUSER_T0408LocalhostBLL()
            : this(new WFPUSER_T0404Model())
        {
        }

        public WFPUSER_T0408LocalhostBLL(WFPUSER_T0404Model modelt0404)
            : base(modelt0404)
        {
            Dal = dal = new PelnoTix.Localhost.DAL.WFPUSER_T0408LocalhostDAL(modelt0404);
        }

        public void InsertT0408()
        {
            dal.err = "";
            dal.InsertT0408();
            Err = dal.err;
        }

        public DataTable GetACT0408(string ac0018)
        {
            return dal.GetAC0018(ac0018);
        }

        public DataTable SelectOrdersDetailT0408(string ac0018)
        {
            return dal.SelectOrdersDetailT0408(ac0018);
        }

        /// <summary>The cart's lines (the 合计 row last) as the table the cart grid shows.</summary>
        public DataTable PosWFPUSER_T0408CollectionToDataTable(WFPUSER_T0408CollectionModelAid t0408s)
        {
            DataTable dt = new DataTable("购物车");
            // Columns.Add(name) creates string columns, so every cell is stored as text.
            foreach (string column in new string[] { "品牌", "条形码", "产品明细编号", "产品名称", "规格", "成交价格", "订货数量", "小计", "是否异常" })
                dt.Columns.Add(column);
            foreach (TALVENO.MODEL.WFPUSER_T0408Model line in t0408s)
            {
                // The cast gives null for a line of the base model type; such a row gets a null 小计
                // and 是否异常 "0".
                PelnoTix.MODEL.WFPUSER_T0408Model pos = line as PelnoTix.MODEL.WFPUSER_T0408Model;
                // The 合计 row is recognised by its brand column. Its price cell is left blank while
                // quantity and subtotal are still filled.
                bool sum = line.TD0502 == "合计";
                // 是否异常 is "1" whenever IsDataErr is non-empty, for example "x" gives "1"; null or
                // "" gives "0".
                dt.Rows.Add(line.TD0502, line.AC2037, line.TC0013, line.EC0155, line.EC0123,
                    sum ? "" : line.AM0024.ToString(), line.EI0734, pos == null ? null : pos.SumPrice,
                    pos == null || string.IsNullOrEmpty(pos.IsDataErr) ? "0" : "1");
            }
            return dt;
        }
    }

    public class WFPUSER_T0401LocalhostBLL : TALVENO.Localhost.BLL.WFPUSER_T0401LocalhostBLL
    {
        private PelnoTix.Localhost.DAL.WFPUSER_T0401LocalhostDAL dal = new PelnoTix.Localhost.DAL.WFPUSER_T0401LocalhostDAL();

        /// <summary>The till's warehouse for the user: any for zendazo_a, the user's own for zendazo_b.</summary>
        public DataTable GetEdb_PanelInfoByLoginUser(string user)
        {
            return dal.GetZendazo_PosPanel(user);
        }
    }

    public class WFPUSER_C1103LocalhostBLL : TALVENO.Localhost.BLL.WFPUSER_C1103LocalhostBLL
    {
        private PelnoTix.Localhost.DAL.WFPUSER_C1103LocalhostDAL dal = new PelnoTix.Localhost.DAL.WFPUSER_C1103LocalhostDAL();

        /// <summary>The customer whose 客户编码 is given, with grade, points and prepaid balance.</summary>
        public DataTable SelectCustomerInfoByCustmoerID(string customerId)
        {
            return dal.SelectListByMemberNum(customerId);
        }
    }
}
