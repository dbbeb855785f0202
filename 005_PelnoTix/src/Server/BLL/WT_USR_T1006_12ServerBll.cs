/*
 * Passes the object name, input DataSet and login user to a new WT_USR_T1006_12ServerDal, copies
 * its err text into Err after the call, and returns the resulting DataSet.
 */
using System.Data;
using PelnoTix.Server.DAL;

namespace PelnoTix.Server.BLL
{
    class WT_USR_T1006_12ServerBll
    {
        private string err = "";
        public string Err { get { return err; } set { err = value; } }
        public DataSet SelectWT_USR_T1006_12(string objName, DataSet ds,string LoginUserName)
        {
            WT_USR_T1006_12ServerDal da = new WT_USR_T1006_12ServerDal();
            DataSet datset = da.GetWT_USR_T1006_12(objName, ds, LoginUserName);
            err = da.err;
            return datset;
        }
    }
}
