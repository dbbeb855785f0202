/*
 * Reads the Objname and objjc columns of every row in the local SQLite table WFPUSER_T1121, with
 * no filter, through the inherited ExecuteDataTable helper.
 */
using System.Data;
using System.Data.SQLite;
using TALVENO.ModelAid;
using TALVENO.MODEL;


namespace TALVENO.Localhost.DAL
{
    public class WFPUSER_T1121LocalhostDAL : SQLiteDBHelpLocalhostDAL
    {
        public DataTable SelectAdministrativeDivision()
        {
            DataTable data;
            string strSql = "select Objname,objjc from WFPUSER_T1121";

            data = ExecuteDataTable(strSql, null);
            return data;
        }
    }
}
