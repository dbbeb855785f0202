/*
 * Applies rows sent by the server to local tables, matching rows by objid. Each Update and
 * Synchronous method goes through Replace, which deletes the local rows whose objid appears in the
 * incoming table and then inserts the incoming rows. A row already held locally is therefore
 * replaced and a new one is added. DeleteRowsWFPUSER_T0310 only deletes.
 */
using System.Data;
using TALVENO.Localhost.DAL;

namespace PelnoTix.Localhost.DAL
{
    /// <summary>
    /// Puts the server's current rows (stock, grades, prices, freight, balances) sent back with a
    /// refused order into the local database, each row replacing the local row of its objid.
    /// </summary>
    public class OrderSynchronousDataLocalhostDAL : OperationLocalDataLocalhostDAL
    {
        /// <summary>
        /// Read-only view of the base class's err.
        /// </summary>
        public string Err
        {
            get { return err; }
        }

        private void Replace(string tablename, DataTable mytb1)
        {
            // Delete runs before insert so the rows just inserted are not removed by their own
            // objid.
            DeleteRow(tablename, mytb1, "objid");
            InsertRow(tablename, mytb1, "objid");
        }

        public void UpdateWFPUSER_T0310(string tablename, DataTable mytb1) { Replace(tablename, mytb1); }
        /// <summary>
        /// Removes the matching rows without inserting anything back.
        /// </summary>
        public void DeleteRowsWFPUSER_T0310(string tablename, DataTable mytb1) { DeleteRow(tablename, mytb1, "objid"); }
        public void UpdateLevelWFPUSER_T0102(string tablename, DataTable mytb1) { Replace(tablename, mytb1); }
        public void UpdatePriceWFPUSER_T0316(string tablename, DataTable mytb1) { Replace(tablename, mytb1); }
        public void UpdateFreightWfpuser_t0423(string tablename, DataTable mytb1) { Replace(tablename, mytb1); }
        public void UpdateZoneFirstWeight(string tablename, DataTable mytb1) { Replace(tablename, mytb1); }
        public void UpdateDefaltFee(string tablename, DataTable mytb1) { Replace(tablename, mytb1); }
        public void SynchronousDataWFPUSER_T0102(string tablename, DataTable mytb1) { Replace(tablename, mytb1); }
        public void UpdateCustomerLevelWFPUSER_c1103(string tablename, DataTable mytb1) { Replace(tablename, mytb1); }
        public void UpdateCustomerLevelPriceWFPUSER_T0314(string tablename, DataTable mytb1) { Replace(tablename, mytb1); }
        public void UpdateCustomerBalanceWFPUSER_c1103(string tablename, DataTable mytb1) { Replace(tablename, mytb1); }
        public void UpdateProductPriceWFPUSER_T0304(string tablename, DataTable mytb1) { Replace(tablename, mytb1); }
    }
}
