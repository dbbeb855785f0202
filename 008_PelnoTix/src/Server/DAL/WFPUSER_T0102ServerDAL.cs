using System.Data;
using TALVENO.Server.DAL;

namespace PelnoTix.Server.DAL
{
    /// <summary>
    /// 分销商 and 客户 balances on the server: a prepaid balance (AM0002) is returned only with the right password.
    /// </summary>
    public class WFPUSER_T0102ServerDAL : DataConnectionServerDAL
    {
        /// <summary>分销商预付款: the distributor's balance when the password is right.</summary>
        public DataSet SelectBalacneByEc0139AndPwd(string _ec0139, string _pwd)
        {
            parm.Add("EC0139", _ec0139);
            parm.Add("Pwd", _pwd);
            return WTSelectDataSet("WT_USR_T0102_02");
        }

        /// <summary>客户预付款: the customer's balance when the password is right.</summary>
        public DataSet SelectCustomersBalance(string ec0151, string pwd)
        {
            parm.Add("EC0151", ec0151);
            parm.Add("Pwd", pwd);
            return WTSelectDataSet("WT_USR_T0102_04");
        }

        /// <summary>Whether the login is a distributor (分销商) of the account.</summary>
        public DataSet CheckDistribution(string ec0139)
        {
            parm.Add("EC0139", ec0139);
            return WTSelectDataSet("WT_USR_T0102_06");
        }
    }
}
