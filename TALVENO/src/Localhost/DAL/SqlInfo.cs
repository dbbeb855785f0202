/*
 * Pairs one SQL statement with its optional SQLite parameters, so the two travel together to the
 * code that runs them.
 */
using TALVENO.MODEL;

namespace TALVENO.Localhost.DAL
{
    public class SqlInfo
    {
        private System.Data.SQLite.SQLiteParameter[] parameters;
        public string Sql
        {
            set
            {
                if (sql == value)
                    return;
                sql = value;
            }
            get
            {
                return sql;
            }
        }
        public System.Data.SQLite.SQLiteParameter[] Parameters
        {
            set
            {
                if (parameters == value)
                    return;
                parameters = value;
            }
            get
            {
                return parameters;
            }
        }
        private string sql = "";
        /// <summary>
        /// parameters may be left out, which leaves it null. Both values are stored as given, and
        /// the setters can replace them later.
        /// </summary>
        public SqlInfo(string sql, System.Data.SQLite.SQLiteParameter[] parameters = null)
        {
            this.sql = sql;
            this.parameters = parameters;
        }
    }
}
