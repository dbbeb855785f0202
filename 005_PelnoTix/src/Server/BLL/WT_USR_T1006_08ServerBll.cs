/*
 * Runs GetWT_USR_A0676_08 on a new WT_USR_T1006_08ServerDal for the given object name, then copies
 * the DAL's err text into Err and returns its DataSet.
 */
using System.Data;

namespace PelnoTix.Server.BLL
{
    class WT_USR_T1006_08ServerBll
    {
        private string err = "";
        public string Err { get { return err; } set { err = value; } }

        public DataSet SelectWT_USR_A0676_08(string objname)
        {
            PelnoTix.Server.DAL.WT_USR_T1006_08ServerDal da = new PelnoTix.Server.DAL.WT_USR_T1006_08ServerDal();
            DataSet ds = da.GetWT_USR_A0676_08(objname);
            err = da.err;
            return ds;
        }
    }
}
