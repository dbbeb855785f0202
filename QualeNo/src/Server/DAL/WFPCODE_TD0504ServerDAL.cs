using TALVENO.Server.DAL;
using System.Data;
namespace QualeNo.Server.DAL
{
    /// <summary>
    ///  打印相关参数设置
    /// </summary>
    public class WFPCODE_TD0504ServerDAL : DataConnectionServerDAL
    {
        /// <summary>
        /// 根据参数名查询
        /// </summary>
        /// <param name="WorkTableName"></param>
        /// <param name="objname"></param>
        /// <returns></returns>
        public DataSet SelectObjjcByObjname(string WorkTableName, string objname)
        {
            // The parameter name is the only filter sent.
            parm.Add("参数名", objname);
            return WTSelectDataSet(WorkTableName);
        }
        /// <summary>
        /// 查询参数对象表中的参数对象
        /// </summary>
        /// <param name="_workTableName">提交的工作表名称</param>
        /// <returns></returns>
        public DataSet SelectPrintedParameters(string _workTableName)
        {
            // No parameters are added, so the work table alone defines the query.
            return WTSelectDataSet(_workTableName);
        }
    }
}
