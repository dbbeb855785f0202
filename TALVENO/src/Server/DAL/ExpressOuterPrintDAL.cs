using System.Collections.Generic;
using System.Data;

namespace TALVENO.Server.DAL
{
    /// <summary>
    /// 外部快递打印: calls a work table by name, with parameters and rows sent along.
    /// </summary>
    public class ExpressOuterPrintDAL : DataConnectionServerDAL
    {
        public DataSet SelectDataByObjName(string _objName)
        {
            return WTSelectDataSet(_objName);
        }

        public DataSet CommonMethodForSelectOrUpdate(string _WorkTableName, Dictionary<string, string> _MyParma, DataSet _dsUpList)
        {
            if (_MyParma != null)
                foreach (KeyValuePair<string, string> p in _MyParma)
                    parm[p.Key] = p.Value;
            updata = _dsUpList;
            return WTSelectDataSet(_WorkTableName);
        }
    }
}
