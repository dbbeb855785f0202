/*
 * Works out a customer's freight charge. A rate row is looked up by carrier, delivery type and
 * area, and failing that by area alone. CalculateFreight turns the chosen row into an amount from
 * its first-weight and continued-weight fees.
 */
using System;
using System.Data;

namespace TALVENO.Localhost.BLL
{
	/// <summary>
	/// WFPUSER_T0422LocalhostBLL 的摘要说明。
	/// </summary>
	public class WFPUSER_T0422LocalhostBLL 
	{
		private TALVENO.Localhost.DAL.WFPUSER_T0422LocalhostDAL Dal=new TALVENO.Localhost.DAL.WFPUSER_T0422LocalhostDAL();
		private string err = "";
		public string Err
		{
			get{return err;}
			set{if(err==value) return;err=value;}	
		}
        /// <summary>
        /// 计算客户顾客费用
        /// </summary>
        /// <param name="AD0005">物流公司</param>
        /// <param name="AD0002">配送类型</param>
        /// <param name="AD0006">收货人所在地区</param>
        /// <param name="weight">运费计算重量</param>
        public decimal CalculateCustomerFreight(string AD0005, string AD0002, string AD0006, decimal weight)
        {
            // Stays 0 when no rate row is found, or when a staged rate has no stage row for the
            // weight.
            decimal freight = new decimal(0);
            DataTable dt = Dal.SelectCustomerFreight(AD0005, AD0002, AD0006);

            if (dt.Rows.Count > 0)
            {
                DataRow r = dt.Rows[0];
                if (r["是否阶段运费"].ToString().Equals("是"))             //是
                {
                    // The stage lookup only decides whether a charge applies; the amount still
                    // comes from r, the rate row itself.
                    dt = Dal.SelectStageWeight(r["objid"].ToString(), weight);
                    if (dt.Rows.Count > 0)
                    {
                        freight = CalculateFreight(weight, r);
                    }
                    else
                    {
                    }
                }
                else
                {
                    freight = CalculateFreight(weight, r);
                }
            }
            else
            {
                // Fallback when nothing matched all three keys: a lookup by area only, whose row
                // is then checked the same way as above.
                dt = Dal.SelectDefaultArea(AD0006);
                if (dt.Rows.Count > 0)
                {
                    DataRow r = dt.Rows[0];
                    if (r["是否阶段运费"].ToString().Equals("是"))             //是
                    {
                        dt = Dal.SelectStageWeight(r["objid"].ToString(), weight);
                        if (dt.Rows.Count > 0)
                        {
                            freight = CalculateFreight(weight, r);
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                        freight = CalculateFreight(weight, r);
                    }
                }
                else
                {
                }
            }
            return freight;
        }

        private decimal CalculateFreight(decimal weight, DataRow row)
        {
            decimal firstWeight = Convert.ToDecimal(row["首重"]);
            decimal nextWeight = Convert.ToDecimal(row["续重"]);
            decimal firstFreight = Convert.ToDecimal(row["首重运费"]);
            decimal nextFreight = Convert.ToDecimal(row["续重运费"]);
            // The first weight's fee, then each further (started) unit of 续重 at its fee.
            decimal freight = firstFreight;
            // Example: 首重 1, 首重运费 10, 续重 0.5, 续重运费 4 and weight 2.2 give Ceiling(1.2 / 0.5) = 3
            // units, so 10 + 12 = 22. A weight at or under 首重, or a 续重 of 0, charges the first fee
            // alone.
            if (weight > firstWeight && nextWeight > 0)
                freight += Math.Ceiling((weight - firstWeight) / nextWeight) * nextFreight;
            return freight;
        }
	}
}
