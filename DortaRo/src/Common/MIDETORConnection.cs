using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;

namespace DortaRo.Common
{
    /// <summary>
    /// Settings the host hands to every connection made on the SQL path (ExcuteSql.InitCon).
    /// </summary>
    public static class MIDETORConnectionObj
    {
        public static string WebConfigPath;
        public static EventLog EventLog;
    }

    /// <summary>
    /// The engine's connection to the midetor database. On SQL Server (a connection string) the
    /// procedures, statements and bulk copies run there. In VM mode (IsVm with WebUrl, or a
    /// connection given as the data server's URL, remoting first: tcp://host:port/…) each stored
    /// procedure is sent through the data server as VMBaseMIDETOR sends its work tables: the
    /// procedure's name without its database part is the work table, the SqlParameters its
    /// parameters. A staging table is made and filled there through MIDETORWorkTable
    /// (WT_USR_T2018_61, WT_USR_T2018_62, the upload's table name as exectype).
    /// </summary>
    public class MIDETORConnection
    {
        public string WebUrl;
        public bool IsVm;
        private SqlConnection sqlConnection;

        public MIDETORConnection(string connection)
        {
            if (connection != null && connection.Contains("://"))
            {
                WebUrl = connection;
                IsVm = true;
            }
            else
                sqlConnection = new SqlConnection(connection);
        }

        /// <summary>
        /// A connection to the data server; the caller sets WebUrl and IsVm. The link is
        /// VMBaseMIDETOR's: remoting (1) first, then the web service.
        /// </summary>
        public MIDETORConnection(int linkType)
        {
        }

        /// <summary>Runs a stored procedure; its result sets are the tables of the DataSet. Null with err set on failure.</summary>
        public DataSet ExcuteSpDataSet(string procName, out string err, params SqlParameter[] parameters)
        {
            err = null;
            try
            {
                if (IsVm)
                    return new ProcCall().Run(procName, parameters, WebUrl, out err);
                using (SqlCommand cmd = new SqlCommand(procName, Open()) { CommandType = CommandType.StoredProcedure, CommandTimeout = 0 })
                {
                    cmd.Parameters.AddRange(parameters);
                    DataSet ds = new DataSet();
                    new SqlDataAdapter(cmd).Fill(ds);
                    cmd.Parameters.Clear();
                    return ds;
                }
            }
            catch (Exception ex)
            {
                err = ex.Message;
                return null;
            }
        }

        /// <summary>Runs a statement (parameters: a SqlParameter[] or null); err tells a failure.</summary>
        public void ExecuteDataReader(string sql, out string err, object parameters = null)
        {
            err = null;
            try
            {
                if (IsVm)
                {
                    string msg = new MIDETORWorkTable().CreateTemporaryTable("", sql, WebUrl);
                    err = msg.Contains("成功") ? null : msg;
                    return;
                }
                using (SqlCommand cmd = new SqlCommand(sql, Open()) { CommandTimeout = 0 })
                {
                    if (parameters is SqlParameter[])
                        cmd.Parameters.AddRange((SqlParameter[])parameters);
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                }
            }
            catch (Exception ex)
            {
                err = ex.Message;
            }
        }

        /// <summary>Copies the rows of dt into table (by column name); returns the error text, empty on success.</summary>
        public string DataBulkCopy(DataTable dt, string table)
        {
            try
            {
                if (IsVm)
                {
                    int dots = table.IndexOf("..", StringComparison.Ordinal);
                    string msg = new MIDETORWorkTable().GetExecDataWrite(dots < 0 ? "" : table.Substring(0, dots), dt.TableName, table, dt.Copy(), WebUrl);
                    return msg.Contains("成功") ? string.Empty : msg;
                }
                using (SqlBulkCopy copy = new SqlBulkCopy(Open()) { DestinationTableName = table, BulkCopyTimeout = 0 })
                {
                    foreach (DataColumn c in dt.Columns)
                        copy.ColumnMappings.Add(c.ColumnName, c.ColumnName);
                    copy.WriteToServer(dt);
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public void CloseConnection()
        {
            if (sqlConnection != null)
                sqlConnection.Close();
        }

        private SqlConnection Open()
        {
            if (sqlConnection.State != ConnectionState.Open)
                sqlConnection.Open();
            return sqlConnection;
        }

        /// <summary>
        /// One procedure sent through the data server with VMBaseMIDETOR's keys and binary call;
        /// the reply's header table is dropped, so the procedure's first result is Tables[0].
        /// </summary>
        private class ProcCall : VMBaseMIDETOR
        {
            public DataSet Run(string procName, SqlParameter[] parameters, string webUrl, out string error)
            {
                parm.Clear();
                updata = null;
                string user = "";
                foreach (SqlParameter p in parameters)
                {
                    string name = p.ParameterName.TrimStart('@');
                    parm[name] = p.Value == null || p.Value == DBNull.Value ? "" : Convert.ToString(p.Value);
                    if (string.Equals(name, "wfpuser", StringComparison.OrdinalIgnoreCase))
                        user = parm[name];
                }
                int dots = procName.LastIndexOf("..", StringComparison.Ordinal);
                DataSet ds = MIDETOR_SYS_ExeWTSelectSQLOut(dots < 0 ? procName : procName.Substring(dots + 2), user, webUrl);
                error = string.IsNullOrEmpty(err) ? null : err;
                if (ds == null)
                {
                    error = error ?? "数据服务器没有返回数据";
                    return null;
                }
                ds.Tables.RemoveAt(0);
                return ds;
            }
        }
    }
}
