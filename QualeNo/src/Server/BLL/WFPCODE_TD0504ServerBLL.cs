/*
 * Business layer over WFPCODE_TD0504ServerDAL. Each method creates a new DAL object, runs one
 * query against a work table, copies the DAL's err text into Err and returns the DataSet or one
 * cell from it. Err is the only state kept between calls.
 */
namespace QualeNo.Server.BLL
{
    using QualeNo.Server.DAL;
    using System.Data;

    public class WFPCODE_TD0504ServerBLL
    {
        private string WorkTableName1 = "WT_USR_T0934_26";
        private string err = "";

        public string Err
        {
            get
            {
                return this.err;
            }
            set
            {
                if (this.err != value)
                {
                    this.err = value;
                }
            }
        }

        /// <summary>
        /// Returns the first cell of the second table as text. It returns an empty string when the
        /// DataSet is null, has fewer than two tables, or the second table has no rows. A DBNull
        /// cell also gives empty text, because DBNull.ToString returns an empty string.
        /// </summary>
        public string SelectObjjcByObjname(string objname)
        {
            string str = "";
            WFPCODE_TD0504ServerDAL wfpcodetd0504serverdal = new WFPCODE_TD0504ServerDAL();
            DataSet set = wfpcodetd0504serverdal.SelectObjjcByObjname(this.WorkTableName1, objname);
            this.Err = wfpcodetd0504serverdal.err;
            if (set != null)
            {
                if ((set.Tables.Count > 1) && (set.Tables[1].Rows.Count > 0))
                {
                    if (set.Tables[1].Rows[0][0] != null)
                    {
                        str = set.Tables[1].Rows[0][0].ToString();
                    }
                }
            }
            return str;
        }

        public DataSet SelectParameters(string _workTableName)
        {
            WFPCODE_TD0504ServerDAL wfpcodetd0504serverdal = new WFPCODE_TD0504ServerDAL();
            // The caller supplies the work table name here instead of a field.
            DataSet set = wfpcodetd0504serverdal.SelectPrintedParameters(_workTableName);
            this.Err = wfpcodetd0504serverdal.err;
            return set;
        }
    }
}
