/*
 * Returns the template table for a work table name by passing the name straight to the inherited
 * WTSelectDataSet, with no parameters added.
 */
using System.Data;

using TALVENO.Server.DAL;
using TALVENO.Helper;

namespace QualeNo.Server.DAL
{
	/// <summary>
	/// 发货单Excel
	/// </summary>
    public class SelectListByExcelPrintServerDAL : DataConnectionServerDAL
    {
        /// <summary>
        /// 服务端 获取模版信息表
        /// </summary>
        /// <returns></returns>
        public DataSet SelectListTemplates(string WorkTableName)
        {
            return base.WTSelectDataSet(WorkTableName);
        }

    }
}
