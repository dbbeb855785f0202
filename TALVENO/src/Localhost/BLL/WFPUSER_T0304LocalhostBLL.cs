using System;
using System.Data;
using TALVENO.MODEL;
using TALVENO.Localhost.DAL;

namespace TALVENO.Localhost.BLL
{
    /// <summary>
    /// 产品明细 (WFPUSER_T0304) rules of an order: the grade price of its lines.
    /// </summary>
    public class WFPUSER_T0304LocalhostBLL
    {
        private WFPUSER_T0404Model modelt0404;
        private WFPUSER_T0304LocalhostDAL Dal = new WFPUSER_T0304LocalhostDAL();

        public WFPUSER_T0304LocalhostBLL(WFPUSER_T0404Model modelt0404)
        {
            this.modelt0404 = modelt0404;
        }

        /// <summary>
        /// Sets each line's grade price (TM0030) and deal price (AM0024): the customer grade's price
        /// (TC0348) when the order has a customer grade, else the distributor grade's (AD0502); the
        /// product's own grade price when neither has one.
        /// </summary>
        public void CalculateProductGradePrice()
        {
            foreach (WFPUSER_T0408Model line in modelt0404.T0408)
            {
                if (string.IsNullOrEmpty(line.TC0013) || line.TD0502 == "合计")
                    continue;
                DataTable dt = !string.IsNullOrEmpty(modelt0404.TC0348)
                    ? Dal.SelectAProductCustomerGradePrice(modelt0404.TC0348, line.TC0013)
                    : Dal.SelectAProductDistributorGradePrice(modelt0404.AD0502, line.TC0013);
                if (dt.Rows.Count > 0 && dt.Rows[0][0] != DBNull.Value)
                {
                    line.TM0030 = Convert.ToDecimal(dt.Rows[0][0]);
                    line.AM0024 = line.TM0030;
                }
            }
        }
    }
}
