/*
 * Wraps the order-detail data access object for the local database and turns a collection of
 * order-detail models into a display table. Each constructor creates its own DAL, and only the
 * second one hands it a WFPUSER_T0404Model. The two query methods return the DAL's DataTable
 * unchanged. AddOrderDetails copies the DAL's error text into Err afterwards, so Err is meaningful
 * only after that call.
 */
using System.Data;
using TALVENO.MODEL;
using TALVENO.Localhost.DAL;
using TALVENO.ModelAid;


namespace TALVENO.Localhost.BLL
{
    public class WFPUSER_T0408LocalhostBLL
    {
        public WFPUSER_T0408LocalhostDAL Dal;

        public WFPUSER_T0404Model modelt0404 = new WFPUSER_T0404Model();

        public WFPUSER_T0408LocalhostBLL()
        {
            Dal = new WFPUSER_T0408LocalhostDAL();
        }

        /// <summary>
        /// Passes the given model to the DAL and also keeps the same instance in modelt0404,
        /// replacing the empty default object.
        /// </summary>
        public WFPUSER_T0408LocalhostBLL(WFPUSER_T0404Model modelt0404)
        {
            Dal = new WFPUSER_T0408LocalhostDAL(modelt0404);
            this.modelt0404 = modelt0404;
        }

        /// <summary>
        /// Stays empty until AddOrderDetails copies the DAL's error text. The setter skips the
        /// assignment when the value is unchanged.
        /// </summary>
        private string err = "";
        public string Err
        {
            set
            {
                if (err == value) return;

                err = value;
            }
            get
            {
                return err;
            }
        }
        /// <summary>
        /// Builds sixteen columns with no data type set and adds one row per model. Values are
        /// matched to columns by position, so adding or moving a column needs the matching argument
        /// moved in Rows.Add.
        /// </summary>
        public DataTable TransformationT0408ModelAidToDataTable(WFPUSER_T0408CollectionModelAid t0408s)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("品牌");
            dt.Columns.Add("条形码");
            dt.Columns.Add("产品明细编号");
            dt.Columns.Add("产品名称");
            dt.Columns.Add("规格");
            dt.Columns.Add("成本价");
            dt.Columns.Add("等级价格");
            dt.Columns.Add("单品优惠");
            dt.Columns.Add("加权平均优惠");
            dt.Columns.Add("成交价格");
            dt.Columns.Add("订货数量");
            dt.Columns.Add("赠品数量");
            dt.Columns.Add("金额");
            dt.Columns.Add("可用库存");
            dt.Columns.Add("重量");
            dt.Columns.Add("产品图片");
            foreach (WFPUSER_T0408Model model0408 in t0408s)
            {
                // The 金额 cell is EI0734 × (TM0030 − AM0100). For example, 3 units at a level price
                // of 100 with a single-item discount of 10 give 3 × 90 = 270.
                dt.Rows.Add(model0408.TD0502, model0408.AC2037, model0408.TC0013,
                    model0408.EC0155, model0408.EC0123, model0408.AM0025, model0408.TM0030,
                    model0408.AM0100, model0408.TM0037, model0408.AM0024, model0408.EI0734,
                    model0408.AI0033, model0408.EI0734 * (model0408.TM0030 - model0408.AM0100),
                    model0408.AI0030, model0408.AD0001, model0408.AC0534);
            }

            return dt;
        }
        public DataTable SelectLocalAOrderDetailsInfoNumber(string tc0018)
        {
            return Dal.SelectLocalAOrderDetailsInfoNumber(tc0018);
        }

        public DataTable SelectAOrderDetailsInfoNumber(string ac0018)
        {
            return Dal.SelectAOrderDetailsInfoNumber(ac0018);
        }

        public void AddOrderDetails()
        {
            Dal.AddOrderDetails();
            // Read after the call, so Err holds the DAL's error state from this insert.
            err = Dal.err;
        }


    }
}
