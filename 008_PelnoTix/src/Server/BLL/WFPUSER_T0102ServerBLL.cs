/*
 * Passes login, balance and distribution-access queries through to WFPUSER_T0102ServerDAL. Each
 * method makes a fresh DAL object, returns its DataSet and copies the DAL's error text into Err,
 * so Err reflects only the most recent call.
 */
using System.Data;
using System.Data.SQLite;
using PelnoTix.Server.DAL;
namespace PelnoTix.Server.BLL
{
    public class WFPUSER_T0102ServerBLL
    {
        private string err = "";

        public string Err
        {
            get { return err; }
            set
            {
                // An equal value is ignored; any other value replaces the text.
                if (err == value)
                    return;
                err = value;
            }
        }

        /// <summary>
        /// This field is shared by all methods and overwritten on each call, so it keeps only the
        /// last result.
        /// </summary>
        DataSet myst2 = new DataSet();
        /// <summary>
        /// 根据登录名和密码判读登录是否成功
        /// </summary>
        public DataSet SelectBalacneByEc0139AndPwd(string _ec0139, string _pwd)
        {
            WFPUSER_T0102ServerDAL dal = new WFPUSER_T0102ServerDAL();
            myst2 = dal.SelectBalacneByEc0139AndPwd(_ec0139, _pwd);
            Err = dal.err;
            return myst2;
        }

        /// <summary>
        /// 根据客户账号查找余额
        /// </summary>
        public DataSet SelectCustomersBalance(string ec0151, string pwd)
        {
            WFPUSER_T0102ServerDAL dal = new WFPUSER_T0102ServerDAL();
            myst2 = dal.SelectCustomersBalance(ec0151, pwd);
            Err = dal.err;
            return myst2;
        }

        /// <summary>
        /// 根据登录名检测是否能访问分发经销管理系统
        /// </summary>
        public DataSet CheckDistribution(string ec0139)
        {
            WFPUSER_T0102ServerDAL dal = new WFPUSER_T0102ServerDAL();
            myst2 = dal.CheckDistribution(ec0139);
            Err = dal.err;
            return myst2;
        }

    }
}
