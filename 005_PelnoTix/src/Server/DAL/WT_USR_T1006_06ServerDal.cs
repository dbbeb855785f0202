/*
 * Adds the waybill as the Order parameter and the user as CurrentUser to the inherited parm
 * collection, then runs the named selection through WTSelectDataSet.
 */
using TALVENO.Server.DAL;
using System.Data;

namespace PelnoTix.Server.DAL
{
    class WT_USR_T1006_06ServerDal : DataConnectionServerDAL
    {
        public DataSet GetWT_USR_T1006_06(string objName, string expressWaybill, string currentUser)
        {
            parm.Add("Order", expressWaybill);
            parm.Add("CurrentUser", currentUser);
            return WTSelectDataSet(objName);
        }
       
    }

}
