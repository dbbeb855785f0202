/*
 * Runs the WT_USR_T1006_02ServerDal query with the waybill and current user, copies the DAL's err
 * text into Err after every call, and returns the DataSet the DAL produced.
 */
using System.Data;

namespace PelnoTix.Server.BLL
{
    class WT_USR_T1006_02ServerBll
    {
        private string err = "";
        public string Err { get { return err; } set { err = value; } }
        public DataSet SelectWT_USR_T1006_02(string objname, string expressWaybill, string currentUser)
        {
            PelnoTix.Server.DAL.WT_USR_T1006_02ServerDal da = new PelnoTix.Server.DAL.WT_USR_T1006_02ServerDal();
            DataSet ds = da.GetWT_USR_T1006_02(objname, expressWaybill, currentUser);
            err = da.err;
            return ds;
        }

    }
}
