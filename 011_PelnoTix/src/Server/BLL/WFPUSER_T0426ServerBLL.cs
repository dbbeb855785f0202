/*
 * AddDeliveryOrderInfo hands the table and user to the DAL, copies its error text into Err and
 * returns its DataSet; Err starts as "".
 */
using System.Data;
using PelnoTix.Server.DAL;

namespace PelnoTix.Server.BLL
{
    /// <summary>包材出库: confirms the packaging materials used today as an outbound order.</summary>
    public class WFPUSER_T0426ServerBLL
    {
        private string err = "";

        public string Err
        {
            get { return err; }
        }

        public DataSet AddDeliveryOrderInfo(DataTable dt, string userName)
        {
            WFPUSER_T0426ServerDAL dal = new WFPUSER_T0426ServerDAL();
            DataSet ds = dal.AddDeliveryOrderInfo(dt, userName);
            err = dal.err;
            return ds;
        }
    }
}
