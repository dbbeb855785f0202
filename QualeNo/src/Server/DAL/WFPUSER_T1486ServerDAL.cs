/*
 * Adds topcount as a parameter and runs the print-log select on the given work table.
 */
namespace QualeNo.Server.DAL
{
    using TALVENO.Server.DAL;
    using System.Data;

    public class WFPUSER_T1486ServerDAL : DataConnectionServerDAL
    {
        public DataSet SelectPrintLog(string workTableName, string topcount)
        {
            parm.Add("topcount", topcount);
            return WTSelectDataSet(workTableName);
        }
    }
}
