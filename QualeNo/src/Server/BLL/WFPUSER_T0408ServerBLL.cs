/*
 * Reads an order's detail rows from a fixed work table through the DAL and copies the DAL's error
 * text into Err, where "" means that no error was reported.
 */
namespace QualeNo.Server.BLL
{
    using QualeNo.Server.DAL;
    using System.Data;

    /// <summary>
    /// 订单明细
    /// </summary>
    public class WFPUSER_T0408ServerBLL
    {
        private string WorkTableName = "WT_USR_T0934_16";
        private string err = "";

        public string Err
        {
            get { return err; }
            set { err = value; }
        }

        public DataSet SelectOrderDetailsByOrderNumber(string OrderNumber)
        {
            WFPUSER_T0408ServerDAL dal = new WFPUSER_T0408ServerDAL();
            DataSet ds = dal.SelectOrderDetailsByOrderNumber(WorkTableName, OrderNumber);
            // Err is overwritten on each lookup, so it reflects only the latest call.
            Err = dal.err;
            return ds;
        }
    }
}
