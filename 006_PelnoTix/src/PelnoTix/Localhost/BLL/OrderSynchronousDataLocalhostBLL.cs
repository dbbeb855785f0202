/*
 * Business-layer pass-through for syncing local data. Each method creates a new
 * OrderSynchronousDataLocalhostDAL, hands it the table name and DataTable unchanged, and copies
 * the DAL's Err text into sErr. No DAL instance or state is shared between calls, so sErr reflects
 * only the most recent method called. The order of those two steps differs: the first eight
 * methods read Err before the DAL call, and the last four read it after.
 */
using System.Data;
using PelnoTix.Localhost.DAL;
namespace PelnoTix.Localhost.BLL
{
    /// <summary>
    /// OrderSynchronousDataLocalhostBLL 的摘要说明
    /// </summary>
    public class OrderSynchronousDataLocalhostBLL
    {
        public OrderSynchronousDataLocalhostBLL()
        {
        }
        /// <summary>
        /// Error text from the last call. It starts empty and is overwritten by every method, even
        /// when the DAL reports nothing.
        /// </summary>
        private string _sErr = "";

        public string sErr
        {
            get { return _sErr; }
            set { _sErr = value; }
        }
        public void UpdateWFPUSER_T0310(string tablename, DataTable mytb1)
        {
            OrderSynchronousDataLocalhostDAL oordal = new OrderSynchronousDataLocalhostDAL();
            // Err is read right after the DAL is constructed and before the update runs, so sErr
            // holds what a fresh DAL reports at that point, not the result of this update; the
            // next seven methods use the same order.
            this._sErr = oordal.Err;
            oordal.UpdateWFPUSER_T0310(tablename, mytb1);
        }
        public void DeleteRowsWFPUSER_T0310(string tablename, DataTable mytb1)
        {
            OrderSynchronousDataLocalhostDAL oordal = new OrderSynchronousDataLocalhostDAL();
            this._sErr = oordal.Err;
            oordal.DeleteRowsWFPUSER_T0310(tablename, mytb1);
        }
        public void UpdateLevelWFPUSER_T0102(string tablename, DataTable mytb1)
        {
            OrderSynchronousDataLocalhostDAL oordal = new OrderSynchronousDataLocalhostDAL();
            this._sErr = oordal.Err;
            oordal.UpdateLevelWFPUSER_T0102(tablename, mytb1);
        }
        public void UpdatePriceWFPUSER_T0316(string tablename, DataTable mytb1)
        {
            OrderSynchronousDataLocalhostDAL oordal = new OrderSynchronousDataLocalhostDAL();
            this._sErr = oordal.Err;
            oordal.UpdatePriceWFPUSER_T0316(tablename, mytb1);
        }
        public void UpdateFreightWfpuser_t0423(string tablename, DataTable mytb1)
        {
            OrderSynchronousDataLocalhostDAL oordal = new OrderSynchronousDataLocalhostDAL();
            this._sErr = oordal.Err;
            oordal.UpdateFreightWfpuser_t0423(tablename, mytb1);
        }
        public void UpdateZoneFirstWeight(string tablename, DataTable mytb1)
        {
            OrderSynchronousDataLocalhostDAL oordal = new OrderSynchronousDataLocalhostDAL();
            this._sErr = oordal.Err;
            oordal.UpdateZoneFirstWeight(tablename, mytb1);
        }
        public void UpdateDefaltFee(string tablename, DataTable mytb1)
        {
            OrderSynchronousDataLocalhostDAL oordal = new OrderSynchronousDataLocalhostDAL();
            this._sErr = oordal.Err;
            oordal.UpdateDefaltFee(tablename, mytb1);
        }
        public void SynchronousDataWFPUSER_T0102(string tablename, DataTable mytb1)
        {
            OrderSynchronousDataLocalhostDAL oordal = new OrderSynchronousDataLocalhostDAL();
            this._sErr = oordal.Err;
            oordal.SynchronousDataWFPUSER_T0102(tablename, mytb1);
        }
        public void UpdateCustomerLevelWFPUSER_c1103(string tablename, DataTable mytb1)
        {
            OrderSynchronousDataLocalhostDAL oordal = new OrderSynchronousDataLocalhostDAL();
            // Here the DAL call runs first and Err is read afterwards, so sErr carries the text
            // the DAL set during the update; the three methods below follow this order.
            oordal.UpdateCustomerLevelWFPUSER_c1103(tablename, mytb1);
            this._sErr = oordal.Err;
        }
        public void UpdateCustomerLevelPriceWFPUSER_T0314(string tablename, DataTable mytb1)
        {
            OrderSynchronousDataLocalhostDAL oordal = new OrderSynchronousDataLocalhostDAL();
            oordal.UpdateCustomerLevelPriceWFPUSER_T0314(tablename, mytb1);
            this._sErr = oordal.Err;
        }
        public void UpdateCustomerBalanceWFPUSER_c1103(string tablename, DataTable mytb1)
        {
            OrderSynchronousDataLocalhostDAL oordal = new OrderSynchronousDataLocalhostDAL();
            oordal.UpdateCustomerBalanceWFPUSER_c1103(tablename, mytb1);
            this._sErr = oordal.Err;
        }
        public void UpdateProductPriceWFPUSER_T0304(string tablename, DataTable mytb1)
        {
            OrderSynchronousDataLocalhostDAL oordal = new OrderSynchronousDataLocalhostDAL();
            oordal.UpdateProductPriceWFPUSER_T0304(tablename, mytb1);
            this._sErr = oordal.Err;
        }
    }
}
