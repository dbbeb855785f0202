// Stand-in for the data server's storage: one SQLite file, work tables and procedures as SQL files.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Text.RegularExpressions;

namespace WFPServer
{
    /// <summary>
    /// The data folder: wfpserver.db (created from schema.sql and schema/*.sql on first start), files/ for uploads,
    /// and optionally worktables/ and procs/ that take precedence over the ones shipped beside the
    /// program (WFPServer/worktables, WFPServer/procs).
    /// </summary>
    public class Store
    {
        public readonly string Dir;
        private readonly string dbPath;
        private readonly string appDir;

        public Store(string dir)
        {
            Dir = Path.GetFullPath(dir);
            appDir = Path.Combine(Path.GetDirectoryName(typeof(Store).Assembly.Location), "WFPServer");
            Directory.CreateDirectory(Path.Combine(Dir, "files"));
            dbPath = Path.Combine(Dir, "wfpserver.db");
            if (!File.Exists(dbPath))
            {
                // schema.sql, then each module's tables and seed in schema/*.sql, in name order.
                List<string> scripts = new List<string> { Path.Combine(appDir, "schema.sql") };
                string[] parts = Directory.Exists(Path.Combine(appDir, "schema")) ? Directory.GetFiles(Path.Combine(appDir, "schema"), "*.sql") : new string[0];
                Array.Sort(parts, StringComparer.Ordinal);
                scripts.AddRange(parts);
                using (SQLiteConnection con = Open())
                {
                    foreach (string script in scripts)
                    {
                        using (SQLiteCommand cmd = new SQLiteCommand(File.ReadAllText(script), con))
                        {
                            cmd.ExecuteNonQuery();
                        }
                        // A rowver column is kept as SQL Server keeps a rowversion, from the script that
                        // makes it on: every insert and update of its row raises the database's one
                        // counter (行版本) into it.
                        List<string> versioned = new List<string>();
                        using (SQLiteCommand cmd = new SQLiteCommand("SELECT m.name FROM sqlite_master m, pragma_table_info(m.name) c WHERE m.type = 'table' AND c.name = 'rowver' AND m.name <> '行版本'", con))
                        using (SQLiteDataReader r = cmd.ExecuteReader())
                            while (r.Read()) versioned.Add(r.GetString(0));
                        foreach (string table in versioned)
                            foreach (string op in new[] { "INSERT", "UPDATE" })
                                using (SQLiteCommand cmd = new SQLiteCommand(string.Format("CREATE TRIGGER IF NOT EXISTS \"{0}_{1}\" AFTER {1} ON \"{0}\" BEGIN UPDATE 行版本 SET rowver = rowver + 1; "
                                    + "UPDATE \"{0}\" SET rowver = (SELECT rowver FROM 行版本) WHERE rowid = NEW.rowid; END", table, op), con))
                                    cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        public SQLiteConnection Open()
        {
            SQLiteConnection con = new SQLiteConnection("Data Source=" + dbPath);
            con.Open();
            // Calls run at once on their own connections: one waits for another's lock, as a
            // database server does, instead of failing with "database is locked".
            using (SQLiteCommand c = new SQLiteCommand("PRAGMA busy_timeout = 30000", con))
                c.ExecuteNonQuery();
            return con;
        }

        /// <summary>
        /// The SQL of a work table (or procedure) for one kind of call. A file is split into
        /// sections by lines "--@name"; a file without sections serves every kind. A line
        /// "--@name param=value" starts a section that serves that kind only when the parameter
        /// has that value (a procedure's IF on a parameter), before the plain "--@name". Marks on
        /// consecutive lines share the section below them. A line "EXEC name;" stands for the script
        /// of that procedure (or work table).
        /// </summary>
        public string Script(string name, params string[] sections)
        {
            return Script(name, null, sections);
        }

        public string Script(string name, Dictionary<string, object> parms, params string[] sections)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentException("工作表名称为空");
            if (!Regex.IsMatch(name, @"^[\w.\-]+$"))
                throw new ArgumentException("工作表名称无效: " + name);
            string file = null;
            foreach (string folder in new[] { "worktables", "procs" })
            {
                foreach (string root in new[] { Dir, appDir })
                {
                    string f = Path.Combine(root, folder, name + ".sql");
                    if (file == null && File.Exists(f))
                        file = f;
                }
            }
            if (file == null)
                throw new ArgumentException("工作表不存在: " + name);
            string text = File.ReadAllText(file);
            MatchCollection marks = Regex.Matches(text, @"^--@(\w+)(?:[ \t]+(\w+)=([^\r\n]*?))?[ \t]*\r?$", RegexOptions.Multiline);
            string sql = marks.Count == 0 ? text : null;
            foreach (string section in sections)
            {
                for (int i = 0; i < 2 * marks.Count && sql == null; i++)
                {
                    Match mark = marks[i % marks.Count];
                    bool conditional = mark.Groups[2].Success;
                    if (!string.Equals(mark.Groups[1].Value, section, StringComparison.OrdinalIgnoreCase) || conditional != i < marks.Count)
                        continue;
                    object v = null;
                    if (conditional && (parms == null || !parms.TryGetValue(mark.Groups[2].Value, out v) || Convert.ToString(v) != mark.Groups[3].Value))
                        continue;
                    i %= marks.Count;
                    int start = marks[i].Index + marks[i].Length;
                    // Marks on consecutive lines share the section below them.
                    while (i + 1 < marks.Count && text.Substring(start, marks[i + 1].Index - start).Trim().Length == 0)
                        start = marks[++i].Index + marks[i].Length;
                    int end = i + 1 < marks.Count ? marks[i + 1].Index : text.Length;
                    sql = text.Substring(start, end - start);
                }
            }
            if (sql != null && sql.Trim().Length > 0)
                return Regex.Replace(sql, @"^EXEC[ \t]+([\w.\-]+);?[ \t]*\r?$", m => Script(m.Groups[1].Value, parms, sections), RegexOptions.Multiline);
            throw new ArgumentException(string.Format("工作表 {0} 没有 {1} 语句", name, sections[0]));
        }

        /// <summary>
        /// Runs a script in one transaction. Each name @x in the SQL is bound to the parameter
        /// x (null when not sent); the tables of upload become temporary tables of the same name.
        /// Every statement that returns columns gives one table.
        /// </summary>
        public List<DataTable> Run(string sql, Dictionary<string, object> parms, DataSet upload, out int changes)
        {
            List<DataTable> tables = new List<DataTable>();
            using (SQLiteConnection con = Open())
            using (SQLiteTransaction tx = con.BeginTransaction())
            {
                if (upload != null)
                {
                    foreach (DataTable t in upload.Tables)
                        LoadTemp(con, t);
                }
                using (SQLiteCommand cmd = new SQLiteCommand(sql, con, tx))
                {
                    foreach (Match m in Regex.Matches(sql, @"@([\p{L}\p{N}_]+)"))
                    {
                        string name = m.Groups[1].Value;
                        if (cmd.Parameters.Contains("@" + name))
                            continue;
                        object v;
                        parms.TryGetValue(name, out v);
                        cmd.Parameters.AddWithValue("@" + name, v ?? DBNull.Value);
                    }
                    long before = TotalChanges(con);
                    using (SQLiteDataReader r = cmd.ExecuteReader())
                    {
                        do
                        {
                            if (r.FieldCount > 0)
                                tables.Add(ReadTable(r, "Table" + (tables.Count + 1)));
                        } while (r.NextResult());
                    }
                    changes = (int)(TotalChanges(con) - before);
                }
                tx.Commit();
            }
            return tables;
        }

        private static long TotalChanges(SQLiteConnection con)
        {
            using (SQLiteCommand c = new SQLiteCommand("SELECT total_changes()", con))
            {
                return Convert.ToInt64(c.ExecuteScalar());
            }
        }

        private static DataTable ReadTable(SQLiteDataReader r, string name)
        {
            DataTable t = new DataTable(name);
            List<object[]> rows = new List<object[]>();
            while (r.Read())
            {
                object[] row = new object[r.FieldCount];
                r.GetValues(row);
                rows.Add(row);
            }
            for (int i = 0; i < r.FieldCount; i++)
            {
                // A column takes the type of its first non-null value; mixed columns become text.
                Type type = null;
                foreach (object[] row in rows)
                {
                    if (row[i] == DBNull.Value) continue;
                    if (type == null) type = row[i].GetType();
                    else if (type != row[i].GetType()) { type = typeof(string); break; }
                }
                string col = r.GetName(i);
                while (t.Columns.Contains(col)) col += "_";
                t.Columns.Add(col, type ?? typeof(string));
            }
            foreach (object[] row in rows)
            {
                for (int i = 0; i < row.Length; i++)
                {
                    if (t.Columns[i].DataType == typeof(string) && row[i] != DBNull.Value && !(row[i] is string))
                        row[i] = Convert.ToString(row[i], System.Globalization.CultureInfo.InvariantCulture);
                }
                t.Rows.Add(row);
            }
            return t;
        }

        private static void LoadTemp(SQLiteConnection con, DataTable t)
        {
            List<string> cols = new List<string>();
            List<string> marks = new List<string>();
            for (int i = 0; i < t.Columns.Count; i++)
            {
                cols.Add(Quote(t.Columns[i].ColumnName));
                marks.Add("@p" + i);
            }
            string table = "temp." + Quote(t.TableName);
            using (SQLiteCommand c = new SQLiteCommand("CREATE TEMP TABLE " + table + " (" + string.Join(",", cols) + ")", con))
            {
                c.ExecuteNonQuery();
            }
            if (cols.Count == 0)
                return;
            using (SQLiteCommand c = new SQLiteCommand("INSERT INTO " + table + " VALUES (" + string.Join(",", marks) + ")", con))
            {
                foreach (DataRow row in t.Rows)
                {
                    if (row.RowState == DataRowState.Deleted)
                        continue;
                    c.Parameters.Clear();
                    for (int i = 0; i < t.Columns.Count; i++)
                        c.Parameters.AddWithValue("@p" + i, row[i]);
                    c.ExecuteNonQuery();
                }
            }
        }

        public static string Quote(string identifier)
        {
            return "\"" + identifier.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>A file of the files/ folder; names cannot leave it.</summary>
        public string FilePath(string name)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentException("文件名为空");
            string path = Path.GetFullPath(Path.Combine(Dir, "files", name.Replace('\\', '/').TrimStart('/')));
            if (!path.StartsWith(Path.Combine(Dir, "files") + Path.DirectorySeparatorChar))
                throw new ArgumentException("文件名无效: " + name);
            return path;
        }
    }
}
