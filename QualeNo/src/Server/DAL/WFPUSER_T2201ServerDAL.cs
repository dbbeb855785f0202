/*
 * Lists and saves program entries by filling the inherited parm collection and running
 * WTSelectDataSet on the given work table; the saves use the same call.
 */
using TALVENO.Server.DAL;
using System.Data;

using TALVENO.Helper;

namespace QualeNo.Server.DAL
{
    public class WFPUSER_T2201ServerDAL : DataConnectionServerDAL
    {
        /// <summary>
        /// 查询方案列表
        /// </summary>
        /// <param name="WorkTableName"></param>
        /// <returns></returns>
        public DataSet SelectProgramList(string WorkTableName)
        {
            parm.Add("WFPUSER", ZendazoPublic.loginuser);
            DataSet ds = WTSelectDataSet(WorkTableName);

            return ds;
        }


        /// <summary>
        /// 保存方案
        /// </summary>
        /// <param name="strTBName"></param>
        public void SaveProgram(string strTBName, string type, string name, string id, string order)
        {
            parm.Add("类型", type);
            parm.Add("方案名称", name);
            parm.Add("编号", id);
            parm.Add("排序", order);
            
             parm.Add("WFPUSER", ZendazoPublic.loginuser);


            // The returned data set is discarded, so this method gives the caller no result.
            WTSelectDataSet(strTBName);
        }

        /// <summary>
        /// 保存Sql
        /// </summary>
        /// <param name="strTBName"></param>
        public void SaveSql(string strTBName, string key, string value, string id)
        {
            // Unlike the list query and SaveProgram, this sends no WFPUSER parameter, only the id,
            // key and sql text.
            parm.Add("编号", id);
            parm.Add("key", key);
            parm.Add("sql", value);

            WTSelectDataSet(strTBName);
        }
    }
}
