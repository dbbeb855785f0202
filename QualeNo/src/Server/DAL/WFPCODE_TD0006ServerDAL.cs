/*
 * Runs work-table selects filtered to the logged-in user: each method adds a WFPUSER parameter to
 * the inherited parm collection, then calls WTSelectDataSet on the table name it is given.
 */
using System.Data;
using TALVENO.Server.DAL;

namespace QualeNo.Server.DAL
{
    public class WFPCODE_TD0006ServerDAL : DataConnectionServerDAL
    {
        public DataSet SelectExpressListByTemplateSettings(string WorkTableName )
        {
            //定义返回的DataSet
            DataSet ds;
            
            //添加查询条件
            //添加查询条件变量
            parm.Add("WFPUSER", TALVENO.Helper.ZendazoPublic.loginuser);

            //执行Select语句
            ds = WTSelectDataSet(WorkTableName);
            //返回查询结果
            return ds;
        }
        
        /// <summary>
        /// This body matches SelectExpressListByTemplateSettings, so choosing one method over the
        /// other does not change the query that is built.
        /// </summary>
        public DataSet SelectGenerateNumberExpressList( string WorkTableName )
        {
            //添加查询条件
            //添加查询条件变量
            parm.Add("WFPUSER", TALVENO.Helper.ZendazoPublic.loginuser);

            DataSet ds;
            //执行Select语句
            ds = WTSelectDataSet(WorkTableName);
            //返回查询结果
            return ds;
        }
    }
}
