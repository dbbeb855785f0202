/*
 * Assigns the given DataSet to the inherited updata member, then returns the result of
 * WTSelectDataSet for the named object.
 */
using TALVENO.Server.DAL;
using System.Data;

namespace PelnoTix.Server.DAL
{
    class WT_USR_T1006_10ServerDal : DataConnectionServerDAL
    {
        /// <summary>
        /// 按对象名称查询数据.
        /// </summary>
        /// <param name="objname">对象名称.</param>
        /// <param name="ds">DataSet集合类对象.</param>
        /// <returns>查询结果<see cref="DataSet"/>.</returns>
        public DataSet GetWT_USR_T1006_10(string objname, DataSet ds)
        {
            updata = ds;
            return WTSelectDataSet(objname);
        }
    }
}
