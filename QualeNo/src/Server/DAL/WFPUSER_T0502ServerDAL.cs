/*
 * Fetches rows for one 分拣单号 and the current user through the inherited WTSelectDataSet.
 */
namespace QualeNo.Server.DAL
{
    using TALVENO.Helper;
    using TALVENO.Server.DAL;
    using System.Data;

    public class WFPUSER_T0502ServerDAL : DataConnectionServerDAL
    {
        public DataSet SelectListByOrder(string workTableName, string order)
        {
            parm.Add("WFPUSER", Config.isMIDETOR ? ZendazoPublic.loginuser : Config.User);
            // The order value is passed unchanged under the key "分拣单号".
            parm.Add("分拣单号", order);
            return WTSelectDataSet(workTableName);
        }
    }
}
