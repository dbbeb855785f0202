/*
 * Data access for courier lists. The template query sends the current user as the "WFPUSER"
 * parameter.
 */
namespace QualeNo.Server.DAL
{
    using TALVENO.Helper;
    using TALVENO.Server.DAL;
    using System.Data;

    public class WFPCODE_TD0006ServerDAL : DataConnectionServerDAL
    {
        public DataSet SelectExpressListByTemplateSettings(string workTableName)
        {
            // When Config.isMIDETOR is true this is the login user, otherwise the fixed
            // Config.User.
            parm.Add("WFPUSER", Config.isMIDETOR ? ZendazoPublic.loginuser : Config.User);
            return WTSelectDataSet(workTableName);
        }

        public DataSet SelectGenerateNumberExpressList(string workTableName)
        {
            return WTSelectDataSet(workTableName);
        }
    }
}
