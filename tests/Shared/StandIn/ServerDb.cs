using System.Data;
using System.Data.SQLite;
using System.IO;

namespace Enterprise.Tests
{
    /// <summary>
    /// The data-server stand-in's database (wfpserver.db in a test's data folder), read and written
    /// directly; linked into the test projects that start the stand-in.
    /// </summary>
    public static class ServerDb
    {
        static SQLiteCommand Command(SQLiteConnection con, string sql, object[] nameValues)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, con);
            for (int i = 0; i < nameValues.Length; i += 2)
                cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1]);
            return cmd;
        }

        static SQLiteConnection Open(string data)
        {
            SQLiteConnection con = new SQLiteConnection("Data Source=" + Path.Combine(data, "wfpserver.db"));
            con.Open();
            return con;
        }

        /// <summary>The first column of the first row (null when there is none).</summary>
        public static object Scalar(string data, string sql, params object[] nameValues)
        {
            using (SQLiteConnection con = Open(data))
            using (SQLiteCommand cmd = Command(con, sql, nameValues))
                return cmd.ExecuteScalar();
        }

        /// <summary>All rows.</summary>
        public static DataTable Table(string data, string sql)
        {
            using (SQLiteConnection con = Open(data))
            using (SQLiteCommand cmd = Command(con, sql, new object[0]))
            using (SQLiteDataReader r = cmd.ExecuteReader())
            {
                DataTable t = new DataTable();
                t.Load(r);
                return t;
            }
        }
    }
}
