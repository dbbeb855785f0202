/*
 * Gives each local DAL class its SQLite access. Each call opens its own connection to DbFile, runs
 * its work and closes the connection. Queries are read into a DataTable built from the reader,
 * with column types taken from the values. Subclasses add statements to Sqls and run them together
 * with the parameterless ExecuteNonQuery, which clears the queue. IsTableExist and IsIndexExist
 * look names up in sqlite_master.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using TALVENO.Helper;

namespace TALVENO.Localhost.DAL
{
    /// <summary>
    /// 本地库访问基类: the local SQLite file EdbPublic.GetDataPath() + "&lt;host&gt;_&lt;DBName&gt;_order.db"
    /// (created when first opened). Single statements throw on failure; the queued batch Sqls runs in
    /// one transaction and reports its failure in err.
    /// </summary>
    public class SQLiteDBHelpLocalhostDAL
    {
        /// <summary>
        /// Set only when a batch fails. A successful batch leaves any earlier message as it was.
        /// </summary>
        public string err = "";
        public List<SqlInfo> Sqls = new List<SqlInfo>();

        /// <summary>The local database file of the session's server and account.</summary>
        public static string DbFile
        {
            get { return EdbPublic.GetDataPath() + midetor.Server.WFPWS_DataSource.getServerUrl().Split('.')[0].Replace(@"http://", "") + "_" + EdbPublic.DBName + "_order.db"; }
        }

        private SQLiteConnection Open()
        {
            SQLiteConnection con = new SQLiteConnection("Data Source=" + DbFile);
            con.Open();
            return con;
        }

        private static SQLiteCommand Command(SQLiteConnection con, string sql, SQLiteParameter[] parameters)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, con);
            if (parameters != null)
            {
                foreach (SQLiteParameter p in parameters)
                {
                    // A null value is sent as SQL NULL. This also changes the caller's parameter
                    // object.
                    if (p.Value == null) p.Value = DBNull.Value;
                    cmd.Parameters.Add(p);
                }
            }
            return cmd;
        }

        public DataTable ExecuteDataTable(string sql, SQLiteParameter[] parameters = null)
        {
            using (SQLiteConnection con = Open())
            using (SQLiteCommand cmd = Command(con, sql, parameters))
            using (SQLiteDataReader r = cmd.ExecuteReader())
            {
                DataTable dt = new DataTable();
                List<object[]> rows = new List<object[]>();
                while (r.Read())
                {
                    object[] row = new object[r.FieldCount];
                    // All rows are read first, so each column's type can be chosen from every
                    // value before the columns are created.
                    r.GetValues(row);
                    rows.Add(row);
                }
                for (int i = 0; i < r.FieldCount; i++)
                {
                    // A column takes the type of its values; mixed columns become text.
                    Type type = null;
                    // Int64 values 1, NULL, 2 give an Int64 column. The values 1 and "x" give a
                    // string column. A column that is all NULL also becomes string.
                    foreach (object[] row in rows)
                    {
                        if (row[i] == DBNull.Value) continue;
                        if (type == null) type = row[i].GetType();
                        else if (type != row[i].GetType()) { type = typeof(string); break; }
                    }
                    // Repeated names get underscores: two "objname" columns become "objname" and
                    // "objname_".
                    string col = r.GetName(i);
                    while (dt.Columns.Contains(col)) col += "_";
                    dt.Columns.Add(col, type ?? typeof(string));
                }
                foreach (object[] row in rows)
                {
                    // In string columns each non-null value is turned into text with the invariant
                    // culture, so 1.5 becomes "1.5", never "1,5".
                    for (int i = 0; i < row.Length; i++)
                        if (dt.Columns[i].DataType == typeof(string) && row[i] != DBNull.Value)
                            row[i] = Convert.ToString(row[i], System.Globalization.CultureInfo.InvariantCulture);
                    dt.Rows.Add(row);
                }
                return dt;
            }
        }

        public int ExecuteNonQuery(string sql, SQLiteParameter[] parameters = null)
        {
            using (SQLiteConnection con = Open())
            using (SQLiteCommand cmd = Command(con, sql, parameters))
            {
                // Returns the number of rows the statement changed.
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Runs the queued statements in one transaction, then empties the queue.</summary>
        public int ExecuteNonQuery()
        {
            int count = 0;
            using (SQLiteConnection con = Open())
            using (SQLiteTransaction tx = con.BeginTransaction())
            {
                try
                {
                    // Each queued statement runs inside the transaction, and the first failure
                    // stops the loop.
                    foreach (SqlInfo info in Sqls)
                    {
                        using (SQLiteCommand cmd = Command(con, info.Sql, info.Parameters))
                        {
                            cmd.Transaction = tx;
                            count += cmd.ExecuteNonQuery();
                        }
                    }
                    tx.Commit();
                }
                catch (Exception ex)
                {
                    // The rollback undoes the whole batch. The failure is returned as -1 with its
                    // message in err, not thrown.
                    tx.Rollback();
                    err = ex.Message;
                    count = -1;
                }
            }
            // The queue is emptied after a failure too, so a retry must queue its statements
            // again.
            Sqls.Clear();
            return count;
        }

        public bool IsTableExist(string tablename)
        {
            return Exists("table", tablename);
        }

        public bool IsIndexExist(string indexname)
        {
            return Exists("index", indexname);
        }

        private bool Exists(string type, string name)
        {
            // Names match without regard to case. type is "table" or "index", as sqlite_master
            // stores it.
            DataTable dt = ExecuteDataTable("select count(*) from sqlite_master where type=@type and lower(name)=lower(@name)",
                new SQLiteParameter[] { new SQLiteParameter("@type", type), new SQLiteParameter("@name", name) });
            // count(*) comes back as Int64, and any count above 0 means the name exists.
            return Convert.ToInt64(dt.Rows[0][0]) > 0;
        }
    }
}
