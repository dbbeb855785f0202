/*
 * Keeps local SQLite tables in step with table data received elsewhere, keyed on a rowver column.
 * SetTable compares an existing table's columns with a one-column "name" table, like the one
 * GetServerTableColumns builds from a source DataTable. On any mismatch it drops and recreates the
 * table, so the table's rows are lost. GetMaxRowver and GetRowver read the row versions held
 * locally; InsertRow, DeleteRow and DeleteRowByObjid add or remove rows; the remaining methods
 * clear a table, add indexes or count schema entries. Table and column names are concatenated into
 * the SQL text, while InsertRow passes its values as parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Collections;
namespace TALVENO.Localhost.DAL
{
    /// <summary>
    /// 数据库表结构操作
    /// </summary>
    public class OperationLocalDataLocalhostDAL:SQLiteDBHelpLocalhostDAL
    {
        /// <summary>
        /// 设置表
        /// </summary>
        /// <param name="tablename">表名</param>
        /// <param name="mytb1">表结构</param>
        public void SetTable(string tablename, DataTable mytb1)
        {
            // An existing table keeps its rows when its columns match; any difference drops the
            // table and recreates it empty.
            if (IsTableExist(tablename))
            {
                ArrayList localcolumns = GetLocalTableColumns(tablename);
                bool Ismatch = IsColumnsMatch(localcolumns, mytb1);
                if (!Ismatch)
                {
                    DropTable(tablename);
                    CreateTable(tablename, mytb1);
                }
            }
            else
            {
                CreateTable(tablename, mytb1);
            }
        }
        /// <summary>
        /// 创建一个表
        /// </summary>
        /// <param name="tablename">表名</param>
        /// <param name="mytb1">表结构</param>
        private void CreateTable(string tablename, DataTable mytb1)
        {

            string sql = "";
            // Nothing is created when the table already exists or when mytb1 has no "name" column.
            if (!IsTableExist(tablename) && mytb1.Columns.Contains("name"))
            {
                string tablecolumn = "";
                // Every column except rowver is declared without a type, and rowver is appended
                // last as the primary key whether or not the source listed it. For example, names
                // {a, b, rowver} give CREATE TABLE t(a,b,rowver bigint PRIMARY KEY NOT NULL).
                DataRow[] rws = mytb1.Select("name<>'rowver'");
                foreach (DataRow rw in rws)
                {
                    tablecolumn += rw["name"].ToString() + ",";
                }
                tablecolumn += "rowver bigint PRIMARY KEY NOT NULL";
                sql = "CREATE  TABLE " + tablename + "(" + tablecolumn + ")";
                ExecuteNonQuery(sql);
            }
        }
        /// <summary>
        /// 获取表中最大的RW
        /// </summary>
        public string GetMaxRowver(string tablename)
        {
            string rowver = "";
            string GetRowverSql = "";
            if (IsTableExist(tablename))
            {
                // MAX over an empty table yields NULL, whose text is "", and that is turned into
                // "0"; a missing table also gives "0".
                GetRowverSql = "select max(rowver) as rowver from " + tablename;
                DataTable dt = new DataTable();
                dt = ExecuteDataTable(GetRowverSql);
                if (dt.Rows.Count > 0)
                {
                    rowver = dt.Rows[0]["rowver"].ToString();
                    if (rowver.Equals(""))
                    {
                        rowver = "0";
                    }
                }
            }
            else
            {
                rowver = "0";
            }
            return rowver;
        }
        /// <summary>
        /// 获取RW
        /// </summary>
        public DataTable GetRowver(string tablename)
        {
            DataTable dt = new DataTable();
            if (IsTableExist(tablename))
            {
                string GetRowverSql = "";
                GetRowverSql = "select rowver from " + tablename;
                dt = ExecuteDataTable(GetRowverSql);
            }
            else
            {
                // A missing table yields an empty table with a string rowver column, so callers
                // can read the same column either way.
                dt.Columns.Add("rowver", typeof(string));
            }
            return dt;
        }
        /// <summary>
        /// 插入行
        /// </summary>
        /// <param name="tablename">表名</param>
        /// <param name="mytb1">数据</param>
        public void InsertRow(string tablename, DataTable mytb1, string key = "rowver")
        {
            // Rows are written only when mytb1 has rows and carries both the rowver column and the
            // key column; otherwise the call does nothing.
            if (mytb1 != null && mytb1.Rows.Count > 0 && mytb1.Columns.Contains("rowver") && mytb1.Columns.Contains(key))
            {
                // A separate helper instance collects one statement per row in its Sqls list and
                // runs them all in a single ExecuteNonQuery call after the loop.
                SQLiteDBHelpLocalhostDAL help = new SQLiteDBHelpLocalhostDAL();
                string tablecolumn = "";
                string param = "";
                string sql = "";
                for (int i = 0; i < mytb1.Columns.Count; i++)
                {
                    tablecolumn += mytb1.Columns[i].ColumnName + ",";
                    param += "@" + mytb1.Columns[i].ColumnName + ",";
                }
                tablecolumn = tablecolumn.Substring(0, tablecolumn.Length - 1);
                param = param.Substring(0, param.Length - 1);
                // One statement text serves every row. For example, columns {id, rowver} give
                // insert into t(id,rowver)values(@id,@rowver), with each parameter named after its
                // column.
                sql = "insert into " + tablename + "(" + tablecolumn + ")values(" + param + ")";
                int PartameterNum = mytb1.Columns.Count;
                foreach (DataRow mybiao in mytb1.Rows)
                {
                    SQLiteParameter[] mysqltess = new SQLiteParameter[PartameterNum];
                    for (int i = 0; i < PartameterNum; i++)
                    {
                        // Each value is passed as its ToString text, so a DBNull becomes "" and
                        // numbers are formatted in the current culture.
                        mysqltess[i] = new SQLiteParameter("@" + mytb1.Columns[i].ColumnName, mybiao[i].ToString());
                    }
                    help.Sqls.Add(new SqlInfo(sql, mysqltess));
                }
                help.ExecuteNonQuery();

            }
        }
        /// <summary>
        /// 删除行
        /// </summary>
        /// <param name="tablename">表名</param>
        /// <param name="mytb1">要删除的行列表</param>
        public void DeleteRow(string tablename, DataTable mytb1, string key = "rowver")
        {
            // The rowver column is required even when a different key is named.
            if (mytb1 != null && mytb1.Rows.Count > 0 && mytb1.Columns.Contains("rowver") && mytb1.Columns.Contains(key))
            {
                string rowvers = "";
                string deletesql = "";
                foreach (DataRow mybiao in mytb1.Rows)
                {
                    // Each key value is quoted with any single quote doubled. The trailing 0
                    // closes the list after the last comma, so rows keyed 5 and 7 give in
                    // ('5','7',0).
                    rowvers += "'" + mybiao[key].ToString().Replace("'", "''") + "',";
                }
                rowvers += "0";
                deletesql = "DELETE FROM " + tablename + " where " + key + " in (" + rowvers + ")";
                ExecuteNonQuery(deletesql);
            }
        }
        /// <summary>
        ///根据表名删除该表的所有数据，但表结构还存在
        /// </summary>
        public void DeleteAllLocalDataByTableName(string _tableName)
        {
            string deletesql = "";
            // Only the rows are removed; the table and its columns stay, so InsertRow can fill it
            // again without SetTable.
            deletesql = "DELETE FROM " + _tableName;
            ExecuteNonQuery(deletesql);
        }
        /// <summary>
        /// 删除行--根据objid(服务器返回的数据和本地rowver对不上的数据数据采取的办法)
        /// </summary>
        /// <param name="tablename">表名</param>
        /// <param name="ds">删除的数据</param>
        public void DeleteRowByObjid(string tablename, DataSet ds, string key)
        {
            // ds needs at least three tables. Keys are read from the rows of Tables[2], but the
            // key column is checked on Tables[1], so a Tables[2] without that column makes
            // mybiao[key] throw.
            if (ds.Tables[2] != null && ds.Tables[2].Rows.Count > 0 && ds.Tables[1].Columns.Contains(key))
            {
                string rowvers = "";
                string deletesql = "";
                foreach (DataRow mybiao in ds.Tables[2].Rows)
                {
                    rowvers += "'" + mybiao[key].ToString().Replace("'", "''") + "',";
                }
                rowvers += "0";
                deletesql = "DELETE FROM " + tablename + " where " + key + " in (" + rowvers + ")";
                ExecuteNonQuery(deletesql);
            }
        }
        /// <summary>
        /// 获取表列
        /// </summary>
        private ArrayList GetLocalTableColumns(string tablename)
        {
            ArrayList localcolumns = new ArrayList();
            string GetColumnsSql = "";
            // limit 0,0 returns no rows, but the result still carries the table's column names.
            GetColumnsSql = "select " + " * from " + tablename + " where " + "  rowver limit 0,0 ";
            DataTable dt = ExecuteDataTable(GetColumnsSql);
            if (dt != null && dt.Columns.Count > 0)
            {
                int num = dt.Columns.Count;
                for (int j = 0; j < num; j++)
                {
                    localcolumns.Add(dt.Columns[j].ColumnName);
                }
            }
            return localcolumns;
        }
        /// <summary>
        /// 删除表
        /// </summary>
        /// <param name="tablename">表名</param>
        private void DropTable(string tablename)
        {
            string sql = "";
            if (IsTableExist(tablename))
            {
                sql = "drop table " + tablename;
                ExecuteNonQuery(sql);
            }
        }
        /// <summary>
        /// 比较本地表结构和获取到的表结构是否一样
        /// </summary>
        /// <param name="localcolumns">本地表列</param>
        /// <param name="mytb1">表结构</param>
        /// <returns></returns>
        private bool IsColumnsMatch(ArrayList localcolumns, DataTable mytb1)
        {
            // rowver is removed before comparing because CreateTable always adds it itself; this
            // also changes the ArrayList the caller passed in.
            localcolumns.Remove("rowver");
            DataRow[] rws = mytb1.Select("name<>'rowver'");
            bool contains;
            bool flag = true;
            if (mytb1 != null && mytb1.Columns.Contains("name"))
            {
                // Columns match when the counts are equal and every name is found, in any order
                // and case-sensitively. For example, local {a, b, rowver} matches names {b, a} but
                // not {a, c}.
                if (localcolumns.Count == rws.Length)
                {
                    foreach (DataRow rw in rws)
                    {
                        contains = localcolumns.Contains(rw["name"].ToString());
                        if (!contains)
                        {
                            flag = false;
                            break;
                        }
                    }
                }
                else
                {
                    flag = false;
                }

            }
            return flag;
        }
        /// <summary>
        /// 服务器的表结构
        /// </summary>
        /// <param name="mytb"></param>
        /// <returns></returns>
        public DataTable GetServerTableColumns(DataTable mytb)
        {
            // Turns the column names of mytb into rows of a one-column "name" table, which is the
            // shape that SetTable, CreateTable and IsColumnsMatch read.
            DataTable dt = new DataTable();
            dt.Columns.Add("name", typeof(string));
            for (int i = 0; i < mytb.Columns.Count; i++)
            {
                dt.Rows.Add(mytb.Columns[i].ColumnName);
            }
            return dt;
        }

        public void OptimizationDb(bool IsKhqx)
        {
            // Each index is queued only when no index of that name exists, and the batch runs only
            // when something was queued. A repeated call therefore adds nothing, and the group
            // under IsKhqx is created only when that flag is true.
            SQLiteDBHelpLocalhostDAL localdb = new SQLiteDBHelpLocalhostDAL();
            if (!localdb.IsIndexExist("T1301Objname"))
                localdb.Sqls.Add(new SqlInfo("CREATE INDEX T1301Objname ON WFPUSER_T1301('Objname')"));
            if (IsKhqx)
            {
                if (!localdb.IsIndexExist("indexkhshr1103"))
                    localdb.Sqls.Add(new SqlInfo("CREATE INDEX indexkhshr1103  ON WFPUSER_C1103(客户收货人)"));
                if (!localdb.IsIndexExist("indexC1103_客户等级"))
                   localdb.Sqls.Add(new SqlInfo("create index indexC1103_客户等级 on WFPUSER_C1103('客户等级')"));
                if (!localdb.IsIndexExist("T0314TC0013"))
                    localdb.Sqls.Add(new SqlInfo("CREATE INDEX T0314TC0013 ON WFPUSER_T0314('TC0013')"));
                if (!localdb.IsIndexExist("indexc1103khlb"))
                    localdb.Sqls.Add(new SqlInfo("create index indexc1103khlb on WFPUSER_C1103('客户类别')"));
                if (!localdb.IsIndexExist("indexc0102flbh"))
                    localdb.Sqls.Add(new SqlInfo("create index indexc0102flbh on WFPUSER_C0102('分类编号')"));
                if (!localdb.IsIndexExist("C0110OBJNAME"))
                    localdb.Sqls.Add(new SqlInfo("CREATE INDEX C0110OBJNAME ON  WFPUSER_C0110('objname')"));
            }
            if (!localdb.IsIndexExist("T0301TI0106"))
                localdb.Sqls.Add(new SqlInfo("CREATE INDEX T0301TI0106 ON WFPUSER_T0301('TI0106')"));
            if (!localdb.IsIndexExist("T0316TC0013"))
                localdb.Sqls.Add(new SqlInfo("CREATE INDEX T0316TC0013 ON WFPUSER_T0316('TC0013')"));
            if (!localdb.IsIndexExist("indext0301_ad0521"))
                localdb.Sqls.Add(new SqlInfo("create index indext0301_ad0521 on WFPUSER_T0301('ad0521')"));
            if (!localdb.IsIndexExist("indext0301_TD0502"))
                localdb.Sqls.Add(new SqlInfo("create index indext0301_TD0502 on WFPUSER_T0301('TD0502')"));
            if (localdb.Sqls.Count > 0)
                localdb.ExecuteNonQuery();

        }
        /// <summary>
        /// 完整性检查
        /// </summary>
        /// <returns></returns>
        public DataTable DataIntegrity()
        {
            DataTable dt = new DataTable();
            // The result is a single count of all sqlite_master entries other than
            // sqlite_sequence, which includes indexes as well as tables.
            string sql = "SELECT COUNT(*) FROM sqlite_master where tbl_name<>'sqlite_sequence'";
            dt = ExecuteDataTable(sql);
            
            return dt;
        }
    }
}
