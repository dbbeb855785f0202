/*
 * Writes downloaded order data into per-account SQL staging tables and then runs a matching stored
 * procedure through ExcuteSql. Each import method returns that procedure's first result cell as
 * its outcome text. Most import methods follow one order: build CREATE text with
 * DataHelper.GetCreateTableSql, run it on a new MIDETORConnection, bulk-copy the DataTable into
 * the table it names, then pass that same name to the procedure. The create must come first, the
 * copy second and the procedure last, because each step works on the table the previous step
 * prepared. When the IsVM flag is set, several methods instead hand the whole DataSet to
 * VMBaseMIDETOR or MIDETORWorkTable and read a message back. Failures come back as short coded
 * strings, with detail in an out error parameter and in log files under the startup folder; a few
 * methods insert rows one at a time, read sales data, record run results or encrypt buyer contact
 * columns in place.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using DortaRo.Common;
using ElogsCBase.Util;

namespace DortaRo.Common
{
    /// <summary>
    /// 调用关系解耦
    /// </summary>
    public class ImportData : DortaRo.Interface.OpenBaseClass
    {

        private VMRemake vmremark;

        #region 淘宝天猫
        /// <summary>
        /// 淘宝天猫交易数据写入接口
        /// </summary>
        /// <param name="connection">wfp连接字符串</param>
        /// <param name="ds">导入数据</param>
        /// <param name="dr">UserMsg表dr</param>
        /// <param name="specialCol">type类型集合</param>
        /// <param name="filepath">接口文件路径</param>
        /// <param name="runbattch">批次编号</param>
        /// <param name="opType">操作类型</param>
        /// <returns></returns>
        public string ImportTradeData(string connection, DataSet ds, System.Data.DataRow dr, string[] specialCol, string filepath, string runbattch, string opType, string is_Guard, out string errmsg, string webUrl = null)
        {

            // Stages ds.Tables[0] for the account and shop read from dr's 主帐号 and 店铺编号 columns. On
            // success it returns the first cell of the procedure's first result table. Otherwise
            // it returns a code: 调用错误1 when the bulk copy reports text, 调用错误2 when creating the
            // table reports text, and 调用错误3 when the procedure gives no DataSet or an error. In
            // the IsVM branch the same two low codes mean something else: an empty remote result,
            // and a result without a 提示 column. On an exception, both the return value and errmsg
            // are the full exception text.
            errmsg = string.Empty;
            // The custom format has full-width colons, which DateTime.ToString copies as literal
            // characters. Stripping them along with '-' and spaces leaves a digit-only stamp:
            // four-digit year; two digits each for month, day, 24-hour hour, minute and second;
            // then four fraction digits, 18 digits in all.
            var sim_datatime = System.DateTime.Now.ToString("yyyy-MM-dd HH：mm：ss：ffff").Replace(@"-", "").Replace(@"：", "").Replace(" ", "");
            #region 生成CSV文件
            string csv_path_name = sim_datatime + opType + dr["主帐号"].ToString() + ds.Tables[0].TableName;
            // The shop key with the is_Guard suffix is the bracketed part of the staging table
            // name. For example, shop S01 with is_Guard "1" and table Trade gives S011Trade. It is
            // reused for both the bulk-copy target and the procedure argument, so both refer to
            // the same table.
            string shopid_guard = dr["店铺编号"].ToString() + is_Guard;
            #endregion
            //1.创建临时表
            StringBuilder createTable = DataHelper.GetCreateTableSql(ds.Tables[0], dr["主帐号"].ToString(), dr["店铺编号"].ToString(), is_Guard, specialCol, true);
            MIDETORConnection midetorCon;
            string createErr = null;
            DataSet out_ds;
            VMBaseMIDETOR vm;
            string writeErr;
            DataSet result;
            try
            {
                // The connection is built before the IsVM test, so the connection string is parsed
                // even when the VM branch never uses it.
                midetorCon = new MIDETORConnection(connection);

                createErr = null;
                // In VM mode the DataSet goes to VMBaseMIDETOR.GoodsWrite with the account, the
                // platform type (平台类型), the shop and webUrl. The local create, copy and procedure
                // steps are skipped, and the CREATE text built above is not sent anywhere.
                if (IsVM)
                {
                    out_ds = null;
                    vm = new VMBaseMIDETOR();
                    out_ds = vm.GoodsWrite(ds, dr["主帐号"].ToString(), dr["平台类型"].ToString(), dr["店铺编号"].ToString(), webUrl);
                    if (out_ds != null && out_ds.Tables.Count > 0)
                    {
                        // The remote outcome is read from the second returned table. If it has a
                        // 提示 column, the first cell of its first row is returned as the message;
                        // any other shape yields 调用错误2.
                        if (out_ds.Tables[1].Columns.Contains("提示"))
                        {
                            return out_ds.Tables[1].Rows[0][0].ToString();
                        }
                        return "调用错误2";
                    }
                    else
                    {
                        return "调用错误1";
                    }
                }
                // The CREATE statement must succeed before any rows are copied. Its error text
                // comes back through createErr, and a null or empty value is treated as success.
                midetorCon.ExecuteDataReader(createTable.ToString(), out createErr, null);
                if (string.IsNullOrEmpty(createErr))
                {
                    // Format {2}..[{0}{1}] yields account, an empty schema part, then the
                    // bracketed shop+guard+table name. For example, account ACC, shopid_guard S011
                    // and table Trade give ACC..[S011Trade]. An empty or null return from
                    // DataBulkCopy counts as success.
                    writeErr = midetorCon.DataBulkCopy(ds.Tables[0], string.Format(@"{2}..[{0}{1}]", shopid_guard, ds.Tables[0].TableName, dr["主帐号"].ToString()));
                    if (!string.IsNullOrEmpty(writeErr))
                    {
                        errmsg = writeErr;
                        // Bulk-copy failures here are also written to sqldebug-001.log in the
                        // application's startup folder before the code is returned.
                        Log.WriteLogs("", "", "", writeErr, System.Windows.Forms.Application.StartupPath + "\\sqldebug-001.log");
                        return "调用错误1";
                    }
                }
                else
                {
                    errmsg = createErr;
                    return "调用错误2";
                }
                // InsertItem receives the operation text 插入, the account with a trailing dot as a
                // name prefix, the account itself, the shop, the platform type and the staging
                // name. Success needs both a non-null DataSet and an empty errmsg from that call.
                result = null;
                //执行存储过程
                result = ExcuteSql.InsertItem(connection, dr["主帐号"].ToString() + ".", dr["主帐号"].ToString(),
                    "插入", dr["店铺编号"].ToString(), dr["平台类型"].ToString(),
                    string.Format(@"{2}..[{0}{1}]", shopid_guard, ds.Tables[0].TableName, dr["主帐号"].ToString()), out errmsg, null);
                if (result != null && string.IsNullOrEmpty(errmsg))
                {
                    // Only the first cell of the first result table is returned. A DataSet with no
                    // tables or no rows raises an index exception here, which the catch below
                    // turns into the exception text.
                    return result.Tables[0].Rows[0][0].ToString();
                }
                else
                {
                    return "调用错误3";
                }
            }
            catch (Exception e)
            {
                // The exception message, source and stack trace go to a file named
                // ExcuteSql_InsertItem_err_msg, with no extension, in the startup folder.
                Log.WriteLogs("", "", "", "错误消息:" + e.Message + ";" + e.Source + ";" + e.StackTrace, Application.StartupPath + @"\ExcuteSql_InsertItem_err_msg");
                // Assigning and returning in one expression makes errmsg and the return value
                // carry the same text on this path.
                return errmsg = e.ToString();
            }
        }

        /// <summary>
        /// 淘宝天猫交易全链路数据写入
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="ds"></param>
        /// <param name="dr"></param>
        /// <param name="specialCol"></param>
        /// <param name="filepath"></param>
        /// <param name="runbattch"></param>
        /// <param name="opType"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public string TradeFullLinkLog(string connection, DataSet ds, System.Data.DataRow dr, string[] specialCol, string filepath, string runbattch, string opType, out string errMsg)
        {
            // Follows the same staging flow as the single-table import, with the fixed suffix
            // FullLink and no VM branch. Each failure returns the raw error text rather than a
            // numbered code, and errMsg holds that same text. When the procedure returns no tables
            // and no error, the method returns errMsg, which is then empty.
            errMsg = string.Empty;
            var sim_datatime = System.DateTime.Now.ToString("yyyy-MM-dd HH：mm：ss：ffff").Replace("-", "").Replace("：", "").Replace(" ", "");
            #region 生成CSV文件
            string csv_path_name = sim_datatime + opType + dr["主帐号"] + ds.Tables[0].TableName;
            // The suffix FullLink keeps these staging tables apart from the ones named with suffix
            // 0 or Release. For example, shop S01 and table Log give S01FullLink Log without the
            // space, i.e. S01FullLinkLog.
            string shopid_guard = dr["店铺编号"].ToString() + "FullLink";
            #endregion
            //1.创建临时表
            StringBuilder createTable = DataHelper.GetCreateTableSql(ds.Tables[0], dr["主帐号"].ToString(), dr["店铺编号"].ToString(), "FullLink", specialCol, true);
            MIDETORConnection midetorCon;
            try
            {
                midetorCon = new MIDETORConnection(connection);
                // errMsg doubles as the create error, so a failed CREATE returns its text directly
                // and no copy is attempted.
                midetorCon.ExecuteDataReader(createTable.ToString(), out errMsg, null);
                if (!string.IsNullOrEmpty(errMsg))
                {
                    return errMsg;
                }
                else
                {
                    errMsg = midetorCon.DataBulkCopy(ds.Tables[0], string.Format(@"{2}..[{0}{1}]", shopid_guard, ds.Tables[0].TableName, dr["主帐号"].ToString()));
                    if (!string.IsNullOrEmpty(errMsg))
                    {
                        return errMsg;
                    }
                }
                // TradeFullLinkUpdate takes the account prefix, account, shop, platform type and
                // staging name; unlike InsertItem it takes no operation text. Its out errMsg
                // replaces any earlier value.
                DataSet result = null;
                //执行存储过程
                result = ExcuteSql.TradeFullLinkUpdate(connection, dr["主帐号"].ToString() + "."
                        , dr["主帐号"].ToString(), dr["店铺编号"].ToString(), dr["平台类型"].ToString(),
                        string.Format(@"{2}..[{0}{1}]", shopid_guard, ds.Tables[0].TableName, dr["主帐号"].ToString()), out errMsg);
                if (result != null && result.Tables.Count > 0 && string.IsNullOrEmpty(errMsg))
                {
                    return result.Tables[0].Rows[0][0].ToString();
                }
                else
                {
                    return errMsg;
                }

            }
            catch (Exception e)
            {
                // Exceptions are logged under the tag TradeFullLinkLog to a file named
                // <opType>.log inside the filepath folder, rather than the startup folder the
                // other methods use.
                Log.WriteLogs("TradeFullLinkLog", "", "", e.ToString(), string.Format(@"{0}\{1}.log",filepath,opType));
                return errMsg = e.ToString();
            }
        }
        #endregion

        #region 淘宝天猫交易商品发布(数据权利平台使用)
        /// <summary>
        /// 淘宝天猫交易商品发布(数据权利平台使用)
        /// </summary>
        /// <param name="connection">wfp连接字符串</param>
        /// <param name="ds">导入数据</param>
        /// <param name="dr">UserMsg表dr</param>
        /// <param name="specialCol">type类型集合</param>
        /// <param name="filepath">接口文件路径</param>
        /// <param name="runbattch">批次编号</param>
        /// <param name="opType">操作类型</param>
        /// <returns></returns>
        public string ImportTradeReleaseData(string connection, DataSet ds, System.Data.DataRow dr, string[] specialCol, string filepath, string runbattch, string opType, out string errMsg, string webUrl = null)
        {
            // This is the release-goods variant. It uses the suffix Release, calls
            // TradeReleaseWrite in VM mode and calls TradeReleaseUpdate locally. Exceptions return
            // 调用错误4, with the exception text in errMsg. Each return path assigns errMsg before
            // leaving.
            var sim_datatime = System.DateTime.Now.ToString("yyyy-MM-dd HH：mm：ss：ffff").Replace("-", "").Replace("：", "").Replace(" ", "");
            #region 生成CSV文件
            string csv_path_name = sim_datatime + opType + dr["主帐号"] + ds.Tables[0].TableName;
            string shopid_guard = dr["店铺编号"].ToString() + "Release";
            #endregion
            //1.创建临时表
            StringBuilder createTable = DataHelper.GetCreateTableSql(ds.Tables[0], dr["主帐号"].ToString(), dr["店铺编号"].ToString(),"Release", specialCol, true);
            MIDETORConnection midetorCon;
            string createErr = null;
            VMBaseMIDETOR vm;
            DataSet out_ds;
            string writeErr;
            DataSet result;
            try
            {
                midetorCon = new MIDETORConnection(connection);
                createErr = null;
                if (IsVM)
                {
                    vm = new VMBaseMIDETOR();
                    out_ds = new DataSet();
                    errMsg = "";
                    // The argument order differs from GoodsWrite: platform type, shop, then
                    // account, followed by webUrl.
                    out_ds = vm.TradeReleaseWrite(ds, dr["平台类型"].ToString(), dr["店铺编号"].ToString(), dr["主帐号"].ToString(), webUrl);
                    if (out_ds != null && out_ds.Tables.Count > 0)
                    {
                        if (out_ds.Tables[1].Columns.Contains("提示"))
                        {
                            return out_ds.Tables[1].Rows[0][0].ToString();
                        }
                        return "调用错误2";
                    }
                    else
                    {
                        return "调用错误1";
                    }
                }
                // This is the local path. The CREATE runs first, and its error is copied into
                // errMsg only when the method returns 调用错误2.
                midetorCon.ExecuteDataReader(createTable.ToString(), out createErr, null);
                if (string.IsNullOrEmpty(createErr))
                {
                    writeErr = midetorCon.DataBulkCopy(ds.Tables[0], string.Format(@"{2}..[{0}{1}]", shopid_guard, ds.Tables[0].TableName, dr["主帐号"].ToString()));
                    if (!string.IsNullOrEmpty(writeErr))
                    {
                        errMsg = writeErr;
                        return "调用错误1";
                    }
                }
                else
                {
                    errMsg = createErr;
                    return "调用错误2";
                }
                // TradeReleaseUpdate receives the account prefix, account, shop, platform type and
                // staging name. The method reports 调用错误3 when the result is null, has no tables or
                // comes with an error.
                result = null;
                //执行存储过程
                result = ExcuteSql.TradeReleaseUpdate(connection, dr["主帐号"].ToString() + "."
                    , dr["主帐号"].ToString(), dr["店铺编号"].ToString(), dr["平台类型"].ToString(),
                    string.Format(@"{2}..[{0}{1}]", shopid_guard, ds.Tables[0].TableName, dr["主帐号"].ToString()), out errMsg,null);
                if (result != null && result.Tables.Count > 0 && string.IsNullOrEmpty(errMsg))
                {
                    return result.Tables[0].Rows[0][0].ToString();
                }
                else
                {
                    return "调用错误3";
                }

            }
            catch (Exception e)
            {
                // Any exception in the try block, including index errors on an unexpected remote
                // or procedure result, ends here as 调用错误4.
                errMsg = e.ToString();
                return "调用错误4";
            }
        }
        #endregion

        #region 淘宝天猫交易物流更新数据(数据权利平台使用)goService_HandleUpDownLoad_v4.31
        /// <summary>
        /// 淘宝天猫交易物流更新数据(数据权利平台使用)goService_HandleUpDownLoad_v4.31
        /// </summary>
        /// <param name="connection">wfp连接字符串</param>
        /// <param name="ds">导入数据</param>
        /// <param name="dr">UserMsg表dr</param>
        /// <param name="specialCol">type类型集合</param>
        /// <param name="filepath">接口文件路径</param>
        /// <param name="runbattch">批次编号</param>
        /// <param name="opType">操作类型</param>
        /// <returns></returns>
        public string ImportUpDownData(string connection, DataSet ds, System.Data.DataRow dr, string[] specialCol, string filepath, string runbattch, string opType, out string errMsg, string webUrl = null)
        {
            // This is the logistics-update variant, using suffix 0. The VM path calls
            // AutoUpdateLog and checks the second returned table for a msg column, not 提示. The
            // local path may also write extra logs, depending on a setting, before running
            // InsertItem.
            errMsg = string.Empty;
            var sim_datatime = System.DateTime.Now.ToString("yyyy-MM-dd HH：mm：ss：ffff").Replace("-", "").Replace("：", "").Replace(" ", "");
            #region 生成CSV文件
            string csv_path_name = sim_datatime + opType + dr["主帐号"] + ds.Tables[0].TableName;
            // The fixed suffix 0 is shared with the return, rating, server-list, token, discount
            // and logistics-order methods. For a given shop, those staging names then differ only
            // by the DataTable's name.
            string shopid_guard = dr["店铺编号"].ToString() + "0";
            #endregion
            //1.创建临时表
            StringBuilder createTable = DataHelper.GetCreateTableSql(ds.Tables[0], dr["主帐号"].ToString(), dr["店铺编号"].ToString(), "0", specialCol, true);
            MIDETORConnection midetorCon;
            string createErr = null;
            DataSet out_ds;
            VMBaseMIDETOR vm;
            string writeErr;
            DataSet result;
            string fileName;
            try
            {
                midetorCon = new MIDETORConnection(connection);
                createErr = null;
                if (IsVM)
                {
                    out_ds = null;
                    vm = new VMBaseMIDETOR();
                    out_ds = vm.AutoUpdateLog(ds, dr["主帐号"].ToString(), dr["平台类型"].ToString(), dr["店铺编号"].ToString(), webUrl);
                    if (out_ds != null && out_ds.Tables.Count > 0)
                    {
                        // This branch reads a msg column where the other VM branches read 提示; when
                        // it is present, the first cell of the second table is returned.
                        if (out_ds.Tables[1].Columns.Contains("msg"))
                        {
                            return out_ds.Tables[1].Rows[0][0].ToString();
                        }
                        return "调用错误2";
                    }
                    else
                    {
                        return "调用错误1";
                    }
                }
                midetorCon.ExecuteDataReader(createTable.ToString(), out createErr, null);
                if (string.IsNullOrEmpty(createErr))
                {
                    writeErr = midetorCon.DataBulkCopy(ds.Tables[0], string.Format(@"{2}..[{0}{1}]", shopid_guard, ds.Tables[0].TableName, dr["主帐号"].ToString()));
                    if (!string.IsNullOrEmpty(writeErr))
                    {
                        errMsg = writeErr;
                        return "调用错误1";
                    }
                }
                else
                {
                    errMsg = createErr;
                    return "调用错误2";
                }
                result = null;
                // ElogConfig_Read takes errMsg by ref and may change it. Its value, held in
                // fileName, is compared with "1" to turn on ZendazoLogs.Insert305logs, which gets
                // the account, the first table and the shop before the procedure runs. Any text
                // left in errMsg is replaced by InsertItem's out parameter below.
                fileName = ElogsCBase.Util.ELogSystem.ElogConfig_Read("elog305state", ref errMsg);
                if (fileName == "1")
                {
                    ZendazoLogs.Insert305logs(dr["主帐号"].ToString(), ds.Tables[0], dr["店铺编号"].ToString());
                }
                //执行存储过程
                result = ExcuteSql.InsertItem(connection, dr["主帐号"].ToString() + ".", dr["主帐号"].ToString()
                    , "更新记录", dr["店铺编号"].ToString(), dr["平台类型"].ToString(),
                    string.Format(@"{2}..[{0}{1}]", shopid_guard, ds.Tables[0].TableName, dr["主帐号"].ToString()), out errMsg);
                // InsertItem is called here with the operation text 更新记录 instead of 插入, and
                // without the trailing argument the first import passes.
                if (result != null && result.Tables.Count > 0 && string.IsNullOrEmpty(errMsg))
                {
                    return result.Tables[0].Rows[0][0].ToString();
                }
                else
                {
                    return "调用错误3";
                }

            }
            catch (Exception e)
            {
                errMsg = e.ToString();
                return "调用错误4";
            }
        }
        #endregion

        #region 淘宝天猫交易退货数据新增
        /// <summary>
        /// 淘宝天猫交易退货数据新增
        /// </summary>
        /// <param name="connection">wfp连接字符串</param>
        /// <param name="ds">导入数据</param>
        /// <param name="dr">UserMsg表dr</param>
        /// <param name="specialCol">type类型集合</param>
        /// <param name="filepath">接口文件路径</param>
        /// <param name="runbattch">批次编号</param>
        /// <param name="opType">操作类型</param>
        /// <returns></returns>
        public string ImportTradeReturnData(string connection, DataSet ds, System.Data.DataRow dr, string[] specialCol, string filepath, string runbattch, string opType, out string errMsg)
        {
            // This is the return-goods variant, with suffix 0 and no VM branch. errMsg is not
            // preset; it gets its value from the create error, the bulk-copy error,
            // UpdateReturnTrade's out parameter or the exception text, depending on where the
            // method leaves.
            var sim_datatime = System.DateTime.Now.ToString("yyyy-MM-dd HH：mm：ss：ffff").Replace("-", "").Replace("：", "").Replace(" ", "");
            #region 生成CSV文件
            string csv_path_name = sim_datatime + opType + dr["主帐号"] + ds.Tables[0].TableName;
            string shopid_guard = dr["店铺编号"].ToString() + "0";
            #endregion
            //1.创建临时表
            StringBuilder createTable = DataHelper.GetCreateTableSql(ds.Tables[0], dr["主帐号"].ToString(), dr["店铺编号"].ToString(), "0", specialCol, true);
            MIDETORConnection midetorCon;
            string createErr = null;
            string writeErr;
            try
            {
                midetorCon = new MIDETORConnection(connection);
                createErr = null;
                // Table creation and copying follow the same order as the other imports. A failed
                // create returns 调用错误2 before any row is sent.
                midetorCon.ExecuteDataReader(createTable.ToString(), out createErr, null);
                if (string.IsNullOrEmpty(createErr))
                {
                    writeErr = midetorCon.DataBulkCopy(ds.Tables[0], string.Format(@"{2}..[{0}{1}]", shopid_guard, ds.Tables[0].TableName, dr["主帐号"].ToString()));
                    if (!string.IsNullOrEmpty(writeErr))
                    {
                        errMsg = writeErr;
                        return "调用错误1";
                    } 
                }
                else
                {
                    errMsg = createErr;
                    return "调用错误2";
                }
                // UpdateReturnTrade takes the account prefix, account, shop and staging name, with
                // no platform type. A null result, no tables or error text gives 调用错误3.
                DataSet result = null;
                //执行存储过程
                result = ExcuteSql.UpdateReturnTrade(connection, dr["主帐号"].ToString() + "."
                    , dr["主帐号"].ToString(), dr["店铺编号"].ToString(),
                    string.Format(@"{2}..[{0}{1}]", shopid_guard, ds.Tables[0].TableName, dr["主帐号"].ToString()), out errMsg);
                if (result != null && result.Tables.Count > 0 && string.IsNullOrEmpty(errMsg))
                {
                    return result.Tables[0].Rows[0][0].ToString();
                }
                else
                {
                    return "调用错误3";
                }               
            }
            catch (Exception e)
            {
                errMsg = e.ToString();
                return "调用错误4";
            }
        }
        #endregion

        #region 淘宝天猫交易评价新增
        /// <summary>
        /// 淘宝天猫交易评价新增
        /// </summary>
        /// <param name="connection">wfp连接字符串</param>
        /// <param name="ds">导入数据</param>
        /// <param name="dr">UserMsg表dr</param>
        /// <param name="specialCol">type类型集合</param>
        /// <param name="filepath">接口文件路径</param>
        /// <param name="runbattch">批次编号</param>
        /// <param name="opType">操作类型</param>
        /// <returns></returns>
        public string ImportTradeRateData(string connection, DataSet ds, System.Data.DataRow dr, string[] specialCol, string filepath, string runbattch, string opType, out string errMsg)
        {
            // The rating import is the only import here that returns early on an empty first
            // table.
            errMsg = "";
            if (ds == null || ds.Tables[0].Rows.Count == 0)
            {
                // This returns with a full-width comma (下载0，未下载), which differs from the ASCII
                // comma in the batch methods' 下载0,未下载. Callers comparing result strings must match
                // the exact form.
                return "下载0，未下载";
            }
            var sim_datatime = System.DateTime.Now.ToString("yyyy-MM-dd HH：mm：ss：ffff").Replace("-", "").Replace("：", "").Replace(" ", "");
            #region 生成CSV文件
            string csv_path_name = sim_datatime + opType + dr["主帐号"] + ds.Tables[0].TableName;
            string shopid_guard = dr["店铺编号"].ToString() + "0";
            #endregion
            //1.创建临时表
            StringBuilder createTable = DataHelper.GetCreateTableSql(ds.Tables[0], dr["主帐号"].ToString(), dr["店铺编号"].ToString(), "0", specialCol, true);
            MIDETORConnection midetorCon;
            string createErr = null;
            string writeErr;
            MIDETORWorkTable MIDETORWorkTable;
            DataSet result;
            try
            {
                midetorCon = new MIDETORConnection(connection);
                createErr = null;
                // In VM mode the rating import still uses a staging table. MIDETORWorkTable
                // creates it remotely from the same CREATE text and GetExecDataWrite fills it,
                // keyed by account and opType. Control then falls through to the same
                // InsertTradeRete call as the local path, unlike the VM branches that return the
                // remote message directly.
                if (IsVM)
                {
                    writeErr = string.Empty;
                    MIDETORWorkTable = new MIDETORWorkTable();
                    // The remote work-table helper's success is detected by the word "成功" in the
                    // returned text, not by an empty error.
                    writeErr = MIDETORWorkTable.CreateTemporaryTable(dr["主帐号"].ToString(), createTable.ToString(), midetorCon.WebUrl);
                    if (writeErr.Trim().Contains("成功"))
                    {
                        writeErr = MIDETORWorkTable.GetExecDataWrite(dr["主帐号"].ToString(), opType, string.Format(@"{2}..[{0}{1}]", shopid_guard, ds.Tables[0].TableName, dr["主帐号"].ToString()), ds.Tables[0], midetorCon.WebUrl);
                        if (!writeErr.Contains("成功"))
                        {
                            errMsg = writeErr;
                            // Failed remote writes are logged to sqldebug-001.log before 调用错误1 is
                            // returned, with the remote text in errMsg.
                            Log.WriteLogs("", "", "", writeErr, System.Windows.Forms.Application.StartupPath + "\\sqldebug-001.log");
                            return "调用错误1";
                        }
                    }
                    else
                    {
                        errMsg = writeErr;
                        return "调用错误2";
                    }
                }
                else
                {
                    // The local branch uses the usual create-then-bulk-copy order on the
                    // connection built above.
                    midetorCon.ExecuteDataReader(createTable.ToString(), out createErr, null);
                    if (string.IsNullOrEmpty(createErr))
                    {
                        writeErr = midetorCon.DataBulkCopy(ds.Tables[0], string.Format(@"{2}..[{0}{1}]", shopid_guard, ds.Tables[0].TableName, dr["主帐号"].ToString()));
                        if (!string.IsNullOrEmpty(writeErr))
                        {
                            errMsg = writeErr;
                            return "调用错误1";
                        }
                    }
                    else
                    {
                        errMsg = createErr;
                        return "调用错误2";
                    }
                }
                // InsertTradeRete receives the account prefix, account, shop, platform type,
                // staging name and a trailing null. Both branches reach it only after the staging
                // table is filled.
                result = null;
                //执行存储过程
                result = ExcuteSql.InsertTradeRete(connection, dr["主帐号"].ToString() + "."
                    , dr["主帐号"].ToString(), dr["店铺编号"].ToString(), dr["平台类型"].ToString(),
                    string.Format(@"{2}..[{0}{1}]", shopid_guard, ds.Tables[0].TableName, dr["主帐号"].ToString()), out errMsg,null);
                if (result != null && result.Tables.Count > 0 && string.IsNullOrEmpty(errMsg))
                {
                    return result.Tables[0].Rows[0][0].ToString();
                }
                else
                {
                    return "调用错误3";
                }

            }
            catch (Exception e)
            {
                errMsg = e.ToString();
                return "调用错误4";
            }
        }
        #endregion

        #region 淘宝天猫交易批量下载,单行下载数据的接口写入
        /// <summary>
        /// 淘宝天猫交易批量下载,单行下载数据的接口写入
        ///connection 数据库连接
        ///ds  DataSet返回
        ///dr  dr["门店编号"]
        ///tableName 
        ///specialCol 整个Table的集合
        ///filepath  接口下载的存储路径
        ///Platform 平台类型;
        ///ShopId 主帐号
        ///Wfpuser 操作账号
        ///Dbname 主帐号
        ///TradeBack_ 操作类型(批量)
        ///runbattch 批次编号
        ///opType 操作类型(下载)
        /// </summary>
        public string ImportTradeData(string connnection, DataSet ds, string[] specialCol, string filepath, string Platform, string ShopId,
            string Dbname, string Wfpuser, string runbattch, string opType,string is_Guard, out string errmsg, out string[] fileName, string webUrl = null)
        {
            // Batch import of a multi-table trade download. Every table in ds is staged, then one
            // InsertTrade call receives the staging names of the first two tables. An empty first
            // table gives 下载0,导入0,更新0!, a DataSet with fewer than two tables gives
            // 下载0,下载错误,ds.Tables.Count:n, and a null ds gives 下载0,未下载. fileName is set to null
            // after a procedure failure, an outer exception or those last two cases.
            errmsg = null;
            // This is the same 18-digit stamp as above. It is taken once, so every file name and
            // CSV name in this call shares it.
            var sim_datatime = System.DateTime.Now.ToString("yyyy-MM-dd HH：mm：ss：ffff").Replace(@"-", "").Replace(@"：", "").Replace(@" ", "");
            // A Dbname that differs from Wfpuser is only logged to DbnameWfpuseNotEqual.log;
            // processing continues with Dbname as the database part of every table name.
            if (Dbname != Wfpuser)
            {
                string strl = string.Format("Platform:{0}, opType:{1}, ShopId:{2}, Dbname:{3}, Wfpuser:{4}, filepath:{5}", Platform, opType, ShopId, Dbname, Wfpuser, filepath);
                Log.WriteLogs("", "", "", strl, System.Windows.Forms.Application.StartupPath + "\\DbnameWfpuseNotEqual.log");
            }
            if (ds != null)
            {
                // At least two tables are needed, because the procedure call below names staging
                // tables for Tables[0] and Tables[1].
                if (ds.Tables.Count > 1)
                {
                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        try
                        {
                            // With exactly four tables, each table's name and row count is logged
                            // to ds临时表数量.log. An exception from this diagnostic is logged to
                            // sqldebug.log and does not stop the empty-result return.
                            if (ds.Tables.Count == 4)
                            {
                                string t1 = "TableName:" + ds.Tables[0].TableName + "RowsCount:" + ds.Tables[0].Rows.Count.ToString();
                                string t2 = "TableName1:" + ds.Tables[1].TableName + "RowsCount1:" + ds.Tables[1].Rows.Count.ToString();
                                string t3 = "TableName2:" + ds.Tables[2].TableName + "RowsCount2:" + ds.Tables[2].Rows.Count.ToString();
                                string t4 = "TableName3:" + ds.Tables[3].TableName + "RowsCount3:" + ds.Tables[3].Rows.Count.ToString();
                                Log.WriteLogs("ds临时表数量", "ds.Tables.Count:" + ds.Tables.Count.ToString(), "", t1 + t2 + t3 + t4, System.Windows.Forms.Application.StartupPath + "\\ds临时表数量.log");
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLogs("调用错", ds.Tables.Count.ToString(), "", ex.ToString(), System.Windows.Forms.Application.StartupPath + "\\sqldebug.log");
                        }
                        // Even with nothing to import, fileName gets a two-slot array of nulls, so
                        // indexes 0 and 1 are valid for whoever reads it.
                        fileName = new string[2];
                        return "下载0,导入0,更新0!";
                    }
                    else
                    {
                        // There is one slot per table. fileNum rises with i, so slot i holds the
                        // name <stamp><opType><Wfpuser><ShopId><table i name>.
                        fileName = new string[ds.Tables.Count];
                        string shopid_guard = ShopId + is_Guard;
                        int fileNum = 0;
                        // dbname[i] holds the full staging name of table i, for example
                        // ACC..[S011Trade] for Dbname ACC, shop S01, guard 1 and table Trade.
                        string[] dbname = new string[ds.Tables.Count];
                        try
                        {
                            // In VM mode, names are recorded for every table and then the whole
                            // DataSet goes to TradeWrite with the platform, shop, runbattch,
                            // Dbname and webUrl. No local table is created. An empty remote result
                            // is logged to InsertTrade.log before 调用错误1 is returned.
                            if (IsVM)
                            {
                                for (int i = 0; i < ds.Tables.Count; i++)
                                {
                                    string strfile = sim_datatime + opType + Wfpuser + ShopId + ds.Tables[i].TableName;
                                    fileName[fileNum] = strfile;
                                    fileNum++;
                                    dbname[i] = Dbname + string.Format(@"..[{0}{1}]", shopid_guard, ds.Tables[i].TableName);
                                }
                                VMBaseMIDETOR vm = new VMBaseMIDETOR();
                                DataSet out_ds = vm.TradeWrite(ds, Platform, ShopId, runbattch, Dbname,webUrl);
                                if (out_ds != null && out_ds.Tables.Count > 0)
                                {
                                    if (out_ds.Tables[1].Columns.Contains("提示"))
                                    {
                                        return out_ds.Tables[1].Rows[0][0].ToString();
                                    }
                                    else
                                    {
                                        return "调用错误2";
                                    }
                                }
                                else
                                {
                                    Log.WriteLogs(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "", "", "执行导入工作表为空", Application.StartupPath + "\\InsertTrade.log");
                                    return "调用错误1";
                                }
                            }
                            // Each table gets its own CREATE text, connection and bulk copy. The
                            // first failure returns at once, and tables staged before it stay
                            // loaded.
                            for (int i = 0; i < ds.Tables.Count; i++)
                            {
                                string strfile = sim_datatime + opType + Wfpuser + ShopId + ds.Tables[i].TableName;
                                fileName[fileNum] = strfile;
                                fileNum++;
                                dbname[i] = Dbname + string.Format(@"..[{0}{1}]", shopid_guard, ds.Tables[i].TableName);
                                //创建临时表
                                StringBuilder createTable = DataHelper.GetCreateTableSql(ds.Tables[i], Dbname, ShopId, is_Guard, specialCol, true);
                                try
                                {
                                    //执行临时表的创建,将对应的类型写入相应的Table
                                    MIDETORConnection midetorCon = new MIDETORConnection(connnection);
                                    string createErr = null;
                                    midetorCon.ExecuteDataReader(createTable.ToString(), out createErr, null);
                                    if (string.IsNullOrEmpty(createErr))
                                    {
                                        string writeErr = midetorCon.DataBulkCopy(ds.Tables[i], string.Format(@"{2}..[{0}{1}]", ShopId + is_Guard, ds.Tables[i].TableName, Dbname));
                                        if (!string.IsNullOrEmpty(writeErr))
                                        {
                                            errmsg = writeErr;
                                            return "调用错误1";
                                        }
                                    }
                                    else
                                    {
                                        errmsg = createErr;
                                        return "调用错误2";
                                    }
                                }
                                catch(Exception ex)
                                {
                                    // A failure inside one table's create or copy is logged with
                                    // the table count as a tag, and 调用错误3 is returned with the
                                    // exception text in errmsg.
                                    Log.WriteLogs("调用错误3", ds.Tables.Count.ToString(), "", ex.ToString(), System.Windows.Forms.Application.StartupPath + "\\sqldebug.log");
                                    errmsg = ex.ToString();
                                    return "调用错误3";
                                }
                            }
                            // InsertTrade is tried up to five times. Each attempt that leaves
                            // errmsg non-empty sleeps 2*60*1000 = 120000 ms (two minutes),
                            // including after the fifth attempt, so five failures block the
                            // calling thread for about ten minutes. The CSV names passed have the
                            // form <stamp><opType><Wfpuser><ShopId>Trade.csv and ...TradeItem.csv,
                            // and is_Guard is passed along as well.
                            DataSet result = null;
                            //执行存储过程
                            for (int The_number_of_attempts = 0; The_number_of_attempts < 5; The_number_of_attempts++)
                            {
                                result = ExcuteSql.InsertTrade(connnection, filepath, string.Format(@"{0}{1}{2}{3}Trade", sim_datatime, opType, Wfpuser, ShopId) + ".csv",
                                string.Format(@"{0}{1}{2}{3}TradeItem", sim_datatime, opType, Wfpuser, ShopId) + ".csv", Platform, Dbname, Wfpuser, ShopId, runbattch,                            
                                string.Format(@"{2}..[{0}{1}]", ShopId + is_Guard, ds.Tables[0].TableName, Dbname),
                                string.Format(@"{2}..[{0}{1}]", ShopId + is_Guard, ds.Tables[1].TableName, Dbname),
                                is_Guard,
                                out errmsg);
                                if (string.IsNullOrEmpty(errmsg))
                                {
                                    break;
                                }
                                else
                                {
                                    System.Threading.Thread.Sleep(2*60*1000);
                                }
                            }
                            // Success needs a DataSet with at least one table and an empty errmsg
                            // from the last attempt; the first cell of its first table is
                            // returned.
                            if (result != null && string.IsNullOrEmpty(errmsg) && result.Tables.Count > 0)
                            {
                                return result.Tables[0].Rows[0][0].ToString();
                            }
                            else
                            {
                                fileName = null;
                                // After the last failed attempt, the procedure's error text is
                                // logged together with the call's parameters, and fileName is
                                // cleared.
                                Log.WriteLogs("调用错误4", ds.Tables.Count.ToString(), "", errmsg + string.Format("Platform:{0}, opType:{1}, ShopId:{2}, Dbname:{3}, Wfpuser:{4}, filepath:{5}", Platform, opType, ShopId, Dbname, Wfpuser, filepath), System.Windows.Forms.Application.StartupPath + "\\sqldebug.log");
                                return "调用错误";
                            }
                        }
                        catch (Exception ex)
                        {
                            fileName = null;
                            errmsg = ex.ToString();
                            // Outer exceptions log the exception's TargetSite and Source along
                            // with the call parameters, then clear fileName and return 调用错误.
                            Log.WriteLogs("调用错误5", ds.Tables.Count.ToString(), "", ex.TargetSite.ToString() + ex.Source.ToString() + string.Format("Platform:{0}, opType:{1}, ShopId:{2}, Dbname:{3}, Wfpuser:{4}, filepath:{5}", Platform, opType, ShopId, Dbname, Wfpuser, filepath), System.Windows.Forms.Application.StartupPath + "\\sqldebug.log");
                            return "调用错误";
                        }
                    }
                }
                else
                {
                    fileName = null;                    
                    string strl = string.Format("下载0,下载错误,ds.Tables.Count: {0},Platform：{1},ShopId：{2},opType：{3}", ds.Tables.Count, Platform, ShopId, opType);
                    Log.WriteLogs("", "", "", strl, System.Windows.Forms.Application.StartupPath + "\\sqldebug.log");
                    return "下载0,下载错误,ds.Tables.Count:" + ds.Tables.Count;
                }
            }
            else
            {
                fileName = null;
                Log.WriteLogs("", "", "", string.Format("下载0,未下载,Platform:{0}, opType:{1}, ShopId:{2}, Dbname:{3}, Wfpuser:{4}, filepath:{5}", Platform, opType, ShopId, Dbname, Wfpuser, filepath), System.Windows.Forms.Application.StartupPath + "\\sqldebug.log");
                return "下载0,未下载";
            }
        }
        #endregion

        /// <summary>
        /// 执行API服务端记录操作
        /// 总控统一记录相关推送轨迹信息
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="runModel"></param>
        public void InsertTradeRunMsg(string connection, RunMsg rm, string runtype, out string Err,  string webUrl = null)
        {
            // Records the end of a run through ExcuteSql.RunEndInfo. rm.ExcuteMsg is prefixed with
            // 开启VM执行 when webUrl is given and with VM执行 when it is null. The account, platform
            // type and shop come from rm.Dr, and the second argument is always an empty string.
            string ExcuteMsg = "";

            if (webUrl != null)
            {
                ExcuteMsg = "开启VM执行" + rm.ExcuteMsg;
            }
            else
            {
                ExcuteMsg = "VM执行" + rm.ExcuteMsg;
            }
            // A null fileNameList gives two empty names. A list with one entry gives that entry
            // and an empty second name, because the second index is read only when there are at
            // least two entries.
            string fileName1 = rm.fileNameList == null ? "" : rm.fileNameList[0];
            string fileName2 = (rm.fileNameList != null && rm.fileNameList.Length >= 2) ? rm.fileNameList[1] : "";

            // Timing, success flag, run model, run batch and runtype are passed straight from rm
            // and the arguments. Err is whatever RunEndInfo reports; nothing else is checked here.
            ExcuteSql.RunEndInfo(rm.Dr["主帐号"].ToString(), "", rm.Dr["平台类型"].ToString(), rm.Dr["店铺编号"].ToString(), rm.StartTime, rm.EndTime,
                rm.ExcuteStartTime, rm.ExcuteEndTime, rm.Success,
                rm.ExcuteRunMsg, ExcuteMsg, rm.RunModel, fileName1, fileName2, rm.runbatch, runtype, connection, out Err, webUrl);
        }


        #region 淘宝天猫引用性ConnectionTradeRefunds
        /// <summary>
        /// 淘宝天猫退款表下载数据的接口写入
        /// param name="connection">数据库连接
        /// param name="ds">DataSet返回
        /// </summary>
        public string ImportRefundsTradeData(string connection, DataSet ds, string[] specialCol, string filepath, string Platform, string ShopId,
            string Dbname, string Wfpuser, string runbattch, string opType, string is_Guard, out string errmsg, out string[] fileName, string webUrl = null)
        {
            // Refund download import. A null ds, a DataSet with no tables and an empty first table
            // return the same messages as the batch import. The local path writes one CSV per
            // table into filepath, stages every table, then calls InsertRefundsTrade with the
            // staging names of the first three tables, retrying as the batch import does.
            errmsg = null;
            if (Dbname != Wfpuser)
            {
                string strl = string.Format("Platform:{0}, opType:{1}, ShopId:{2}, Dbname:{3}, Wfpuser:{4}, filepath:{5}", Platform, opType, ShopId, Dbname, Wfpuser, filepath);
                Log.WriteLogs("", "", "", strl, System.Windows.Forms.Application.StartupPath + "\\DbnameWfpuseNotEqual.log");
            }
            if (ds != null)
            {
                if (ds.Tables.Count >= 1)
                {
                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        fileName = new string[2];
                        return "下载0,导入0,更新0!";
                    }
                    else
                    {
                        // The array holds one slot more than there are tables; the loop fills only
                        // the first ds.Tables.Count slots, so the last slot stays null.
                        fileName = new string[ds.Tables.Count + 1];
                        if (IsVM)
                        {
                            DataSet out_ds = null;
                            VMBaseMIDETOR vm = new VMBaseMIDETOR();
                            // refundTradeWrite takes Dbname, Wfpuser, Platform, ShopId,
                            // SysInfo.Version and webUrl, in that order. Its second table's 提示
                            // cell is the result, as in the other VM branches.
                            out_ds = vm.refundTradeWrite(ds, Dbname, Wfpuser, Platform, ShopId, SysInfo.Version, webUrl);
                            if (out_ds != null && out_ds.Tables.Count > 0)
                            {
                                if (out_ds.Tables[1].Columns.Contains("提示"))
                                {
                                    return out_ds.Tables[1].Rows[0][0].ToString();
                                }
                                else
                                    return "调用错误2";
                            }
                            else
                            {
                                return "调用错误1";
                            }
                        }
                        else
                        {
                            string shopid_guard = ShopId + is_Guard;
                            // The stamp is taken only on the local path, so every CSV and file
                            // name in this call shares it.
                            string sim_datatime1 = System.DateTime.Now.ToString("yyyy-MM-dd HH：mm：ss：ffff").Replace(@"-", "").Replace(@"：", "").Replace(@" ", "");
                            int fileNum = 0;
                            string[] dbname = new string[ds.Tables.Count];
                            try
                            {
                                for (int i = 0; i < ds.Tables.Count; i++)
                                {
                                    string strfile = sim_datatime1 + opType + Wfpuser + ShopId + ds.Tables[i].TableName;
                                    fileName[fileNum] = strfile;
                                    // The CSV is written before its staging table is created, so a
                                    // later create or copy failure still leaves the file in
                                    // filepath.
                                    FileIO.createCsv(ds.Tables[i], filepath, strfile, false);
                                    fileNum++;
                                    dbname[i] = Dbname + string.Format(@"..[{0}{1}]", shopid_guard, ds.Tables[i].TableName);
                                    //创建临时表
                                    StringBuilder createTable = DataHelper.GetCreateTableSql(ds.Tables[i], Dbname, ShopId, is_Guard, specialCol, true);
                                    // A fresh connection is made per table and closed in the
                                    // finally block. That block also runs when the create or copy
                                    // fails and the method returns early.
                                    MIDETORConnection midetorCon = new MIDETORConnection(connection);
                                    string createErr = null;
                                    try
                                    {
                                        //执行临时表的创建,将对应的类型写入相应的Table
                                        midetorCon.ExecuteDataReader(createTable.ToString(), out createErr, null);
                                        if (string.IsNullOrEmpty(createErr))
                                        {
                                            string writeErr = midetorCon.DataBulkCopy(ds.Tables[i], string.Format(@"{2}..[{0}{1}]", ShopId + is_Guard, ds.Tables[i].TableName, Dbname));
                                            if (!string.IsNullOrEmpty(writeErr))
                                            {
                                                errmsg = writeErr;
                                                return "调用错误1";
                                            }
                                        }
                                        else
                                        {
                                            errmsg = createErr;
                                            return "调用错误2";
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        string str = string.Format("异常消息：{0},异常堆栈：{1}", ex.Message, ex.StackTrace);
                                        Log.WriteLogs("调用错误3", ds.Tables.Count.ToString(), "", str, System.Windows.Forms.Application.StartupPath + "\\sqldebug.log");
                                        errmsg = ex.ToString();
                                        return "调用错误3";
                                    }
                                    finally
                                    {
                                        // Closing here runs after each table and after any early
                                        // return or exception inside the inner try.
                                        midetorCon.CloseConnection();
                                    }
                                }
                                // InsertRefundsTrade is retried up to five times with a two-minute
                                // sleep after each failure, as in the batch import. The three
                                // staging names are rebuilt on every attempt, and the CSV-name
                                // arguments are passed as empty strings.
                                DataSet result = null;
                                //将更新操作记录的表插入日志表中,执行存储过程
                                for (int The_number_of_attempts = 0; The_number_of_attempts < 5; The_number_of_attempts++)
                                {
                                    string strfile1 = string.Format(@"{2}..[{0}{1}]", ShopId + is_Guard, ds.Tables[0].TableName, Dbname);
                                    string strfile2 = string.Format(@"{2}..[{0}{1}]", ShopId + is_Guard, ds.Tables[1].TableName, Dbname);
                                    string strfile3 = string.Format(@"{2}..[{0}{1}]", ShopId + is_Guard, ds.Tables[2].TableName, Dbname);
                                    result = ExcuteSql.InsertRefundsTrade(connection
                                    , filepath, ""
                                    , "", "", Platform, Dbname, Wfpuser, ShopId, runbattch
                                    , strfile1
                                    , strfile2
                                    , strfile3
                                    , is_Guard
                                    , out errmsg,
                                    webUrl);
                                    if (string.IsNullOrEmpty(errmsg))
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        System.Threading.Thread.Sleep(2*60*1000);
                                    }
                                }
                                // As in the batch import, a non-empty DataSet with no error gives
                                // its first cell. Otherwise the error is logged, fileName is
                                // cleared and 调用错误 is returned.
                                if (result != null && string.IsNullOrEmpty(errmsg) && result.Tables.Count > 0)
                                {
                                    return result.Tables[0].Rows[0][0].ToString();
                                }
                                else
                                {
                                    fileName = null;
                                    Log.WriteLogs("调用错误4", ds.Tables.Count.ToString(), "", errmsg + string.Format("Platform:{0}, opType:{1}, ShopId:{2}, Dbname:{3}, Wfpuser:{4}, filepath:{5}", Platform, opType, ShopId, Dbname, Wfpuser, filepath), System.Windows.Forms.Application.StartupPath + "\\sqldebug.log");
                                    return "调用错误";
                                }
                            }
                            catch (Exception ex)
                            {
                                fileName = null;
                                errmsg = ex.ToString();
                                string str = string.Format("异常消息：{0},异常堆栈：{1}", ex.Message, ex.StackTrace);
                                Log.WriteLogs("调用错误5", ds.Tables.Count.ToString(), "", ex.TargetSite.ToString() + ex.Source.ToString() + string.Format("Platform:{0}, opType:{1}, ShopId:{2}, Dbname:{3}, Wfpuser:{4}, filepath:{5}", Platform, opType, ShopId, Dbname, Wfpuser, filepath) + str, System.Windows.Forms.Application.StartupPath + "\\sqldebug.log");
                                return "调用错误";
                            }
                        }
                    }
                }
                else
                {
                    fileName = null;
                    Log.WriteLogs("", "", "", "下载0,下载错误,ds.Tables.Count:" + ds.Tables.Count, System.Windows.Forms.Application.StartupPath + "\\sqldebug.log");
                    return "下载0,下载错误,ds.Tables.Count:" + ds.Tables.Count;
                }
            }
            else
            {
                fileName = null;
                Log.WriteLogs("", "", "", string.Format("下载0,未下载,Platform:{0}, opType:{1}, ShopId:{2}, Dbname:{3}, Wfpuser:{4}, filepath:{5}", Platform, opType, ShopId, Dbname, Wfpuser, filepath), System.Windows.Forms.Application.StartupPath + "\\sqldebug.log");
                return "下载0,未下载";
            }

        }
        #endregion

        #region 待发货订单处理
        /// <summary>
        /// 待发货订单处理
        /// </summary>
        /// <param name="connection">wfp连接字符串</param>
        /// <param name="ds">导入数据</param>
        /// <param name="dr">UserMsg表dr</param>
        /// <param name="specialCol">type类型集合</param>
        /// <param name="filepath">接口文件名</param>
        /// <param name="opType">操作类型</param>
        /// <returns></returns>
        public string ImportWaitTradeData(string connection, DataSet ds, System.Data.DataRow dr, string[] specialCol,  string filepath, string runbattch, string opType, out string errMsg)
        {
            // Imports pending-shipment orders. It renames ds.Tables[0] to WaitTrade, writes CSV
            // copies of the first two tables and stages only the first table under account+"0". It
            // then runs InsertWaitTrade and logs every outcome to 同步待发货单.log.
            var sim_datatime = System.DateTime.Now.ToString("yyyy-MM-dd HH：mm：ss：ffff").Replace(@"-", "").Replace(@"：", "").Replace(@" ", "");
            #region 生成CSV文件
            string tablename = "WaitTrade";
            // This renames the caller's own DataTable, so after the call the caller sees WaitTrade
            // as the first table's name.
            ds.Tables[0].TableName = tablename;
            // The CSV names are <stamp><opType><account>Default and the same with _1. They are
            // written for Tables[0] and Tables[1] before any table work, so a missing second table
            // raises an exception outside the try block.
            string csv_path_name = sim_datatime + opType + dr["主帐号"] + @"Default";
            string csv_path_name1 = sim_datatime + opType + dr["主帐号"] + @"Default_1";
            FileIO.createCsv(ds.Tables[0], filepath, csv_path_name, false);
            FileIO.createCsv(ds.Tables[1], filepath, csv_path_name1, false);
            #endregion
            //1.创建临时表
            StringBuilder createTable = DataHelper.GetCreateTableSql(ds.Tables[0], dr["主帐号"].ToString(), dr["主帐号"].ToString(), "0", specialCol, true);
            // The CREATE text is built with the account in both the account and shop positions,
            // using suffix 0. The copy and the procedure use the matching name
            // account..[account0WaitTrade], e.g. ACC..[ACC0WaitTrade], with no shop key involved.
            try
            {
                MIDETORConnection midetorCon = new MIDETORConnection(connection);
                string createErr = null;
                if (IsVM)
                {
                    string writeErr = string.Empty;
                    MIDETORWorkTable MIDETORWorkTable = new MIDETORWorkTable();
                    // As with ratings, the remote helper's result is judged by the text "成功".
                    writeErr = MIDETORWorkTable.CreateTemporaryTable(dr["主帐号"].ToString(), createTable.ToString(), midetorCon.WebUrl);
                    if (writeErr.Trim().Contains("成功"))
                    {
                        writeErr = MIDETORWorkTable.GetExecDataWrite(dr["主帐号"].ToString(), opType, string.Format(@"{2}..[{0}{1}]", dr["主帐号"].ToString() + "0", tablename, dr["主帐号"].ToString()), ds.Tables[0], midetorCon.WebUrl);
                        // The empty block on success lets control fall through to the procedure
                        // call below.
                        if (writeErr.Contains("成功"))
                        {
                        }
                        else
                        {
                            errMsg = writeErr;
                            Log.WriteLogs("", "", "", writeErr, System.Windows.Forms.Application.StartupPath + "\\sqldebug-001.log");
                            return "调用错误1";
                        }
                    }
                    else
                    {
                        errMsg = writeErr;
                        return "调用错误2";
                    }
                }
                else
                {
                    midetorCon.ExecuteDataReader(createTable.ToString(), out createErr, null);
                    if (string.IsNullOrEmpty(createErr))
                    {
                        string writeErr = midetorCon.DataBulkCopy(ds.Tables[0], string.Format(@"{2}..[{0}{1}]", dr["主帐号"].ToString() + "0", tablename, dr["主帐号"].ToString()));
                        if (!string.IsNullOrEmpty(writeErr))
                        {
                            errMsg = writeErr;
                            // Local bulk-copy failures are logged with the account and current
                            // time to 同步待发货单.log, and 调用错误1 is returned.
                            Log.WriteLogs("", dr["主帐号"].ToString(), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "调用错误1:临时表执行创建失败。" + writeErr.ToString(), System.Windows.Forms.Application.StartupPath + "\\同步待发货单.log");
                            return "调用错误1";
                        }
                    }
                    else
                    {
                        errMsg = createErr;
                        Log.WriteLogs("", dr["主帐号"].ToString(), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "调用错误2:临时表执行创建失败。", System.Windows.Forms.Application.StartupPath + "\\同步待发货单.log");
                        return "调用错误2";
                    }
                }
                // InsertWaitTrade receives only the account prefix, the account and the staging
                // name. There are no shop or platform arguments.
                DataSet result = null;
                //执行存储过程 
                result = ExcuteSql.InsertWaitTrade(connection, dr["主帐号"].ToString() + ".", dr["主帐号"].ToString(),
                    string.Format(@"{2}..[{0}{1}]", dr["主帐号"].ToString() + "0", tablename, dr["主帐号"].ToString()), out errMsg, null);
                if (result != null && result.Tables.Count > 0 && string.IsNullOrEmpty(errMsg))
                {
                    // The success result is logged with the account and time before it is
                    // returned, so the log mirrors the text callers receive.
                    Log.WriteLogs("", dr["主帐号"].ToString(), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "成功:" + result.Tables[0].Rows[0][0].ToString(), System.Windows.Forms.Application.StartupPath + "\\同步待发货单.log");
                    return result.Tables[0].Rows[0][0].ToString();
                }
                else
                {
                    // A null result, no tables or error text is logged with a fixed message naming
                    // the procedure, and 调用错误3 is returned.
                    Log.WriteLogs("", dr["主帐号"].ToString(), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "调用错误3:执行 pr_T接口_快递_更新快递对接待发货单，失败", System.Windows.Forms.Application.StartupPath + "\\同步待发货单.log");
                    return "调用错误3";
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                Log.WriteLogs("", dr["主帐号"].ToString(), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "调用错误4:" + ex.ToString(), System.Windows.Forms.Application.StartupPath + "\\同步待发货单.log");
                return "调用错误4";
            }
        }
        #endregion

        #region 物料编码订单处理
        #region 数据权利获取订单接口
        /// <summary>
        /// 写入平台信息
        /// </summary>
        /// <param name="dic"></param>
        /// <param name="errmsg"></param>
        public void InsertPlateInfo(string connection, Dictionary<string, string> dic, System.Data.DataRow dr, out string errmsg)
        {
            // Calls ExcuteSql.InsertPlateInfo once per dictionary entry, with 操作帐号 and 主帐号 from dr
            // and the entry's key and value. errmsg is overwritten on each call, so afterward it
            // holds only the last call's result; an empty dictionary leaves it null. One line is
            // logged to sqldebug.log whatever the outcome.
            errmsg = null;
            foreach (KeyValuePair<string, string> kvp in dic)
            {
                string key = kvp.Key;
                string value = kvp.Value;
                ExcuteSql.InsertPlateInfo(connection, dr["操作帐号"].ToString(), dr["主帐号"].ToString(), key, value, out errmsg);
            }
            Log.WriteLogs("调用插入平台信息接口", "", "", DateTime.Now.ToString(), System.Windows.Forms.Application.StartupPath + "\\sqldebug.log");

        }
        #endregion
        #endregion

        #region 订单信息处理
        /// <summary>
        /// Inserts each row of ds.Tables[0] whose sendcode GetTradByCode does not report as
        /// existing, one procedure call per row. All 18 named columns must exist, or the DataRow
        /// indexer throws an ArgumentException that is not caught here; errmsg keeps only the most
        /// recent call's value.
        /// </summary>
        public void InsertTradeInfo(string connection, DataSet ds, DataRow dr, out string errmsg)
        {
            errmsg = null;
            foreach (DataRow dr1 in ds.Tables[0].Rows)
            {
                // Every value is taken as trimmed text; a DBNull cell becomes an empty string
                // through ToString.
                string sendcode = dr1["sendcode"].ToString().Trim();
                string ordertype = dr1["ordertype"].ToString().Trim();
                string area = dr1["area"].ToString().Trim();
                string orderfrom = dr1["orderfrom"].ToString().Trim();
                string orderaccept = dr1["orderaccept"].ToString().Trim();
                string channeltype = dr1["channeltype"].ToString().Trim();
                string sendcompany = dr1["sendcompany"].ToString().Trim();
                string carno = dr1["carno"].ToString().Trim();
                string brand = dr1["brand"].ToString().Trim();
                string spec = dr1["spec"].ToString().Trim();
                string color = dr1["color"].ToString().Trim();
                string amount = dr1["amount"].ToString().Trim();
                string date = dr1["date"].ToString().Trim();
                string acceptcity = dr1["acceptcity"].ToString().Trim();
                string address = dr1["address"].ToString().Trim();
                string linkman = dr1["linkman"].ToString().Trim();
                string tel = dr1["tel"].ToString().Trim();
                string price = dr1["price"].ToString().Trim();
                // A true lookup skips the row, so running the same data twice inserts each
                // sendcode only once, as long as the lookup sees the earlier inserts.
                bool b = ExcuteSql.GetTradByCode(connection, dr["操作帐号"].ToString(), dr["主帐号"].ToString(), sendcode, out errmsg);
                if (b)
                    continue;
                ExcuteSql.InsertTradeInfo(connection, dr["操作帐号"].ToString(), dr["主帐号"].ToString(), sendcode,
                    ordertype, area, orderfrom, orderaccept, channeltype, sendcompany, carno, brand, spec, color, amount, date, acceptcity, address, linkman, tel, price, out errmsg);
            }
        }

        /// <summary>
        /// Passes the 开始时间 and 结束时间 columns of dr as text, along with 操作帐号 and 主帐号, to
        /// ExcuteSql.GetSalesInfo. It returns that DataSet unchanged, with errmsg set by the same
        /// call.
        /// </summary>
        public DataSet GetSalesInfo(string connection, System.Data.DataRow dr, out string errmsg)
        {
            errmsg = null;
            DataSet ds = ExcuteSql.GetSalesInfo(connection, dr["操作帐号"].ToString(), dr["主帐号"].ToString(),
                    dr["开始时间"].ToString(), dr["结束时间"].ToString(), out errmsg);
            return ds;
        }

        /// <summary>
        /// Sends one ExcuteSql.InsertSalesRet call per row of ds.Tables[0], with the trimmed imei,
        /// retcode and Memo columns. A null ds returns at once with errmsg null and nothing logged;
        /// otherwise a line is logged to sqldebug.log after the loop.
        /// </summary>
        public void InsertSalesRet(string connection, DataSet ds, DataRow dr, out string errmsg)
        {
            errmsg = null;
            if (ds == null)
            {
                return;
            }
            foreach (DataRow dr1 in ds.Tables[0].Rows)
            {
                string imei = dr1["imei"].ToString().Trim();
                string retcode = dr1["retcode"].ToString().Trim();
                string Memo = dr1["Memo"].ToString().Trim();
                ExcuteSql.InsertSalesRet(connection, dr["操作帐号"].ToString(), dr["主帐号"].ToString(),
                    imei, retcode, Memo, out errmsg);
            }
            Log.WriteLogs("调用插入销售返回信息接口", "", "", DateTime.Now.ToString(), System.Windows.Forms.Application.StartupPath + "\\sqldebug.log");
        }
        #endregion

        #region 推送服务器列表
        /// <summary>
        /// 推送服务器列表
        /// </summary>
        /// <param name="connection">wfp连接字符串</param>
        /// <param name="ds">DataSet</param>
        /// <param name="dr">UserMsg表dr</param>
        /// <param name="filepath">接口路径</param>
        /// <param name="specialCol">type类型集合</param>
        /// <param name="errmsg">传出的错误信息</param>
        /// <returns></returns>
        public string ImportServerListWrite(string connection, DataSet ds, System.Data.DataRow dr, string filepath, string[] specialCol, out string errmsg, string webUrl = null)
        {
            // Server-list import. The local path stages the third table, Tables[2], with suffix 0
            // and calls InsertTradeServerListAccount. The VM path sends the whole DataSet to
            // TradeServerListWrite with the account passed twice. On VM and procedure failures
            // errmsg is set to the same code that is returned, so the procedure's own error text
            // is not passed out.
            errmsg = string.Empty;
            string shopid_guard = dr["店铺编号"].ToString() + "0";
            // A null ds is logged with dr's 操作类型 column, so dr needs that column even on this
            // path.
            if (ds != null)
            {
                //1.创建临时表
                StringBuilder createTable = DataHelper.GetCreateTableSql(ds.Tables[2], dr["主帐号"].ToString(), dr["店铺编号"].ToString(), "0", specialCol, true);
                try
                {
                    MIDETORConnection midetorCon = new MIDETORConnection(connection);
                    string createErr = null;
                    if (IsVM)
                    {
                        DataSet out_ds = null;
                        VMBaseMIDETOR vm = new VMBaseMIDETOR();
                        out_ds = vm.TradeServerListWrite(ds, dr["主帐号"].ToString(), dr["主帐号"].ToString(), dr["平台类型"].ToString(), dr["店铺编号"].ToString(), webUrl);
                        if (out_ds != null && out_ds.Tables.Count > 0)
                        {
                            if (out_ds.Tables[1].Columns.Contains("提示"))
                            {
                                return out_ds.Tables[1].Rows[0][0].ToString();
                            }
                            errmsg = "调用错误2";
                            return "调用错误2";
                        }
                        errmsg = "调用错误1";
                        return "调用错误1";
                    }
                    //执行临时表的创建,将对应的类型写入相应的Table
                    midetorCon.ExecuteDataReader(createTable.ToString(), out createErr, null);
                    if (string.IsNullOrEmpty(createErr))
                    {
                        // The staging name uses Tables[2]'s TableName, e.g. ACC..[S010Servers] for
                        // account ACC, shop S01 and table Servers.
                        string writeErr = midetorCon.DataBulkCopy(ds.Tables[2], string.Format(@"{2}..[{0}{1}]", shopid_guard, ds.Tables[2].TableName, dr["主帐号"].ToString()));
                        if (!string.IsNullOrEmpty(writeErr))
                        {
                            errmsg = writeErr;
                            return "调用错误1";
                        }
                    }
                    else
                    {
                        errmsg = createErr;
                        return "调用错误2";
                    }
                    // InsertTradeServerListAccount receives the account prefix, account, shop,
                    // platform type, staging name and webUrl.
                    DataSet result = null;
                    //执行存储过程
                    result = ExcuteSql.InsertTradeServerListAccount(connection, dr["主帐号"].ToString() + "."
                        , dr["主帐号"].ToString(), dr["店铺编号"].ToString(), dr["平台类型"].ToString(),
                        string.Format(@"{2}..[{0}{1}]", shopid_guard, ds.Tables[2].TableName, dr["主帐号"].ToString()), out errmsg,  webUrl);
                    if (result != null && result.Tables.Count > 0 && string.IsNullOrEmpty(errmsg))
                    {
                        return result.Tables[0].Rows[0][0].ToString();
                    }
                    else
                    {
                        errmsg = "调用错误3";
                        return "调用错误3";
                    }

                }
                catch (Exception e)
                {
                    errmsg = e.ToString();
                    return "调用错误4";
                }
            }
            else
            {
                // This logs a null ds with the platform, operation type, shop and account; the
                // account fills both the Dbname and Wfpuser slots.
                Log.WriteLogs("", "", "", string.Format("下载0,未下载,Platform:{0}, opType:{1}, ShopId:{2}, Dbname:{3}, Wfpuser:{4}, filepath:{5}", dr["平台类型"].ToString(), dr["操作类型"].ToString(), dr["店铺编号"].ToString(), dr["主帐号"].ToString(), dr["主帐号"].ToString(), filepath), System.Windows.Forms.Application.StartupPath + "\\sqldebug.log");
                errmsg = "下载0,未下载";
                return "下载0,未下载";
            }
        }


        /// <summary>
        /// 更新淘宝店铺的session
        /// </summary>
        /// <param name="connection">wfp连接字符串</param>
        /// <param name="ds">DataSet</param>
        /// <param name="dr">UserMsg表dr</param>
        /// <param name="filepath">接口路径</param>
        /// <param name="specialCol">type类型集合</param>
        /// <param name="errmsg">传出的错误信息</param>
        /// <returns></returns>
        public string UpdateShopToken(string connection, DataSet ds, System.Data.DataRow dr, string filepath, string[] specialCol, out string errmsg, string webUrl = null)
        {
            // Stores shop session data. It has no VM branch: it stages Tables[0] with suffix 0 and
            // calls UpdateShopToken with the account prefix, shop, platform type, SysInfo.Version,
            // staging name and webUrl. On procedure failure errmsg becomes 调用错误3, in place of the
            // procedure's text.
            errmsg = string.Empty;
            string shopid_guard = dr["店铺编号"].ToString() + "0";
            if (ds != null)
            {
                //1.创建临时表
                StringBuilder createTable = DataHelper.GetCreateTableSql(ds.Tables[0], dr["主帐号"].ToString(), dr["店铺编号"].ToString(), "0", specialCol, true);
                try
                {
                    // The create-then-copy order is the same as in the other imports; either
                    // failure returns before UpdateShopToken runs.
                    MIDETORConnection midetorCon = new MIDETORConnection(connection);
                    string createErr = null;
                    midetorCon.ExecuteDataReader(createTable.ToString(), out createErr, null);
                    if (string.IsNullOrEmpty(createErr))
                    {
                        string writeErr = midetorCon.DataBulkCopy(ds.Tables[0], string.Format(@"{2}..[{0}{1}]", shopid_guard, ds.Tables[0].TableName, dr["主帐号"].ToString()));
                        if (!string.IsNullOrEmpty(writeErr))
                        {
                            errmsg = writeErr;
                            return "调用错误1";
                        }
                    }
                    else
                    {
                        errmsg = createErr;
                        return "调用错误2";
                    }
                    DataSet result = null;
                    result = ExcuteSql.UpdateShopToken(connection, dr["主帐号"].ToString() + "."
                        , dr["店铺编号"].ToString(), dr["平台类型"].ToString(), SysInfo.Version
                        , string.Format(@"{2}..[{0}{1}]", shopid_guard, ds.Tables[0].TableName, dr["主帐号"].ToString()), out errmsg, webUrl);
                    if (result != null && result.Tables.Count > 0 && string.IsNullOrEmpty(errmsg))
                    {
                        return result.Tables[0].Rows[0][0].ToString();
                    }
                    else
                    {
                        errmsg = "调用错误3";
                        return "调用错误3";
                    }

                }
                catch (Exception e)
                {
                    errmsg = e.ToString();
                    return "调用错误4";
                }
            }
            else
            {
                Log.WriteLogs("", "", "", string.Format("下载0,未下载,Platform:{0}, opType:{1}, ShopId:{2}, Dbname:{3}, Wfpuser:{4}, filepath:{5}", dr["平台类型"].ToString(), dr["操作类型"].ToString(), dr["店铺编号"].ToString(), dr["主帐号"].ToString(), dr["主帐号"].ToString(), filepath), System.Windows.Forms.Application.StartupPath + "\\sqldebug.log");
                errmsg = "下载0,未下载";
                return "下载0,未下载";
            }
        }
        #endregion

        #region 淘宝天猫交易中的订单优惠信息
        /// <summary>
        /// 淘宝天猫交易中的订单优惠信息
        /// </summary>
        /// <param name="connection">wfp连接字符串</param>
        /// <param name="ds">DataSet</param>
        /// <param name="dr">UserMsg表dr</param>
        /// <param name="filepath">接口路径</param>
        /// <param name="specialCol">type类型集合</param>
        /// <param name="errmsg">传出的错误信息</param>
        /// <returns></returns>
        public string GetOrderPreferential(string connection, DataSet ds, DataTable discountDataTable, System.Data.DataRow dr, string filepath, string[] specialCol, out string errmsg, string webUrl = null)
        {
            // ds is only null-checked and, in VM mode, sent whole to OrderPreferentialWrite. The
            // local path stages discountDataTable instead, and that table's TableName forms the
            // staging name used by the copy and InsertOrderPreferential.
            errmsg = string.Empty;
            string shopid_guard = dr["店铺编号"].ToString() + "0";
            if (ds != null)
            {
                //1.创建临时表
                StringBuilder createTable = DataHelper.GetCreateTableSql(discountDataTable, dr["主帐号"].ToString(), dr["店铺编号"].ToString(), "0", specialCol, true);
                try
                {
                    MIDETORConnection midetorCon = new MIDETORConnection(connection);
                    string createErr = null;
                    if (IsVM)
                    {
                        VMBaseMIDETOR vm = new VMBaseMIDETOR();
                        DataSet out_ds = null;
                        out_ds = vm.OrderPreferentialWrite(ds, dr["主帐号"].ToString(), dr["主帐号"].ToString(), dr["平台类型"].ToString(), dr["店铺编号"].ToString(),webUrl );
                        if (out_ds != null && out_ds.Tables.Count > 0)
                        {
                            if (out_ds.Tables[1].Columns.Contains("提示"))
                            {
                                return out_ds.Tables[1].Rows[0][0].ToString();
                            }
                            else
                                errmsg = "调用错误2";
                            return "调用错误2";
                        }
                        else
                        {
                            errmsg = "调用错误1";
                            return "调用错误1";
                        }
                    }
                    //执行临时表的创建,将对应的类型写入相应的Table
                    midetorCon.ExecuteDataReader(createTable.ToString(), out createErr, null);
                    if (string.IsNullOrEmpty(createErr))
                    {
                        // Only discountDataTable is copied, e.g. to ACC..[S010Discount] for a
                        // table named Discount.
                        string writeErr = midetorCon.DataBulkCopy(discountDataTable, string.Format(@"{2}..[{0}{1}]", shopid_guard, discountDataTable.TableName, dr["主帐号"].ToString()));
                        if (!string.IsNullOrEmpty(writeErr))
                        {
                            errmsg = writeErr;
                            return "调用错误1";
                        }
                    }
                    else
                    {
                        errmsg = createErr;
                        return "调用错误2";
                    }
                    DataSet result = null;
                    //执行存储过程             
                    result = ExcuteSql.InsertOrderPreferential(connection, dr["主帐号"].ToString() + "."
                        , dr["主帐号"].ToString(), dr["店铺编号"].ToString(), dr["平台类型"].ToString(),
                        string.Format(@"{2}..[{0}{1}]", shopid_guard, discountDataTable.TableName, dr["主帐号"].ToString()), out errmsg,webUrl);
                    if (result != null && result.Tables.Count > 0 && string.IsNullOrEmpty(errmsg))
                    {
                        return result.Tables[0].Rows[0][0].ToString();
                    }
                    else
                    {
                        errmsg = "调用错误3";
                        return "调用错误3";
                    }

                }
                catch (Exception e)
                {
                    errmsg = e.ToString();
                    return "调用错误4";
                }
            }
            else
            {
                Log.WriteLogs("", "", "", string.Format("下载0,未下载,Platform:{0}, opType:{1}, ShopId:{2}, Dbname:{3}, "
                    + "Wfpuser:{4}, filepath:{5}", dr["平台类型"].ToString(), dr["操作类型"].ToString()
                    , dr["店铺编号"].ToString(), dr["主帐号"].ToString(), dr["主帐号"].ToString(), filepath), System.Windows.Forms.Application.StartupPath + "\\sqldebug.log");
                errmsg = "下载0,未下载";
                return "下载0,未下载";
            }
        }
        #endregion

        #region 淘宝天猫交易中的物流订单信息
        /// <summary>
        /// 淘宝天猫交易中的物流订单信息
        /// </summary>
        /// <param name="connection">wfp连接字符串</param>
        /// <param name="ds">DataSet</param>
        /// <param name="dr">UserMsg表dr</param>
        /// <param name="filepath">接口路径</param>
        /// <param name="specialCol">type类型集合</param>
        /// <param name="errmsg">传出的错误信息</param>
        /// <returns></returns>
        public string GetLogisticsOrders(string connection, DataTable dtOrders, System.Data.DataRow dr, string filepath, string[] specialCol, string runbatch, out string errmsg)
        {
            // Stages the given DataTable with suffix 0 and calls InsertLogisticsOrders. There is
            // no null check and no VM branch. runbatch is passed as the procedure's second
            // argument, and no account prefix is passed.
            errmsg = string.Empty;
            string shopid_guard = dr["店铺编号"].ToString() + "0";

            //1.创建临时表
            StringBuilder createTable = DataHelper.GetCreateTableSql(dtOrders, dr["主帐号"].ToString(), dr["店铺编号"].ToString(), "0", specialCol, true);
            try
            {
                MIDETORConnection midetorCon = new MIDETORConnection(connection);
                string createErr = string.Empty;
                midetorCon.ExecuteDataReader(createTable.ToString(), out createErr, null);
                if (string.IsNullOrEmpty(createErr))
                {
                    string writeErr = midetorCon.DataBulkCopy(dtOrders, string.Format(@"{2}..[{0}{1}]", shopid_guard, dtOrders.TableName, dr["主帐号"].ToString()));
                    if (!string.IsNullOrEmpty(writeErr))
                    {
                        errmsg = writeErr;
                        return "调用错误1";
                    }
                }
                else
                {
                    errmsg = createErr;
                    return "调用错误2";
                }
                DataSet result = null;
                //执行存储过程             
                result = ExcuteSql.InsertLogisticsOrders(connection, runbatch, dr["主帐号"].ToString(), dr["店铺编号"].ToString(),
                    string.Format(@"{2}..[{0}{1}]", shopid_guard, dtOrders.TableName, dr["主帐号"].ToString()), out errmsg);
                if (result != null && result.Tables.Count > 0 && string.IsNullOrEmpty(errmsg))
                {
                    return result.Tables[0].Rows[0][0].ToString();
                }
                else
                {
                    errmsg = "调用错误3";
                    return "调用错误3";
                }

            }
            catch (Exception e)
            {
                errmsg = e.ToString();
                return "调用错误4";
            }
        }
        #endregion


        #region 精益订单处理
        /// <summary>
        /// 精益下载,单行下载数据的接口写入
        ///connection 数据库连接
        ///ds  DataSet返回
        ///dr  dr["门店编号"]
        ///tableName 
        ///specialCol 整个Table的集合
        ///filepath  接口下载的存储路径
        ///Platform 平台类型;
        ///ShopId 主帐号
        ///Wfpuser 操作账号
        ///Dbname 主帐号
        ///TradeBack_ 操作类型(批量)
        ///runbattch 批次编号
        ///opType 操作类型
        /// </summary>
        public string ImportJITXTradeData(string connection, DataSet ds, string[] specialCol, string Platform, string ShopId,
            string Dbname, string Wfpuser, string runbattch, string opType, out string errmsg, out string[] fileName, string webUrl = null)
        {
            // JITX import. Every table is staged under a JITX_ prefix on the shop key, then one
            // InsertJITXTrade call without retry receives the staging names of the first two
            // tables. Empty, missing and null inputs return the same messages as the batch import,
            // but the logs go to sqldebug_JITX.log.
            errmsg = null;
            if (Dbname != Wfpuser)
            {
                string strl = string.Format("Platform:{0}, opType:{1}, ShopId:{2}, Dbname:{3}, Wfpuser:{4}", Platform, opType, ShopId, Dbname, Wfpuser);
                Log.WriteLogs("", "", "", strl, System.Windows.Forms.Application.StartupPath + "\\DbnameWfpuseNotEqual.log");
            }
            if (ds != null)
            {
                if (ds.Tables.Count >= 1)
                {
                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        fileName = new string[2];
                        return "下载0,导入0,更新0!";
                    }
                    else
                    {
                        // There is one slot per table plus a spare slot; only the first
                        // ds.Tables.Count slots get names.
                        fileName = new string[ds.Tables.Count + 1];
                        string createErr = null;
                        // Here the key is a prefix, not a suffix. Shop S01 and table Orders give
                        // ACC..[JITX_S01Orders] for Dbname ACC. The prefixed key is passed to
                        // GetCreateTableSql as the shop argument, with an empty guard string.
                        string shopid_guard = "JITX_" + ShopId;
                        var sim_datatime1 = System.DateTime.Now.ToString("yyyy-MM-dd HH：mm：ss：ffff").Replace(@"-", "").Replace(@"：", "").Replace(@" ", "");
                        int fileNum = 0;
                        string[] dbname = new string[ds.Tables.Count];

                        try
                        {
                            for (int i = 0; i < ds.Tables.Count; i++)
                            {
                                string strfile = sim_datatime1 + opType + Wfpuser + shopid_guard + ds.Tables[i].TableName;
                                fileName[fileNum] = strfile;
                                fileNum++;
                                dbname[i] = Dbname + string.Format(@"..[{0}{1}]", shopid_guard, ds.Tables[i].TableName);

                                //创建临时表
                                StringBuilder createTable = DataHelper.GetCreateTableSql(ds.Tables[i], Dbname, shopid_guard, "", specialCol, true);
                                // A new connection per table is closed in the finally block, which
                                // also runs after an early return on a create or copy failure.
                                var dateCon = new MIDETORConnection(connection);
                                try
                                {
                                    dateCon.ExecuteDataReader(createTable.ToString(), out createErr, null);
                                    if (string.IsNullOrEmpty(createErr))
                                    {
                                        string writeErr = dateCon.DataBulkCopy(ds.Tables[i], string.Format(@"{2}..[{0}{1}]", shopid_guard, ds.Tables[i].TableName, Dbname));
                                        if (!string.IsNullOrEmpty(writeErr))
                                        {
                                            errmsg = writeErr;
                                            return "调用错误1";
                                        }
                                    }
                                    else
                                    {
                                        errmsg = createErr;
                                        return "调用错误2";
                                    }
                                }
                                catch (Exception ex)
                                {
                                    string str = string.Format("异常消息：{0},异常堆栈：{1}", ex.Message, ex.StackTrace);
                                    Log.WriteLogs("调用错误3", ds.Tables.Count.ToString(), "", str, System.Windows.Forms.Application.StartupPath + "\\sqldebug_JITX.log");
                                    errmsg = ex.ToString();
                                    // An exception while staging one table returns JITX_调用错误3,
                                    // unlike the plain 调用错误3 used by the other batch methods.
                                    return "JITX_调用错误3";
                                }
                                finally
                                {
                                    dateCon.CloseConnection();
                                }
                            }
                            DataSet result = null;

                            // InsertJITXTrade receives the platform, Dbname, Wfpuser, shop, run
                            // batch, the staging names of tables 0 and 1, and webUrl. It is called
                            // once, with no retry.
                            result = ExcuteSql.InsertJITXTrade(connection, Platform, Dbname, Wfpuser, ShopId, runbattch,
                                              string.Format(@"{2}..[{0}{1}]", shopid_guard, ds.Tables[0].TableName, Dbname),
                                               string.Format(@"{2}..[{0}{1}]", shopid_guard, ds.Tables[1].TableName, Dbname),
                                                out errmsg,webUrl);
                            if (result != null && string.IsNullOrEmpty(errmsg) && result.Tables.Count > 0)
                            {
                                return result.Tables[0].Rows[0][0].ToString();
                            }
                            else
                            {
                                fileName = null;
                                // Procedure failures are logged to sqldebug_JITX寻仓.log, a
                                // different file from the one other paths of this method write to.
                                Log.WriteLogs("调用错误4", ds.Tables.Count.ToString(), "", errmsg + string.Format("Platform:{0}, opType:{1}, ShopId:{2}, Dbname:{3}, Wfpuser:{4}", Platform, opType, ShopId, Dbname, Wfpuser), System.Windows.Forms.Application.StartupPath + "\\sqldebug_JITX寻仓.log");
                                return "调用错误";
                            }
                        }
                        catch (Exception ex)
                        {
                            fileName = null;
                            errmsg = ex.ToString();
                            string str = string.Format("异常消息：{0},异常堆栈：{1}", ex.Message, ex.StackTrace);
                            Log.WriteLogs("调用错误5", ds.Tables.Count.ToString(), "", ex.TargetSite.ToString() + ex.Source.ToString() + string.Format("Platform:{0}, opType:{1}, ShopId:{2}, Dbname:{3}, Wfpuser:{4}", Platform, opType, ShopId, Dbname, Wfpuser) + str, System.Windows.Forms.Application.StartupPath + "\\sqldebug_JITX.log");
                            return "调用错误";
                        }
                    }
                }
                else
                {
                    fileName = null;
                    Log.WriteLogs("", "", "", "下载0,下载错误,ds.Tables.Count:" + ds.Tables.Count, System.Windows.Forms.Application.StartupPath + "\\sqldebug_JITX.log");
                    return "下载0,下载错误,ds.Tables.Count:" + ds.Tables.Count;
                }
            }
            else
            {
                fileName = null;
                Log.WriteLogs("", "", "", string.Format("下载0,未下载,Platform:{0}, opType:{1}, ShopId:{2}, Dbname:{3}, Wfpuser:{4}", Platform, opType, ShopId, Dbname, Wfpuser), System.Windows.Forms.Application.StartupPath + "\\sqldebug_JITX.log");
                return "下载0,未下载";
            }
        }

        /// <summary>
        /// 精益处理RunCalVm的订单
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="ds"></param>
        /// <param name="shopId"></param>
        /// <param name="dbname"></param>
        /// <param name="wfpuser"></param>
        /// <param name="runbattch"></param>
        /// <param name="opType"></param>
        /// <param name="errmsg"></param>
        /// <param name="webUrl"></param>
        /// <returns></returns>
        public string ImportJITCalculateInventoryOrders(string connection, DataSet ds, string platform, string shopId,
            string dbname, string wfpuser, string runbattch, string opType, out string errmsg, string webUrl = null)
        {
            // Unlike the other imports, an account mismatch is treated as an error. The message is
            // logged, copied to errmsg and returned as the result, and nothing is staged. fileName
            // is local here, so the names built below are not returned.
            errmsg = null;
            string[] fileName;
            if (dbname != wfpuser)
            {
                string strl = string.Format("账号不匹配：Platform:{0}, opType:{1}, ShopId:{2}, Dbname:{3}, Wfpuser:{4}", platform, opType, shopId, dbname, wfpuser);
                Log.WriteLogs("", "", "", strl, System.Windows.Forms.Application.StartupPath + "\\DbnameWfpuseNotEqual.log");
                errmsg = strl;
                return errmsg;
            }
            if (ds != null)
            {
                // At least two tables are needed to go on; one table or none is logged to
                // sqldebug_JIT.log and reported as a download error.
                if (ds.Tables.Count > 1)
                {
                    fileName = new string[ds.Tables.Count + 1];
                    string createErr;
                    // The key uses a JIT_ prefix, so shop S01 and table Items give
                    // ACC..[JIT_S01Items] for Dbname ACC.
                    string shopid_guard = "JIT_" + shopId;
                    var sim_datatime1 = System.DateTime.Now.ToString("yyyy-MM-dd HH：mm：ss：ffff").Replace(@"-", "").Replace(@"：", "").Replace(@" ", "");
                    int fileNum = 0;
                    string[] tableNames = new string[ds.Tables.Count];

                    try
                    {
                        for (int i = 0; i < ds.Tables.Count; i++)
                        {
                            string strfile = sim_datatime1 + opType + wfpuser + shopid_guard + ds.Tables[i].TableName;
                            fileName[fileNum] = strfile;
                            fileNum++;
                            tableNames[i] = dbname + string.Format(@"..[{0}{1}]", shopid_guard, ds.Tables[i].TableName);

                            //创建临时表
                            StringBuilder createTable = DataHelper.GetCreateTableSql(ds.Tables[i], dbname, shopid_guard, "", null, true);
                            // The GetCreateTableSql call above gets null for the special-column
                            // list, since this method takes none.
                            var dateCon = new MIDETORConnection(connection);

                            try
                            {
                                dateCon.ExecuteDataReader(createTable.ToString(), out createErr, null);
                                if (string.IsNullOrEmpty(createErr))
                                {
                                    string writeErr = dateCon.DataBulkCopy(ds.Tables[i], string.Format(@"{2}..[{0}{1}]", shopid_guard, ds.Tables[i].TableName, dbname));
                                    if (!string.IsNullOrEmpty(writeErr))
                                    {
                                        errmsg = writeErr;
                                        return "JIT同步库存订单,临时表写入错误1";
                                    }
                                }
                                else
                                {
                                    errmsg = createErr;
                                    return "JIT同步库存订单,临时表写入错误2";
                                }
                            }
                            catch (Exception ex)
                            {
                                string str = string.Format("异常消息：{0},异常堆栈：{1}", ex.Message, ex.StackTrace);
                                Log.WriteLogs("调用错误3", ds.Tables.Count.ToString(), "", str, System.Windows.Forms.Application.StartupPath + "\\sqldebug_JIT.log");
                                errmsg = ex.ToString();
                                return "JIT_调用错误3";
                            }
                            finally
                            {
                                dateCon.CloseConnection();
                            }
                        }
                        DataSet result = null;

                        // Table roles come from position: Tables[0] is passed as deleteTable,
                        // Tables[1] as ICItem and Tables[2] as ICLocation.
                        string deleteTable = string.Format(@"{2}..[{0}{1}]", shopid_guard, ds.Tables[0].TableName, dbname);

                        string ICItem = string.Format(@"{2}..[{0}{1}]", shopid_guard, ds.Tables[1].TableName, dbname);

                        string ICLocation = string.Format(@"{2}..[{0}{1}]", shopid_guard, ds.Tables[2].TableName, dbname);

                        // The procedure takes them in the order ICLocation, deleteTable, ICItem,
                        // that is the third, first and second tables, after dbname and before the
                        // shop and run batch.
                        result = ExcuteSql.InsertJITCalculateInventoryOrders(connection, dbname, ICLocation, deleteTable, ICItem, shopId, runbattch, out errmsg);
                        if (result != null && string.IsNullOrEmpty(errmsg) && result.Tables.Count > 0)
                        {
                            return result.Tables[0].Rows[0][0].ToString();
                        }
                        else
                        {
                            fileName = null;
                            Log.WriteLogs("调用错误4", ds.Tables.Count.ToString(), "", errmsg + string.Format("Platform:{0}, opType:{1}, ShopId:{2}, Dbname:{3}, Wfpuser:{4}", platform, opType, shopId, dbname, wfpuser), System.Windows.Forms.Application.StartupPath + "\\sqldebug_JITX寻仓.log");
                            // A failed call returns a fixed message naming the procedure, while
                            // errmsg keeps the procedure's own text.
                            return "调用存储过程异常：pr_T接口_JIT同步库存订单写入";
                        }
                    }
                    catch (Exception ex)
                    {
                        fileName = null;
                        errmsg = ex.ToString();
                        string str = string.Format("异常消息：{0},异常堆栈：{1}", ex.Message, ex.StackTrace);
                        Log.WriteLogs("调用错误5", ds.Tables.Count.ToString(), "", ex.TargetSite.ToString() + ex.Source.ToString() + string.Format("Platform:{0}, opType:{1}, ShopId:{2}, Dbname:{3}, Wfpuser:{4}", platform, opType, shopId, dbname, wfpuser) + str, System.Windows.Forms.Application.StartupPath + "\\sqldebug_JIT.log");
                        return "调用错误";
                    }
                }
                else
                {
                    fileName = null;
                    Log.WriteLogs("", "", "", "下载0,下载错误,ds.Tables.Count:" + ds.Tables.Count, System.Windows.Forms.Application.StartupPath + "\\sqldebug_JIT.log");
                    return "下载0,下载错误,ds.Tables.Count:" + ds.Tables.Count;
                }
            }
            else
            {
                fileName = null;
                Log.WriteLogs("", "", "", string.Format("下载0,未下载,Platform:{0}, opType:{1}, ShopId:{2}, Dbname:{3}, Wfpuser:{4}", platform, opType, shopId, dbname, wfpuser), System.Windows.Forms.Application.StartupPath + "\\sqldebug_JIT.log");
                return "下载0,未下载";
            }
        }
        #endregion

        #region 数据加密传输
        /// <summary>
        /// Encrypts, in place, up to four buyer contact columns in every row of ds.Tables[0]
        /// through FieldEncDic.EncryptionField; columns missing from the table are skipped. The
        /// caller's DataSet is changed directly, and nothing is returned.
        /// </summary>
        public void getEncryptionTrade(DataSet ds)
        {
            try
            {
                // More than one table is required, although only the first table is changed.
                // Otherwise the method only logs 订单数据为空 to 加密.log.
                if (ds != null && ds.Tables.Count > 1)
                {
                    for (int k = 0; k < ds.Tables[0].Rows.Count; k++)
                    {
                        // A new encoder is created for each row. Each cell is read as text, so a
                        // DBNull cell is encrypted from an empty string.
                        MIDETORFieldEncDic.FieldEncDic fieldEncDic = new MIDETORFieldEncDic.FieldEncDic();
                        if (ds.Tables[0].Columns.Contains("买家支付宝账号"))
                        {
                            //买家支付宝账号(若有数据，加密)
                            ds.Tables[0].Rows[k]["买家支付宝账号"] = fieldEncDic.EncryptionField(ds.Tables[0].Rows[k]["买家支付宝账号"].ToString());
                        }
                        if (ds.Tables[0].Columns.Contains("买家邮件地址"))
                        {
                            //买家邮件地址
                            ds.Tables[0].Rows[k]["买家邮件地址"] = fieldEncDic.EncryptionField(ds.Tables[0].Rows[k]["买家邮件地址"].ToString());
                        }
                        if (ds.Tables[0].Columns.Contains("联系手机"))
                        {
                            //联系手机
                            ds.Tables[0].Rows[k]["联系手机"] = fieldEncDic.EncryptionField(ds.Tables[0].Rows[k]["联系手机"].ToString());
                        }
                        if (ds.Tables[0].Columns.Contains("联系电话"))
                        {
                            //联系电话
                            ds.Tables[0].Rows[k]["联系电话"] = fieldEncDic.EncryptionField(ds.Tables[0].Rows[k]["联系电话"].ToString());
                        }
                    }
                }
                else
                {
                    Log.WriteLogs(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "", "", "订单数据为空", Application.StartupPath + "\\加密.log");
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged to 加密_err.log and not rethrown. Rows handled before the
                // failure stay encrypted and the rest stay plain, so callers cannot tell from the
                // DataSet alone whether every row was processed.
                Log.WriteLogs(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "", "", "错误消息:" + ex.ToString(), Application.StartupPath + "\\加密_err.log");
            }
        }
        #endregion
    }
}
