/*
 * Queries the local SQLite table WFPUSER_T1301 for classification rows whose ac0016 contains the
 * given text, leaving out rows whose TD0521 is 原料. The two queries differ only in testing AI0520
 * for '0' or '1'.
 */
using System;
using System.Data;
using System.Data.SQLite;
using TALVENO.ModelAid;
using TALVENO.MODEL;


namespace TALVENO.Localhost.DAL
{
    public class WFPUSER_T1301LocalhostDAL : SQLiteDBHelpLocalhostDAL
    {
        /// <summary>
        /// Doubles each single quote so the text stays inside the quoted LIKE literal, e.g. O'Neil
        /// becomes O''Neil. A null passes through and concatenates as nothing, which leaves the
        /// pattern '%%'.
        /// </summary>
        private static string EscapeLiteral(string text)
        {
            return text == null ? text : text.Replace("'", "''");
        }

        public DataTable SelectProductClassification(string ac0016)
        {
            DataTable data;
            // objid and parentid come back unaliased, while Objname and Objjc are renamed to 编码
            // and 名称 for display.
            string strSql = "select objid,parentid,Objname 编码,Objjc 名称 from WFPUSER_T1301 WHERE  AI0520='0' and ac0016 like '%"+EscapeLiteral(ac0016)+"%' and TD0521!='原料' ";

            data = ExecuteDataTable(strSql, null);
            return data;
        }
        public DataTable SelectSuitClassification(string ac0016)
        {
            DataTable data;
            string strSql = "select objid,parentid,Objname 编码,Objjc 名称 from WFPUSER_T1301 WHERE  AI0520='1'and ac0016 like '%" + EscapeLiteral(ac0016) + "%' and TD0521!='原料' ";

            data = ExecuteDataTable(strSql, null);
            return data;
        }
    }
}
