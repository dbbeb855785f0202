/*
 * Wraps two remote MIDETOR calls, one that creates a temporary table and one that writes a DataSet
 * into it, each sent through the inherited MIDETOR_SYS_ExeWTSelectSQLOut with a call code. The
 * DataSet-returning methods fill the shared parm dictionary and updata before each call. The
 * string-returning wrappers read the reply's second table, log exceptions, and return message text
 * rather than throw.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MIDETORPublic;
using MIDETORFieldEncDic;
using System.Data;

namespace DortaRo.Common
{
    /// <summary>
    /// Calls to the remote MIDETOR service use the shared parm and updata fields, so one instance must
    /// not run two calls at once.
    /// </summary>
    public class MIDETORWorkTable : MIDETORConnectionServerData
    {
        /// <summary>
        /// 根据表结构创建临时表
        /// </summary>
        /// <returns></returns>
        public DataSet GetCreateTemporaryTable(string dbname, string temTable, string webUrl)
        {
            string errStr = string.Empty;

            // Clearing parm and resetting updata first keeps values from an earlier call out of
            // this request.
            parm.Clear();
            updata = null;

            parm.Add("dbname", dbname);
            parm.Add("temTable", temTable);

            // The call code and the two parameters are all this request carries; updata stays
            // null, so no rows are sent.
            return MIDETOR_SYS_ExeWTSelectSQLOut("WT_USR_T2018_61", webUrl);
        }

        public string CreateTemporaryTable(string dbname, string temTable, string webUrl)
        {
            string reValue = string.Empty;
            DataSet resultDs = new DataSet();
            try
            {
                // Single quotes in the table text are turned into colons, so the text reaching the
                // service holds no single quote.
                temTable = temTable.Replace("'", ":");
                resultDs = GetCreateTemporaryTable(dbname, temTable, webUrl);
                if (resultDs != null && resultDs.Tables.Count > 0)
                {
                    // A reply with only one table makes Tables[1] throw, and the catch below
                    // returns the exception text.
                    DataTable dt = resultDs.Tables[1];
                    if (dt.Rows.Count > 0)
                    {
                        // The loop keeps overwriting reValue, so with several reply rows only the
                        // last row's msg is returned.
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            DataRow dr = dt.Rows[j];
                            if (dr.Table.Columns.Contains("msg"))
                            {
                                reValue = dr["msg"].ToString();
                            }
                            else
                            {
                                reValue = "输出列不存在!";
                            }
                        }
                    }
                    else
                    {
                        reValue = "无数据返回!";
                    }

                }
                else
                {
                    reValue = "创建临时表失败!";
                }

            }
            catch (Exception ex)
            {
                // The exception text is both returned and appended to 构造临时表bug.log in the startup
                // folder, so callers get a message string instead of an exception.
                reValue = ex.ToString();
                Log.WriteLogs(string.Empty, string.Empty, string.Empty, "创建临时表" + ex.ToString(), Application.StartupPath + "\\构造临时表bug.log", false);
            }
            return reValue;
        }
        /// <summary>
        /// 数据更新
        /// </summary>
        /// <param name="dbname">用户名</param>
        /// <param name="exectype">插入类型</param>
        /// <param name="temtablename">临时表</param>
        /// <param name="ds">会更新到此表的数据</param>
        /// <param name="webUrl">服务路径</param>
        /// <returns></returns>
        public DataSet ExecDataWrite(string dbname, string exectype, string temtablename, DataSet ds, string webUrl)
        {
            string errStr = string.Empty;

            parm.Clear();
            updata = null;

            parm.Add("dbname", dbname);
            parm.Add("exectype", exectype);
            parm.Add("temTableName", temtablename);

            // updata carries the DataSet to write, alongside the three parameters, in the
            // WT_USR_T2018_62 call.
            updata = ds;

            return MIDETOR_SYS_ExeWTSelectSQLOut("WT_USR_T2018_62", webUrl);

        }

        public string GetExecDataWrite(string dbname, string exectype, string temtablename, DataTable ds, string webUrl)
        {
            DataSet ReturnDs = new DataSet();
            string reValue = string.Empty;
            DataSet upDs = new DataSet();
            // A copy of the passed table is added to the new DataSet, so a table of another
            // DataSet can be sent.
            DataTable upDt = ds.Copy();
            try
            {
                // An empty table is left out, so the service then receives a DataSet with no
                // tables.
                if (upDt.Rows.Count > 0)
                {
                    upDs.Tables.Add(upDt);
                }
                ReturnDs = ExecDataWrite(dbname, exectype, temtablename, upDs, webUrl);
                if (ReturnDs != null && ReturnDs.Tables.Count > 0)
                {
                    // As in CreateTemporaryTable, the message is in the table after the reply's header.
                    DataTable dt = ReturnDs.Tables[1];
                    if (dt.Rows.Count > 0)
                    {
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            DataRow dr = dt.Rows[j];
                            if (dr.Table.Columns.Contains("msg"))
                            {
                                reValue = dr["msg"].ToString();
                            }
                            else
                            {
                                reValue = "输出列不存在!";
                            }
                        }
                    }
                    else
                    {
                        reValue = "无数据返回!";
                    }

                }
                else
                {
                    // The failure text starts with exectype, telling which write failed.
                    reValue = exectype + "写入数据失败!";
                }

            }
            catch (Exception ex)
            {
                // As in CreateTemporaryTable, the exception is returned as text and logged, here
                // to 写入数据bug.log.
                reValue = ex.ToString();
                Log.WriteLogs(string.Empty, string.Empty, string.Empty, "写入数据" + ex.ToString(), Application.StartupPath + "\\写入数据bug.log", false);
            }
            return reValue;
        }
    }
}
