/*
 * Wraps the stored procedures of the midetor database in static methods. Each public method gets a
 * MIDETORConnection, builds named SqlParameters from its arguments, calls ExcuteSpDataSet with a
 * fixed procedure name, and returns the DataSet or nothing. A connection comes from one of two
 * places. InitCon first copies the static WebConfigPath and EventLog onto MIDETORConnectionObj.
 * The other methods call the MIDETORConnection constructor directly. When a webUrl is supplied,
 * the caller then sets WebUrl and IsVm on the connection. Errors come back through an out string,
 * filled by ExcuteSpDataSet or by a catch block, and most catch blocks also write a log file or an
 * event log entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Text;
using ElogsCBase.Util;
namespace DortaRo.Common
{
    /// <summary>
    /// Static wrappers around stored procedures in the midetor database. Each method builds
    /// SqlParameters by name, calls ExcuteSpDataSet, and reports failure through the out error
    /// string instead of throwing.
    /// </summary>
    public class ExcuteSql
    {
        /// <summary>
        /// Shared by every call. It is set once by the host and used by WriteLog and, through
        /// InitCon, by MIDETORConnectionObj.
        /// </summary>
        static EventLog m_EventLog = null;
        /// <summary>
        /// InitCon pushes this value onto MIDETORConnectionObj on the SQL path. It stays null until
        /// the host assigns WebConfigPath, and while it is null, null is what gets copied.
        /// </summary>
        static string m_WebConfigPath = null;

        /// <summary>
        /// A plain pass-through to the static field. Setting it changes what every later InitCon
        /// call copies, for all callers at once.
        /// </summary>
        public static string WebConfigPath
        {
            get { return m_WebConfigPath; }
            set { m_WebConfigPath = value; }
        }

        /// <summary>
        /// WriteLog needs this to be assigned first, because every catch block that calls WriteLog
        /// writes its entry through this value.
        /// </summary>
        public static EventLog EventLog
        {
            get { return m_EventLog; }
            set { m_EventLog = value; }
        }
        /// <summary>
        /// debug write Log
        /// </summary>
        /// <param name="logText"></param>
        static void WriteLog(string logText,EventLogEntryType type)
        {
            // If m_EventLog is still null, this throws a NullReferenceException. WriteLog runs
            // inside catch blocks, so that exception leaves the public method and reaches its
            // caller instead of landing in Err.
            m_EventLog.WriteEntry(logText, type);
                // File.AppendText creates debug.log in the application's startup folder if it is
                // missing, and appends to it otherwise. The using block closes the file after each
                // entry, so every call reopens it.
                using (StreamWriter w = File.AppendText(Application.StartupPath + "\\debug.log"))
                {
                    // DateTime.Now.ToString() uses the current culture's default format. The
                    // timestamp layout in debug.log therefore depends on machine settings, unlike
                    // the fixed yyyy-MM-dd HH:mm:ss strings used elsewhere in this class.
                    string time = DateTime.Now.ToString();
                    // Each line is the timestamp, a tab, then the message. For example, a
                    // GetRefundTrade failure writes the time, a tab, and "GetRefundTrade: "
                    // followed by the exception message.
                    string result = string.Format("{0}\t{1}", time, logText);
                    w.WriteLine(result);
                }
        }

        /// <summary>
        /// Init connection
        /// </summary>
        /// <param name="Connectionstr"></param>
        /// <returns></returns>
        public static MIDETORConnection InitCon(string Connectionstr,string webUrl=null)
        {
            // Any non-empty webUrl selects the remote path: the int constructor is used, the
            // connection string is ignored, and the static settings are not copied. Callers test
            // webUrl != null instead. An empty string therefore takes the SQL path here, but the
            // caller still sets WebUrl to "" and IsVm to true on it.
            if (!string.IsNullOrEmpty(webUrl)) {
                return new MIDETORConnection(1);
            }
            // The static settings are copied onto MIDETORConnectionObj before the connection is
            // created, so SetWebConfigPath and EventLog must be assigned before the first call on
            // the SQL path.
            MIDETORConnectionObj.WebConfigPath = m_WebConfigPath;
            MIDETORConnectionObj.EventLog = m_EventLog;
            // The connection string is passed through unchanged, and InitCon does not check it for
            // null or empty. GetIsRunCheck passes null here.
            MIDETORConnection oConn = new MIDETORConnection(Connectionstr);
       
            return oConn;
        }

        /// <summary>
        /// 获取自动执行的功能列表信息
        /// </summary>
        /// <param name="Err"></param>
        /// <returns></returns>
        public static DataSet GetAutoOp(out string Err,string connection,string webUrl=null)
        {
            // The method starts with an empty DataSet that has no tables. If InitCon or the call
            // throws before the assignment, the caller still gets a non-null DataSet and must look
            // at Err or Tables.Count.
            DataSet ds = new DataSet();
            Err = null;

            try
            {
                MIDETORConnection con = InitCon(connection, webUrl);
                // On the remote path InitCon has already used the int constructor. These two
                // assignments are what carry the address to the connection, because InitCon itself
                // does not store webUrl.
                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }
                // No parameters are sent, so the whole function table comes back unfiltered. The
                // overload that takes a type narrows the same result.
                ds = con.ExcuteSpDataSet("midetor..pr_T接口_系统_读取主体功能表", out Err);

            }
            catch (Exception ex)
            {
                Err = ex.Message;
                // The log entry holds the exception message, a separator of seven bars, and
                // webUrl. It goes to ExcuteSpDataSet.log in the startup folder. Concatenating a
                // null webUrl prints nothing after the bars.
                Log.WriteLogs(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "", "", "执行wfp..pr_T接口_系统_读取主体功能表失败" + ex.Message+"|||||||"+webUrl, Application.StartupPath + "\\ExcuteSpDataSet.log");
            }

            return ds;
        }
        /// <summary>
        /// 获取自动执行的功能列表信息
        /// </summary>
        /// <param name="Err"></param>
        /// <returns></returns>
        public static DataSet GetAutoOp(string type, string connection, out string Err, string webUrl = null)
        { 
            // funNames holds the comma-separated names chosen by the switch. It is still empty
            // when the early return below is taken, so that log entry records an empty list.
            string funNames = "";
            DataSet ds = new DataSet();
            // filterDs is what gets returned. If an exception is thrown before the switch
            // completes, the caller receives this empty DataSet with no tables, not the unfiltered
            // result.
            DataSet filterDs = new DataSet();
            Err = null;
            try
            {
                MIDETORConnection con = InitCon(connection, webUrl);
                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }
                ds = con.ExcuteSpDataSet("midetor..pr_T接口_系统_读取主体功能表", out Err);
                // A null or table-less result is returned as it is, without filtering, so callers
                // can receive null here. The success path instead always returns a DataSet with
                // exactly one table, built by filterFunName.
                if (ds == null || ds.Tables.Count == 0)
                {
                    Log.WriteLogs(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), type, "获取功能列表为空", funNames, Application.StartupPath + "\\获取功能列表为空.log");
                    return ds;
                }
                // type is matched case-sensitively against four fixed keys, and each key keeps
                // only rows whose 功能列表 value equals one of its names. Any other value, including
                // null, falls through to default.
                switch (type)
                {
                    case "Trade":
                        funNames = "同步订单";
                        filterDs = filterFunName(true, funNames, ds);
                        break;
                    case "Delivery":
                        funNames = "批量发货";
                        filterDs = filterFunName(true, funNames, ds);
                        break;
                    case "Item":
                        funNames = "同步商品";
                        filterDs = filterFunName(true, funNames, ds);
                        break;
                    case "UpDown":
                        // UpDown keeps two names. filterFunName splits on the comma, so rows
                        // carrying either name pass the filter.
                        funNames = "上下架,定时上下架";
                        filterDs = filterFunName(true, funNames, ds);
                        break;
                    default:
                        // This list is exactly the union of the names used by the four cases
                        // above. Default therefore removes every function those types would claim
                        // and keeps all remaining rows.
                        funNames = "同步订单,批量发货,同步商品,上下架,定时上下架";
                        filterDs = filterFunName(false, funNames, ds);
                        break;
                }
            }
            catch (Exception ex)
            {
                Err = ex.Message;
                Log.WriteLogs(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "", "", "执行wfp..pr_T接口_系统_读取主体功能表失败" + ex.Message + "|||||||" + webUrl, Application.StartupPath + "\\ExcuteSpDataSet.log");
            }

            return filterDs;
        }
        /// <summary>
        /// 过滤功能信息
        /// </summary>
        /// <param name="funNames"></param>
        /// <param name="funList"></param>
        /// <returns></returns>
        private static DataSet filterFunName(bool isContain,string funNames,DataSet funList)
        {
            // The result is a new DataSet holding one new table, so the caller's funList is never
            // modified. Rows are copied, not moved.
            DataSet ds=new DataSet();
            // Clone copies the first table's columns and constraints but no rows. funList must
            // therefore have at least one table, which GetAutoOp checks before calling.
            DataTable dt = funList.Tables[0].Clone();
            // Split on ',' keeps surrounding spaces and empty entries, so names must match the
            // column text exactly. For example, "a, b" yields "a" and " b", and " b" matches no
            // "b" row.
            string[] funArr = funNames.Split(',');
            if (isContain)
            {
                foreach (string name in funArr)
                {
                    string tempStr = name;
                    // In include mode, rows are added grouped by name in funNames order, not in
                    // source order. A name listed twice in funNames would add its matching rows
                    // twice.
                    foreach (DataRow funDr in funList.Tables[0].Rows)
                    {
                        if (funDr["功能列表"].ToString() == tempStr)
                        {
                            // Rows.Add with ItemArray creates a new row in dt from the copied
                            // values, because a DataRow can belong to only one table.
                            dt.Rows.Add(funDr.ItemArray);
                        }
                    }
                }
            }
            else
            {
                // Exclude mode first copies every row into dt, then deletes the matches from the
                // copy. The source table keeps all its rows.
                foreach (DataRow funDr in funList.Tables[0].Rows)
                {
                    dt.Rows.Add(funDr.ItemArray);
                }
                foreach (string name in funArr)
                {
                    string tempStr = name;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (dt.Rows[i]["功能列表"].ToString() == tempStr)
                        {
                            // After Remove, the following rows shift down one index, so the i--
                            // makes the loop check the same position again. For example, with rows
                            // [X, Y, Z] where Y matches: Y is removed at i=1, i drops to 0, the
                            // loop increments it back to 1, and Z is checked.
                            dt.Rows.Remove(dt.Rows[i]);
                            i--;
                        }
                    }
                }
            }
            // A DataTable can belong to only one DataSet. dt is a fresh clone, so adding it here
            // does not conflict with funList.
            ds.Tables.Add(dt);
            return ds;
        }

        /// <summary>
        /// 获取不自动执行的店铺列表
        /// </summary>
        /// <param name="Err"></param>
        /// <returns></returns>
        public static DataSet GetExitList(string connection, out string Err, string webUrl = null)
        {
            // Unlike GetAutoOp, this method logs no failure anywhere. The exception message
            // reaches the caller only through Err.
            DataSet ds = new DataSet();

            Err = null;
            try
            {
                MIDETORConnection con = InitCon(connection, webUrl);
                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }
                // No parameters are sent, so the procedure's full list is returned.
                ds = con.ExcuteSpDataSet("midetor..pr_T接口_系统_不自动执行店铺列表", out Err);

            }
            catch (Exception ex)
            {
                Err = ex.Message;
            }

            return ds;
        }
        /// <summary>
        /// 获取自动执行的店铺列表
        /// </summary>
        /// <param name="Err"></param>
        /// <returns></returns>
        public static DataSet GetAutoList(string type, string dbname, string isservice, string version, string connection, out string Err, string webUrl = null, string vmCode = null)
        {

            // Same connection pattern as the other readers. The result is either the procedure's
            // DataSet or this empty one after an exception.
            DataSet ds = new DataSet();

            Err = null;
            try
            {
                MIDETORConnection con = InitCon(connection, webUrl);
                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }
                // Five parameters are sent with the caller's strings unchanged. vmCode defaults to
                // null when omitted, so that parameter is then created with a null Value.
                SqlParameter dbnameParameter = new SqlParameter() { ParameterName = "@dbname", Value = dbname };
                SqlParameter typeParameter = new SqlParameter() { ParameterName = "@Type", Value = type };
                SqlParameter isserviceParameter = new SqlParameter() { ParameterName = "@isservice", Value = isservice };
                SqlParameter versionParameter = new SqlParameter() { ParameterName = "@version", Value = version };
                SqlParameter vmParameter = new SqlParameter() { ParameterName = "@vmCode", Value = vmCode };
                ds = con.ExcuteSpDataSet("midetor..pr_T接口_系统_自动执行店铺列表", out Err, dbnameParameter, typeParameter, isserviceParameter, versionParameter, vmParameter);

            }
            catch (Exception ex)
            {
                // As in GetExitList, the exception message goes only to Err and nothing is logged.
                Err = ex.Message;
            }

            return ds;
        }
        /// <summary>
        /// 读取需要发货的交易ID（多快递对接专用）
        /// </summary>
        /// <param name="Dbname"></param>
        /// <param name="PlatForm"></param>
        /// <param name="Shopid"></param>
        /// <param name="Err"></param>
        /// <returns></returns>
        public static DataSet GetDeliveryTrade(string connection, string operateName, string dbname, string shopid, out string Err, string webUrl = null)
        {
            DataSet ds = new DataSet();

            Err = null;

            try
            {
                MIDETORConnection con = InitCon(connection, webUrl);
                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }

                SqlParameter uname = new SqlParameter() { ParameterName = "@操作员", Value = operateName };
                // A dot is appended to dbname, so "shop01" is sent as "shop01.". Methods in this
                // class differ on this, so check each one before passing the same value elsewhere.
                SqlParameter dbn = new SqlParameter() { ParameterName = "@dbname", Value = dbname + "." };
                SqlParameter shop = new SqlParameter() { ParameterName = "@shoptype", Value = shopid };
                // SysInfo.Version is read at call time, so the procedure sees whatever version the
                // host has set when this runs.
                SqlParameter version = new SqlParameter() { ParameterName = "@version", Value = SysInfo.Version };
                ds = con.ExcuteSpDataSet("midetor..Pr_T接口_发货_读取待发货快递单", out Err, uname, dbn, shop, version);
            }
            catch (Exception ex)
            {
                Err = ex.Message;
                // The event log, debug.log and Err all get the exception message. The logged text
                // is prefixed with the method name and a space.
                WriteLog("GetDeliveryTrade " + ex.Message, EventLogEntryType.Error);
            }

            return ds;
        }

        /// <summary>
        /// 读取需要确认的交易ID（JITX专用）
        /// </summary>
        /// <param name="Dbname"></param>
        /// <param name="PlatForm"></param>
        /// <param name="Shopid"></param>
        /// <param name="Err"></param>
        /// <returns></returns>
        public static DataSet GetJITXDeliveryRequest(string connection, string userName, string dbname, string shopid, out string Err, string webUrl = null)
        {
            DataSet ds = new DataSet();

            Err = null;

            try
            {
                MIDETORConnection con = InitCon(connection, webUrl);
                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }
                // This procedure gets @userName and @shopid rather than the @操作员 and @shoptype
                // names GetDeliveryTrade sends, and it gets no @version.
                SqlParameter uname = new SqlParameter() { ParameterName = "@userName", Value = userName };
                SqlParameter dbn = new SqlParameter() { ParameterName = "@dbname", Value = dbname + "." };
                SqlParameter shop = new SqlParameter() { ParameterName = "@shopid", Value = shopid };
                ds = con.ExcuteSpDataSet("midetor..Pr_T接口_读取待确认寻仓单", out Err, uname, dbn, shop);
            }
            catch (Exception ex)
            {
                Err = ex.Message;
                WriteLog("GetJITXDeliveryRequest " + ex.Message, EventLogEntryType.Error);
            }

            return ds;
        }

        /// <summary>
        /// 读取发货守护数据
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="operateName"></param>
        /// <param name="dbname"></param>
        /// <param name="shopid"></param>
        /// <param name="Err"></param>
        /// <param name="webUrl"></param>
        /// <returns></returns>
        public static DataSet GetDeliveryGuardTrade(string connection, string operateName, string dbname,string platform, string shopid, out string Err, string webUrl = null)
        {
            DataSet ds = new DataSet();

            Err = null;

            try
            {
                MIDETORConnection con = InitCon(connection, webUrl);
                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }

                SqlParameter uname = new SqlParameter() { ParameterName = "@操作员", Value = operateName };
                SqlParameter dbn = new SqlParameter() { ParameterName = "@dbname", Value = dbname + "." };
                SqlParameter shop = new SqlParameter() { ParameterName = "@shopid", Value = shopid };
                // Compared with GetDeliveryTrade, @platform is the extra parameter, and the shop
                // is sent as @shopid instead of @shoptype. No version is sent.
                SqlParameter plat = new SqlParameter() { ParameterName = "@platform", Value = platform };
                ds = con.ExcuteSpDataSet("midetor..pr_T接口_发货_读取发货守护数据", out Err, uname, dbn, shop,plat);
            }
            catch (Exception ex)
            {
                Err = ex.Message;
                WriteLog("GetDeliveryGuardTrade: " + ex.Message, EventLogEntryType.Error);
            }

            return ds;
        }


        /// <summary>
        /// 读取需要退款的退款单信息
        /// </summary>
        /// <param name="dbname"></param>
        /// <param name="shopid"></param>
        /// <param name="Err"></param>
        /// <returns></returns>
        public static DataSet GetRefundTrade(string connection, string dbname, string shopid, out string Err)
        {
            DataSet ds = new DataSet();

            Err = null;

            try
            {
                // webUrl is fixed to null, so this method always takes the SQL path through
                // InitCon and never sets IsVm.
                MIDETORConnection con = InitCon(connection, null);
                SqlParameter dbn = new SqlParameter() { ParameterName = "@dbname", Value = dbname + "." };
                SqlParameter shop = new SqlParameter() { ParameterName = "@shopid", Value = shopid };
                SqlParameter version = new SqlParameter() { ParameterName = "@version", Value = SysInfo.Version };
                ds = con.ExcuteSpDataSet("midetor..Pr_T接口_退款_读取待退款单", out Err, dbn, shop, version);
            }
            catch (Exception ex)
            {
                Err = ex.Message;
                WriteLog("GetRefundTrade: " + ex.Message, EventLogEntryType.Error);
            }

            return ds;
        }
        /// <summary>
        /// 写入退款日志
        /// </summary>
        /// <param name="dbname"></param>
        /// <param name="resultType"></param>
        /// <param name="tid"></param>
        /// <param name="refundId"></param>
        /// <param name="responeStr"></param>
        /// <param name="Err"></param>
        /// <returns></returns>
        public static DataSet WriteRefundLog(string connection,string dbname, string resultType, string tid, string refundId, string responeStr, out string Err)
        {
            DataSet ds = new DataSet();

            Err = null;
            try
            {
                MIDETORConnection con = InitCon(connection, null);
                // Six parameters are sent, and only @dbname is changed, by the appended dot. On
                // failure Err and WriteLog carry the message, and an empty DataSet is returned.
                SqlParameter dbn = new SqlParameter() { ParameterName = "@dbname", Value = dbname + "." };
                SqlParameter rstype = new SqlParameter() { ParameterName = "@resultType", Value = resultType };
                SqlParameter ptid = new SqlParameter() { ParameterName = "@tid", Value = tid };
                SqlParameter prefundId = new SqlParameter() { ParameterName = "@refundId", Value = refundId };
                SqlParameter presponeStr = new SqlParameter() { ParameterName = "@responeStr", Value = responeStr };
                SqlParameter pVersion = new SqlParameter() { ParameterName = "@version", Value = SysInfo.Version };
                ds = con.ExcuteSpDataSet("midetor..Pr_T接口_退款_写入退款日志", out Err, dbn, rstype, ptid, prefundId, presponeStr,pVersion);

            }
            catch (Exception ex)
            {
                Err = ex.Message;
                WriteLog("WriteRefundLog: " + ex.Message, EventLogEntryType.Error);
            }
            return ds;
        }
        /// <summary>
        /// 批量发货写入发货日志
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="operateName"></param>
        /// <param name="dbName"></param>
        /// <param name="platform"></param>
        /// <param name="shopId"></param>
        /// <param name="isGuard"></param>
        /// <param name="deliveryLogTempTableName"></param>
        /// <param name="webUrl"></param>
        /// <returns></returns>
        public static void WriteBatchDeliveryLog(string connection, string operateName, string dbName, string platform, string shopId, string isGuard, string deliveryLogTempTableName,out string Err, string webUrl = null)
        {
            // Err is not preset before the try. Every path still assigns it: either through the
            // out argument of ExcuteSpDataSet or in the catch. If InitCon throws, Err therefore
            // holds that exception's message.
            try
            {
                MIDETORConnection con = InitCon(connection, webUrl);
                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }
                SqlParameter puser = new SqlParameter() { ParameterName = "@操作员", Value = operateName };
                SqlParameter dbn = new SqlParameter() { ParameterName = "@dbname", Value = dbName + "." };
                SqlParameter platform2 = new SqlParameter() { ParameterName = "@platform", Value = platform };
                SqlParameter shop = new SqlParameter() { ParameterName = "@shopid", Value = shopId };
                SqlParameter isService = new SqlParameter() { ParameterName = "@isGuard", Value = isGuard };
                // Only the name of the table is sent as @table1. No rows travel with this call.
                SqlParameter t1 = new SqlParameter() { ParameterName = "@table1", Value = deliveryLogTempTableName };
                SqlParameter version = new SqlParameter() { ParameterName = "@version", Value = SysInfo.Version };
                // The DataSet result is discarded, so the method reports its outcome only through
                // Err.
                DataSet ds = con.ExcuteSpDataSet("midetor..pr_T接口_发货_批量写入发货日志", out Err, puser, dbn, platform2, shop, isService, t1,version);

            }
            catch (Exception ex)
            {
                Err = ex.Message;
                WriteLog("WriteBatchDeliveryLog: " + ex.Message, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// 批量回写JITX寻仓单确认仓库结果
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="operateName"></param>
        /// <param name="dbName"></param>
        /// <param name="platform"></param>
        /// <param name="shopId"></param>
        /// <param name="deliveryLogTempTableName"></param>
        /// <param name="webUrl"></param>
        public static void WriteBatchJITXDeliveryRequest(string connection, string operateName, string dbName, string platform, string shopId, string deliveryLogTempTableName, out string Err, string webUrl = null)
        {
            try
            {
                // Same shape as WriteBatchDeliveryLog, but without @isGuard and @version. The
                // procedure receives the operator, database with dot, platform, shop and a table
                // name.
                MIDETORConnection con = InitCon(connection, webUrl);
                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }
                SqlParameter puser = new SqlParameter() { ParameterName = "@操作员", Value = operateName };
                SqlParameter dbn = new SqlParameter() { ParameterName = "@dbname", Value = dbName + "." };
                SqlParameter platform2 = new SqlParameter() { ParameterName = "@platform", Value = platform };
                SqlParameter shop = new SqlParameter() { ParameterName = "@shopid", Value = shopId };
                SqlParameter t1 = new SqlParameter() { ParameterName = "@table1", Value = deliveryLogTempTableName };
                DataSet ds = con.ExcuteSpDataSet("midetor..pr_T接口_寻仓单确认仓库_批量回写执行结果", out Err, puser, dbn, platform2, shop, t1);

            }
            catch (Exception ex)
            {
                Err = ex.Message;
                WriteLog("WriteBatchJITXDeliveryRequest: " + ex.Message, EventLogEntryType.Error);
            }

        }

        /// <summary>
        /// 获取需要执行接口数据
        /// </summary>
        /// <param name="Dbname"></param>
        /// <param name="pro_Name"></param>
        /// <param name="types"></param>
        /// <param name="Err"></param>
        /// <returns></returns>
        public static DataTable GetIsRunCheck(string Dbname, string Objname, string key1, string key2, string key3, string IsRun, string webUrl = null)
        {
            DataSet ds = new DataSet();
            // Err is local, so any error text from the procedure is dropped. Callers see a failure
            // only as a null return.
            string Err = null;
            try
            {
                // The connection string is always null here, so this check works only on the
                // remote path, or on whatever MIDETORConnection does with a null string.
                MIDETORConnection con = InitCon(null, webUrl);

                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }
     
                // Dbname is sent unchanged, with no dot appended, unlike the delivery and refund
                // readers.
                SqlParameter dbname = new SqlParameter() { ParameterName = "@dbname", Value = Dbname };
                SqlParameter objname = new SqlParameter() { ParameterName = "@objname", Value = Objname };
                SqlParameter key1name = new SqlParameter() { ParameterName = "@key1", Value = key1 };
                SqlParameter key2name = new SqlParameter() { ParameterName = "@key2", Value = key2 };
                SqlParameter key3name = new SqlParameter() { ParameterName = "@key3", Value = key3 };
                SqlParameter isrunname = new SqlParameter() { ParameterName = "@IsRun", Value = IsRun };
                ds = con.ExcuteSpDataSet("midetor..pr_T接口_建权_验证建权", out Err, dbname, objname, key1name, key2name, key3name, isrunname);
                

                // A result with at least one table yields its first table, and a result with no
                // tables gives null. A null DataSet makes ds.Tables throw, and the bare catch
                // turns that into null as well.
                if (ds.Tables.Count != 0)
                {
                    return ds.Tables[0];
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }


        public static DataSet GetDelTradeList(string connection,string Dbname,string ShopId,string type,string runbattch, out string Err, string webUrl = null)
         {
            DataSet ds = new DataSet();

            Err = null;

            try
            {
                MIDETORConnection con = InitCon(connection, webUrl);
                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }
                SqlParameter Dbname1 = new SqlParameter() { ParameterName = "@Dbname", Value = Dbname };
                SqlParameter ShopId1 = new SqlParameter() { ParameterName = "@shopId", Value = ShopId };
                SqlParameter type1 = new SqlParameter() { ParameterName = "@type", Value = type };
                SqlParameter runbattch1 = new SqlParameter() { ParameterName = "@runbattch", Value = runbattch };
                SqlParameter version1 = new SqlParameter() { ParameterName = "@version", Value = SysInfo.Version };
                ds = con.ExcuteSpDataSet("midetor..pr_T接口_订单_读取并清空待下载列表", out Err, Dbname1, ShopId1, type1, runbattch1, version1);

            }
            catch (Exception ex)
            {
                Err = ex.Message;
            }

            return ds;
        }


        /// <summary>
        /// 处理交易信息
        /// </summary>
        /// <param name="dbname"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        public string[,] ReadTradeInfo(string dbname, string connection, out string Err)
        {
            // This is an instance method, unlike the rest of the class, so callers need an
            // ExcuteSql object. The result grid has one row per step and four columns: label with
            // outcome, start time, end time, and message.
            DataSet ds = new DataSet();
            string[,] infos = new string[3, 4];
            Err = "";
            try
            {
                string beginTime = string.Empty;
                string endTime = string.Empty;
                // This is an exact comparison with "1". Only then do the first two steps run and
                // fill rows 0 and 1. For any other version, including null, those rows stay null
                // and only row 2 is written.
                if (SysInfo.Version == "1")
                {
                    // The two timestamps bracket only the LoadTrade call, in yyyy-MM-dd HH:mm:ss
                    // format, so each row records the step's wall-clock span to the second.
                    beginTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    ds = LoadTrade(dbname, "midetor..pr_T接口_订单_中转表写入业务表", connection, out Err);
                    endTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    AddInfo(infos, 0, "读取订单数据", beginTime, endTime, Err, ds);

                    // Err is cleared before each step, so a failure in one step is not carried
                    // into the next step's AddInfo check.
                    Err = "";
                    beginTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // The steps run one after another, each on a new connection. A failed step
                    // does not stop the next one, because LoadTrade catches exceptions from the
                    // procedure call and reports them through Err.
                    ds = LoadTrade(dbname, "midetor..pr_T接口_订单_自动批量合并快递单", connection, out Err);
                    endTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    AddInfo(infos, 1, "自动合并", beginTime, endTime, Err, ds);
                }

                Err = "";
                beginTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                ds = LoadTrade(dbname, "midetor..pr_T接口_订单_业务表守护写入待下载表", connection, out Err);
                endTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                AddInfo(infos, 2, "订单守护", beginTime, endTime, Err, ds);
            }
            catch (Exception ex)
            {
                // This catch is reached when AddInfo or the connection constructor throws, for
                // example when AddInfo reads a null DataSet after a successful step. The remaining
                // steps are skipped and their rows stay null. The grid is still returned with the
                // rows already written.
                Err = ex.Message;
            }
            finally
            {
                // Disposes the DataSet of the last step that ran. The grid holds only strings
                // copied out of it, so nothing returned depends on it.
                if (ds != null)
                    ds.Dispose();
            }
            return infos;
        }
        private void AddInfo(string[,] infos, int startRow, string type, string beginTime, string endTime, string errInfo, DataSet ds)
        {
            // Success is judged only by errInfo being null or empty. The label then gets "--成功";
            // otherwise it gets "--失败".
            infos[startRow, 0] = type + ((string.IsNullOrEmpty(errInfo)) ? "--成功" : "--失败");
            infos[startRow, 1] = beginTime;
            infos[startRow, 2] = endTime;
            // On success with at least one row, the message column takes the first cell of the
            // first table; for example, a first cell of "25" gives "25". A success with no table
            // or no rows writes the label plus "未执行!", and a failure writes the error text. On
            // success ds must not be null, because ds.Tables is read first.
            if (string.IsNullOrEmpty(errInfo) && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                infos[startRow, 3] = ds.Tables[0].Rows[0][0].ToString();
            }
            else
            {
                infos[startRow, 3] = string.IsNullOrEmpty(errInfo) ? type + "未执行!" : errInfo;
            }
        }
        /// <summary>
        /// 获取交易信息
        /// </summary>
        /// <param name="dic"></param>
        /// <param name="ds"></param>
        /// <param name="type"></param>
        private static void getInfo(Dictionary<string, string> dic, string err, DataSet ds, string type)
        {
            if (string.IsNullOrEmpty(err))
            {
                dic.Add(type + "--成功", ds.Tables[0].Rows[0][0].ToString());
            }
            else
            {
                dic.Add(type + "--失败", err);
            }
        }

        /// <summary>
        /// 加载交易内容
        /// </summary>
        /// <param name="dbname"></param>
        /// <param name="pro_Name"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        static DataSet LoadTrade(string dbname, string pro_Name, string connection, out string Err, string webUrl = null)
        {

            // ds stays an empty DataSet when the call throws. Err then carries the message, and
            // the grid row built from it is marked as failed.
            DataSet ds = new DataSet();

            Err = null;

            // The connection is built directly rather than through InitCon, so the static
            // WebConfigPath and EventLog are not pushed to MIDETORConnectionObj on this path.
            MIDETORConnection con = new MIDETORConnection(connection);
            if (webUrl != null)
            {
                con.WebUrl = webUrl;
                con.IsVm = true;
            }
            // dbname is sent twice: with a dot appended as @Dbname, and unchanged as the user
            // parameter. For example, "abc" goes out as "abc." and "abc".
            SqlParameter Dbname = new SqlParameter() { ParameterName = "@Dbname", Value = dbname + "." };
            SqlParameter wufpuser = null;
            SqlParameter versionParameter = new SqlParameter() { ParameterName = "@version", Value = SysInfo.Version };
            // Procedure names are compared as exact strings, including the midetor.. prefix. A
            // name that differs in any character takes the @wfpuser branch here and the
            // three-parameter branch below.
            if (pro_Name == "midetor..pr_T接口_订单_自动批量合并快递单")
            {
                wufpuser = new SqlParameter() { ParameterName = "@操作员", Value = dbname };
            }
            else
            {
                wufpuser = new SqlParameter() { ParameterName = "@wfpuser", Value = dbname };
            }
                try
                {
                    // The procedure used for row 0 of ReadTradeInfo gets no @version. The other
                    // two procedures receive all three parameters.
                    if (pro_Name == "midetor..pr_T接口_订单_中转表写入业务表")
                    {
                        ds = con.ExcuteSpDataSet(pro_Name, out Err, Dbname, wufpuser);
                    }
                    else
                    {
                        ds = con.ExcuteSpDataSet(pro_Name, out Err, Dbname, wufpuser, versionParameter);
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and its message is returned in Err.
                    Log.WriteLogs("", "", "", string.Format("{0}: {1}", pro_Name, ex), Application.StartupPath + "\\sqldebug1154.log");
                    Err = ex.Message;
                }
            
            return ds;

        }


        /// <summary>
        /// 写入交易信息
        /// </summary>
        /// <param name="Path"></param>
        /// <param name="Tradefile"></param>
        /// <param name="TradeInfofile"></param>
        /// <param name="shopName"></param>
        /// <param name="ShopId"></param>
        /// <param name="Dbname"></param>
        /// <param name="runbattch"></param>
        /// <param name="table1"></param>
        /// <param name="table2"></param>
        /// <param name="Err"></param>
        /// <returns></returns>
        public static DataSet InsertTrade(string connection, string Path, string Tradefile, string TradeInfofile, string PlatForm, string Dbname, string Wfpuser, string ShopId, string runbattch, string table1, string table2, string is_Guard, out string Err, string webUrl = null)
        {
            DataSet ds = new DataSet();

            Err = null;
            try
            {
                // The connection is built directly, so the static settings are not copied to
                // MIDETORConnectionObj. A given webUrl is used together with the connection string
                // constructor, not with the int constructor InitCon uses.
                MIDETORConnection con = new MIDETORConnection(connection);
                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }
                // Twelve parameters are sent. Dbname goes out unchanged here, while
                // InsertRefundsTrade and InsertJITXTrade append a dot.
                SqlParameter path = new SqlParameter() { ParameterName = "@Path", Value = Path };
                SqlParameter tradefile = new SqlParameter() { ParameterName = "@Tradefile", Value = Tradefile };
                SqlParameter tradeinfofile = new SqlParameter() { ParameterName = "@TradeInfofile", Value = TradeInfofile };
                SqlParameter platForm = new SqlParameter() { ParameterName = "@PlatForm", Value = PlatForm };
                SqlParameter dbname = new SqlParameter() { ParameterName = "@Dbname", Value = Dbname };
                SqlParameter wufpuser = new SqlParameter() { ParameterName = "@Wfpuser", Value = Wfpuser };
                SqlParameter shopid = new SqlParameter() { ParameterName = "@ShopId", Value = ShopId };
                SqlParameter runbattchX = new SqlParameter() { ParameterName = "@runbattch", Value = runbattch };
                SqlParameter table1X = new SqlParameter() { ParameterName = "@table1", Value = table1 };
                SqlParameter table2X = new SqlParameter() { ParameterName = "@table2", Value = table2 };
                SqlParameter is_GuardX = new SqlParameter() { ParameterName = "@is_guard", Value = is_Guard };
                SqlParameter versionParameter = new SqlParameter() { ParameterName = "@version", Value = SysInfo.Version };
                ds = con.ExcuteSpDataSet("midetor..pr_T接口_订单_临时表写入中转表", out Err, path, tradefile, tradeinfofile, platForm, dbname, wufpuser, shopid, runbattchX, table1X, table2X, is_GuardX, versionParameter);
            }
            catch (Exception ex)
            {
              // The log entry holds the full exception text plus platform, shop, database and
              // user. The caller's Err gets only the message.
              Log.WriteLogs("", "", "", ex.ToString()+string.Format("pr_T接口_订单_临时表写入中转表,Platform:{0},ShopId:{1}, Dbname:{2}, Wfpuser:{3}", PlatForm, ShopId, Dbname, Wfpuser), Application.StartupPath + "\\sqldebug_1148.log");
              Err = ex.Message;
            }

            return ds;
        }


        public static DataSet GetReturnTrade(string connection, string operateName, string dbname, string shopid, out string Err)
        {
            DataSet ds = new DataSet();

            Err = null;

            try
            {
                // The SQL path through InitCon is always used. The operator name is sent as
                // @wfpuser rather than @操作员, and the database gets a dot.
                MIDETORConnection con = InitCon(connection, null);
                SqlParameter user = new SqlParameter() { ParameterName = "@wfpuser", Value = operateName };
                SqlParameter db = new SqlParameter() { ParameterName = "@dbname", Value = dbname + "." };
                SqlParameter shop = new SqlParameter() { ParameterName = "@shopid", Value = shopid };
                ds = con.ExcuteSpDataSet("midetor..pr_T接口_退货备注_读取退货备注信息", out Err, user, db, shop);

            }
            catch (Exception ex)
            {
                Err = ex.Message;
                WriteLog("GetReturnTrade " + ex.Message, EventLogEntryType.Error);
            }

            return ds;
        }

        public static DataSet UpdateReturnTrade(string connection, string dbname, string wfpuser, string shopid, string temptable, out string Err)
        {
            DataSet ds = new DataSet();

            Err = null;
            try
            {
                // The connection is made without InitCon and with no webUrl option. dbname is sent
                // without the dot that GetReturnTrade adds.
                MIDETORConnection con = new MIDETORConnection(connection);
                SqlParameter db = new SqlParameter() { ParameterName = "@dbname", Value = dbname };
                SqlParameter user = new SqlParameter() { ParameterName = "@wfpuser", Value = wfpuser };
                SqlParameter shop = new SqlParameter() { ParameterName = "@shopid", Value = shopid };
                SqlParameter temptablesqlpara = new SqlParameter() { ParameterName = "@temptable", Value = temptable };
                ds = con.ExcuteSpDataSet("midetor..pr_T接口_退货备注_更新退货备注信息", out Err, db, user, shop, temptablesqlpara);
            }
            catch (Exception ex)
            {
                Log.WriteLogs("", "", "", ex.ToString(), Application.StartupPath + "\\sqldebug_1149.log");
                Err = ex.Message;
            }

            return ds;
        }

        /// <summary>
        /// 写入上下架
        /// </summary>
        /// <param name="dbname"></param>
        /// <param name="pro_Name"></param>
        /// <param name="shops"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        public static DataSet InsertItem(string connection, string dbname, string wfpuser, string type, string shopid, string shoptype, string temptable, out string Err,string webUrl = null)
        {
            DataSet ds = new DataSet();

            Err = null;
            try
            {
                // The connection is built directly. A webUrl only switches the existing connection
                // to remote mode after construction.
                MIDETORConnection con = new MIDETORConnection(connection);
                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }
                SqlParameter db = new SqlParameter() { ParameterName = "@dbname", Value = dbname };
                SqlParameter user = new SqlParameter() { ParameterName = "@wfpuser", Value = wfpuser };
                SqlParameter shop = new SqlParameter() { ParameterName = "@shopid", Value = shopid };
                SqlParameter shoptypeSql = new SqlParameter() { ParameterName = "@shoptype", Value = shoptype };
                SqlParameter temptablestql = new SqlParameter() { ParameterName = "@temptable", Value = temptable };
                // elog305state 上下架数据写入日志开启标记
                string ismobileState = ELogSystem.ElogConfig_Read("elog305state", ref Err);
                SqlParameter isopenlog = new SqlParameter() { ParameterName = "@isopenlog", Value = ismobileState };

                // Version "1" selects the first pair of procedures, and any other value, null or
                // empty included, selects the second pair. Within each pair, only a type of
                // exactly "插入" selects the insert procedure; every other type selects the update
                // procedure.
                if (!string.IsNullOrEmpty(SysInfo.Version) && SysInfo.Version == "1")
                {
                    if (type == "插入")
                    {
                        // The insert procedures get five parameters. Only the update procedures
                        // receive @isopenlog.
                        ds = con.ExcuteSpDataSet("midetor..pr_T接口_一代_上下架_网店产品_插入", out Err, db, user, shop, shoptypeSql, temptablestql);
                    }
                    else
                    {
                        ds = con.ExcuteSpDataSet("midetor..pr_T接口_一代_上下架_网店产品_更新记录", out Err, db, user, shop, shoptypeSql, temptablestql, isopenlog);
                    }
                }
                else
                {
                    if (type == "插入")
                    {
                        ds = con.ExcuteSpDataSet("midetor..pr_T接口_上下架_网店产品_插入", out Err, db, user, shop, shoptypeSql, temptablestql);
                    }
                    else
                    {
                        ds = con.ExcuteSpDataSet("midetor..pr_T接口_上下架_网店产品_更新记录", out Err, db, user, shop, shoptypeSql, temptablestql, isopenlog);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLogs("", "", "", ex.ToString(), Application.StartupPath + "\\sqldebug_1149.log");
                Err = ex.Message;
            }

            return ds;
        }
        /// <summary>
        /// 写入订单评价
        /// </summary>
        /// <param name="dbname"></param>
        /// <param name="pro_Name"></param>
        /// <param name="shops"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        public static DataSet InsertTradeRete(string connection, string dbname, string wfpuser, string shopid, string shoptype, string temptable, out string Err,string webUrl = null)
        {
            DataSet ds = new DataSet();

            Err = null;
            try
            {
                MIDETORConnection con = new MIDETORConnection(connection);
                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }
                // Five parameters are sent, with dbname unchanged. Exceptions go to
                // sqldebug1150.log and their message to Err.
                SqlParameter db = new SqlParameter() { ParameterName = "@dbname", Value = dbname };
                SqlParameter user = new SqlParameter() { ParameterName = "@wfpuser", Value = wfpuser };
                SqlParameter shop = new SqlParameter() { ParameterName = "@shopid", Value = shopid };
                SqlParameter shoptypeSql = new SqlParameter() { ParameterName = "@shoptype", Value = shoptype };
                SqlParameter temptablesqlpara = new SqlParameter() { ParameterName = "@temptable", Value = temptable };
                ds = con.ExcuteSpDataSet("midetor..pr_T接口_扩展功能_评价信息_插入", out Err, db, user, shop, shoptypeSql, temptablesqlpara);
            }
            catch (Exception ex)
            {
                Log.WriteLogs("", "", "", ex.ToString(), Application.StartupPath + "\\sqldebug1150.log");
                Err = ex.Message;
            }

            return ds;
        }

        /// <summary>
        /// 读取订单全链路
        /// </summary>
        /// <param name="db"></param>
        /// <param name="wfpuser"></param>
        /// <param name="shopid"></param>
        /// <param name="shoptype"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        public static DataSet TradeReleaseList(string connection, string dbname, string wfpuser, string shopid, string shoptype, out string errMsg, string webUrl = null)
        {
            DataSet ds = new DataSet();
            errMsg = null;
            try
            {
                MIDETORConnection con = new MIDETORConnection(connection);
                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }
                SqlParameter db = new SqlParameter() { ParameterName = "@dbname", Value = dbname };
                SqlParameter user = new SqlParameter() { ParameterName = "@wfpuser", Value = wfpuser };
                SqlParameter shop = new SqlParameter() { ParameterName = "@shopid", Value = shopid };
                SqlParameter shoptypeSql = new SqlParameter() { ParameterName = "@shoptype", Value = shoptype };
                // Four parameters are sent, dbname unchanged. The procedure's error text reaches
                // the caller through errMsg.
                ds = con.ExcuteSpDataSet("midetor..pr_T接口_订单全链路_读取", out errMsg, db, user, shop, shoptypeSql);
            }
            catch (Exception ex)
            {
                // errMsg is not set here. After an exception it stays null, or keeps whatever the
                // call set, and only sqldebug1161.log records the failure.
                Log.WriteLogs("", "", "", ex.ToString(), Application.StartupPath + "\\sqldebug1161.log");
            }

            return ds;
        }
        /// <summary>
        /// 更新订单全链路
        /// </summary>
        /// <param name="db"></param>
        /// <param name="wfpuser"></param>
        /// <param name="shopid"></param>
        /// <param name="shoptype"></param>
        /// <param name="temptable"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        public static DataSet TradeReleaseUpdate(string connection, string dbname, string wfpuser, string shopid, string shoptype, string temptable, out string Err,string webUrl = null)
        {
            DataSet ds = new DataSet();

            Err = null;
            try
            {
                MIDETORConnection con = new MIDETORConnection(connection);
                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }
                SqlParameter db = new SqlParameter() { ParameterName = "@dbname", Value = dbname };
                SqlParameter user = new SqlParameter() { ParameterName = "@wfpuser", Value = wfpuser };
                SqlParameter shop = new SqlParameter() { ParameterName = "@shopid", Value = shopid };
                SqlParameter shoptypeSql = new SqlParameter() { ParameterName = "@shoptype", Value = shoptype };
                SqlParameter temptablesqlpara = new SqlParameter() { ParameterName = "@temptable", Value = temptable };
                // Takes the same four parameters as TradeReleaseList plus the @temptable name.
                // Exceptions are logged to sqldebug1162.log and their message goes to Err.
                ds = con.ExcuteSpDataSet("midetor..pr_T接口_订单全链路_更新记录", out Err, db, user, shop, shoptypeSql, temptablesqlpara);
            }
            catch (Exception ex)
            {
                Log.WriteLogs("", "", "", ex.ToString(), Application.StartupPath + "\\sqldebug1162.log");
                Err = ex.Message;
            }

            return ds;
        }


        /// <summary>
        /// 读取订单商家全链路
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="dbname"></param>
        /// <param name="wfpuser"></param>
        /// <param name="shopid"></param>
        /// <param name="shoptype"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public static DataSet TradeFullLinkList(string connection, string dbname, string wfpuser, string shopid, string shoptype, out string errMsg)
        {
            DataSet ds = new DataSet();
            // errMsg starts as an empty string rather than null, so code checking it should use
            // string.IsNullOrEmpty.
            errMsg = string.Empty;
            try
            {
                MIDETORConnection con = new MIDETORConnection(connection);
                SqlParameter db = new SqlParameter() { ParameterName = "@dbname", Value = dbname };
                SqlParameter user = new SqlParameter() { ParameterName = "@wfpuser", Value = wfpuser };
                SqlParameter shop = new SqlParameter() { ParameterName = "@shopid", Value = shopid };
                SqlParameter shoptypeSql = new SqlParameter() { ParameterName = "@shoptype", Value = shoptype };
                ds = con.ExcuteSpDataSet("midetor..pr_T接口_订单商家全链路_读取", out errMsg, db, user, shop, shoptypeSql);
            }
            catch (Exception ex)
            {
                // The log path combines the startup folder with a fixed file name, and the method
                // name is passed as the first argument to Log.WriteLogs.
                Log.WriteLogs("TradeFullLinkList", "", "", ex.ToString(), string.Format("{0}\\{1}.log", Application.StartupPath,"订单商家全链路"));
                // Here errMsg gets the whole exception text, stack trace included, rather than
                // only Message as elsewhere in this class.
                errMsg = ex.ToString();
            }
            return ds;
        }

        /// <summary>
        /// 更新订单全链路
        /// </summary>
        /// <param name="db"></param>
        /// <param name="wfpuser"></param>
        /// <param name="shopid"></param>
        /// <param name="shoptype"></param>
        /// <param name="temptable"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        public static DataSet TradeFullLinkUpdate(string connection, string dbname, string wfpuser, string shopid, string shoptype, string temptable, out string errMsg)
        {
            DataSet ds = new DataSet();

            errMsg = string.Empty;
            try
            {
                MIDETORConnection con = new MIDETORConnection(connection);
                SqlParameter db = new SqlParameter() { ParameterName = "@dbname", Value = dbname };
                SqlParameter user = new SqlParameter() { ParameterName = "@wfpuser", Value = wfpuser };
                SqlParameter shop = new SqlParameter() { ParameterName = "@shopid", Value = shopid };
                SqlParameter shoptypeSql = new SqlParameter() { ParameterName = "@shoptype", Value = shoptype };
                SqlParameter temptablesqlpara = new SqlParameter() { ParameterName = "@temptable", Value = temptable };
                ds = con.ExcuteSpDataSet("midetor..pr_T接口_订单商家全链路_更新记录", out errMsg, db, user, shop, shoptypeSql, temptablesqlpara);
            }
            catch (Exception ex)
            {
                // Shares sqldebug1162.log with TradeReleaseUpdate, so entries from both methods
                // land in one file.
                Log.WriteLogs("", "", "", ex.ToString(), Application.StartupPath + "\\sqldebug1162.log");
                errMsg = ex.Message;
            }
            return ds;
        }

        /// <summary>
        /// 上下架数据
        /// </summary>
        /// <param name="dbname"></param>
        /// <param name="pro_Name"></param>
        /// <param name="shops"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        public static DataSet GetUpDownList(string connection,string dbname, string wfpuser, string type, string shopid, string shoptype, out string errMsg,string webUrl = null)
        {
            DataSet ds = new DataSet();
            errMsg = null;
            try
            {
                MIDETORConnection con = new MIDETORConnection(connection);
                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }
                SqlParameter db = new SqlParameter() { ParameterName = "@dbname", Value = dbname };
                SqlParameter user = new SqlParameter() { ParameterName = "@wfpuser", Value = wfpuser };
                SqlParameter shop = new SqlParameter() { ParameterName = "@shopid", Value = shopid };
                SqlParameter shoptypeSql = new SqlParameter() { ParameterName = "@shoptype", Value = shoptype };
                // Uses the same version switch as InsertItem: "1" picks the first read procedure,
                // and anything else, including null or empty, picks the second.
                if (!string.IsNullOrEmpty(SysInfo.Version) && SysInfo.Version == "1")
                {
                    ds = con.ExcuteSpDataSet("midetor..pr_T接口_一代_上下架_网店产品_读取", out errMsg, db, user, shop, shoptypeSql);
                }
                else
                {
                    ds = con.ExcuteSpDataSet("midetor..pr_T接口_上下架_网店产品_读取", out errMsg, db, user, shop, shoptypeSql);
                }
            }
            catch (Exception ex)
            {
                // errMsg is not set on an exception. The failure shows only in sqldebug1151.log.
                Log.WriteLogs("", "", "", ex.ToString(), Application.StartupPath + "\\sqldebug1151.log");
            }

            return ds;
        }


        /// <summary>
        /// 读取需要发货的数据（多快递对接专用）
        /// </summary>
        /// <param name="Dbname"></param>
        /// <param name="PlatForm"></param>
        /// <param name="Shopid"></param>
        /// <param name="Err"></param>
        /// <returns></returns>
        public static DataSet GetDeliveryData(string Dbname, string PlatForm, string Shopid, out string Err)
        {
            DataSet ds = new DataSet();

            Err = null;

            return ds;
        }        
        /// <summary>
        /// 更新执行明细
        /// </summary>
        /// <param name="beginTime"></param>
        /// <param name="dbname"></param>
        /// <param name="pro_Name"></param>
        public static void RunEndInfo(string dbswitch, string wfpuser, string platform, string shopid, string starttime, string endtime,string excutestarttime,string excuteendtime, string success, string excuterunmsg, string excutemsg, string runmodel, string file1, string file2, string runbatch, string runtype, string connnection, out string Err,string webUrl = null)
        {
            Err = null;
            string content = string.Empty;
            try{
                // Both message texts are cut to their first 500 characters before anything else
                // uses them. The trace below and the procedure therefore see the same truncated
                // text; for example, a 620-character excuterunmsg keeps characters 0 to 499.
                if (!string.IsNullOrEmpty(excuterunmsg) && excuterunmsg.Length > 500)
                {
                    excuterunmsg = excuterunmsg.Substring(0, 500);
                }

                if (!string.IsNullOrEmpty(excutemsg) && excutemsg.Length > 500)
                {
                    excutemsg = excutemsg.Substring(0, 500);
                }
            // Null or empty file names and messages become a single space, so the procedure never
            // receives a null or empty value for these four.
            if (string.IsNullOrEmpty(file1))
                file1= " ";
            if (string.IsNullOrEmpty(file2))
                file2 = " ";
            if (string.IsNullOrEmpty(excuterunmsg))
                excuterunmsg = " ";
            if (string.IsNullOrEmpty(excutemsg))
                excutemsg = " ";
                // The connection is built inside the outer try, so a constructor failure is
                // reported through the catch below like any other error.
                MIDETORConnection con = new MIDETORConnection(connnection);
                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }
                try
                {
                    // content collects one line per input, each a line break followed by "
                    // @name:value". It is used only in the error text. excutemsg and runmodel are
                    // not included.
                    content += "\r\n"+" @Dbname:" + dbswitch;
                }
                catch { }
                try
                {
                    content += "\r\n" + " @PlatForm:" + platform;
                }
                catch { }
                try
                {
                    content += "\r\n" + " @shopid:" + shopid;
                }
                catch { }
                try
                {
                    content += "\r\n" + " @starttime:" + starttime;
                }
                catch { }
                try
                {
                    content += "\r\n" + " @endtime:" + endtime;
                }
                catch { }
                try
                {
                    content += "\r\n" + " @excutestarttime:" + excutestarttime;
                }
                catch { }
                try
                {
                    content += "\r\n" + " @excuteendtime:" + excuteendtime;
                }
                catch { }
                try
                {
                    content += "\r\n" + " @success:" + success;
                }
                catch { }
                try
                {
                    content += "\r\n" + " @excuterunmsg:" + excuterunmsg;
                }
                catch { }
                try
                {
                    content += "\r\n" + " @file1:" + file1;
                }
                catch { }
                try
                {

                        content += "\r\n" + " @file2:" + file2;
                }
                catch
                { }
                try
                {
                    content += "\r\n" + " @runbatch:" + runbatch;
                }
                catch { }
                try
                {
                    content += "\r\n" + " @runtype:" + runtype;
                }
                catch 
                { }
                SqlParameter dbname = new SqlParameter() { ParameterName = "@Dbname", Value = dbswitch };
                SqlParameter PlatForm = new SqlParameter() { ParameterName = "@PlatForm", Value = platform };
                SqlParameter shopid1 = new SqlParameter() { ParameterName = "@shopid", Value = shopid };
                SqlParameter starttime1 = new SqlParameter() { ParameterName = "@starttime", Value = starttime };
                SqlParameter endtime1 = new SqlParameter() { ParameterName = "@endtime", Value = endtime };
                SqlParameter excutestarttime1 = new SqlParameter() { ParameterName = "@excutestarttime", Value = excutestarttime };
                SqlParameter excuteendtime1 = new SqlParameter() { ParameterName = "@excuteendtime", Value = excuteendtime };
                SqlParameter success1 = new SqlParameter() { ParameterName = "@success", Value = success };
                SqlParameter excuterunmsg1 = new SqlParameter() { ParameterName = "@excuterunmsg", Value = excuterunmsg };
                SqlParameter excutemsg1 = new SqlParameter() { ParameterName = "@excutemsg", Value = excutemsg };
                SqlParameter runmodel1 = new SqlParameter() { ParameterName = "@runmodel", Value = runmodel };
                SqlParameter file11 = new SqlParameter() { ParameterName = "@file1", Value = file1 };
                SqlParameter file21 = new SqlParameter() { ParameterName = "@file2", Value = file2 };
                SqlParameter runbatch1 = new SqlParameter() { ParameterName = "@runbatch", Value = runbatch };
                SqlParameter runtype1 = new SqlParameter() { ParameterName = "@runtype", Value = runtype };

                // The returned DataSet is discarded. The outcome is signalled only by Err, as this
                // call leaves it.
                con.ExcuteSpDataSet("midetor..pr_T接口_系统_写入执行结果日志", out Err, dbname, PlatForm, shopid1, starttime1, endtime1, excutestarttime1, excuteendtime1, success1, excuterunmsg1, excutemsg1, runmodel1, file11, file21, runbatch1,runtype1);

            }
            catch (Exception ex)
            {

                StringBuilder sb = new StringBuilder("");
                // Entries of ex.Data are appended as key:value pairs with no separator between
                // entries.
                foreach (DictionaryEntry ss in ex.Data)
                {
                    sb.Append(ss.Key).Append(":").Append(ss.Value);
                }

                // The placeholders are printed out of argument order. Database, platform and shop
                // come first, then the fixed text. Next come the exception, target site, source,
                // stack trace, the Data entries, the content trace and webUrl, with "webURL:" as a
                // trailing literal. Err gets this whole text, and nothing is logged.
                string sql1 = string.Format("{7},{5},{6}写入执行结果{0}{1}{2}{3}{4}{8}{9}webURL:", ex, ex.TargetSite, ex.Source, ex.StackTrace, sb, platform,shopid,dbswitch,content, webUrl);
                Err = sql1;
            }
        }

        /// <summary>
        /// 写入退款临时表
        /// </summary>
        /// <param name="Path"></param>
        /// <param name="Tradefile"></param>
        /// <param name="TradeInfofile"></param>
        /// <param name="shopName"></param>
        /// <param name="ShopId"></param>
        /// <param name="Dbname"></param>
        /// <param name="runbattch"></param>
        /// <param name="table1"></param>
        /// <param name="table2"></param>
        /// <param name="Err"></param>
        /// <returns></returns>
        public static DataSet InsertRefundsTrade(string connection, string Path, string Tradefile, string TradeInfofile, string refundMessageFile, string PlatForm, string Dbname, string Wfpuser, string ShopId, string runbattch, string table1, string table2, string table3, string is_Guard, out string Err, string webUrl = null)
        {
            DataSet ds = new DataSet();

            Err = null;
            try
            {
                MIDETORConnection con = new MIDETORConnection(connection);
                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }
                SqlParameter platForm = new SqlParameter() { ParameterName = "@PlatForm", Value = PlatForm };
                // Sends platform, database with a dot appended, user, shop, three table names,
                // batch and version to the refund procedure.
                SqlParameter dbname = new SqlParameter() { ParameterName = "@Dbname", Value = Dbname + "." };
                SqlParameter wufpuser = new SqlParameter() { ParameterName = "@Wfpuser", Value = Wfpuser };
                SqlParameter shopid = new SqlParameter() { ParameterName = "@ShopId", Value = ShopId };
                SqlParameter table1X = new SqlParameter() { ParameterName = "@table1", Value = table1 };
                SqlParameter table2X = new SqlParameter() { ParameterName = "@table2", Value = table2 };
                SqlParameter table3X = new SqlParameter() { ParameterName = "@table3", Value = table3 };
                SqlParameter runbattchX = new SqlParameter() { ParameterName = "@runbattch", Value = runbattch };
                SqlParameter versionParameter = new SqlParameter() { ParameterName = "@version", Value = SysInfo.Version };
                ds = con.ExcuteSpDataSet("midetor..pr_T接口_退款_临时表写入中转表", out Err, platForm, dbname, wufpuser, shopid, table1X, table2X, table3X, runbattchX, versionParameter);
            }
            catch (Exception ex)
            {
                // The log text keeps the message and stack trace plus the identifying arguments.
                // Err receives only the message.
                string tempstr = string.Format("异常消息：{0},异常堆栈：{1}", ex.Message, ex.StackTrace);
                Log.WriteLogs("", "", "", tempstr + string.Format("midetor..pr_T接口_退款_临时表写入中转表,Platform:{0},ShopId:{1}, Dbname:{2}, Wfpuser:{3}", PlatForm, ShopId, Dbname, Wfpuser), Application.StartupPath + "\\sqldebug_退款_临时表写入中转表.log");
                Err = ex.Message;
            }
            return ds;
        }

        /// <summary>
        /// 写入JITX临时表
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="PlatForm"></param>
        /// <param name="Dbname"></param>
        /// <param name="Wfpuser"></param>
        /// <param name="ShopId"></param>
        /// <param name="runbattch"></param>
        /// <param name="table1"></param>
        /// <param name="table2"></param>
        /// <param name="Err"></param>
        /// <param name="webUrl"></param>
        /// <returns></returns>
        public static DataSet InsertJITXTrade(string connection, string PlatForm, string Dbname, string Wfpuser, string ShopId, string runbattch, string table1, string table2, out string Err, string webUrl = null)
        {
            DataSet ds = new DataSet();

            Err = null;
            try
            {
                MIDETORConnection con = new MIDETORConnection(connection);
                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }
                SqlParameter platForm = new SqlParameter() { ParameterName = "@PlatForm", Value = PlatForm };
                // Same pattern as InsertRefundsTrade, but with two table names and no @version.
                // Dbname again gets a dot.
                SqlParameter dbname = new SqlParameter() { ParameterName = "@Dbname", Value = Dbname + "." };
                SqlParameter wufpuser = new SqlParameter() { ParameterName = "@Wfpuser", Value = Wfpuser };
                SqlParameter shopid = new SqlParameter() { ParameterName = "@ShopId", Value = ShopId };
                SqlParameter table1X = new SqlParameter() { ParameterName = "@table1", Value = table1 };
                SqlParameter table2X = new SqlParameter() { ParameterName = "@table2", Value = table2 };
                SqlParameter runbattchX = new SqlParameter() { ParameterName = "@runbattch", Value = runbattch };
                ds = con.ExcuteSpDataSet("midetor..pr_T接口_寻仓单_临时表写入中转表", out Err, platForm, dbname, wufpuser, shopid, table1X, table2X, runbattchX);
            }
            catch (Exception ex)
            {
                string tempstr = string.Format("异常消息：{0},异常堆栈：{1}", ex.Message, ex.StackTrace);
                Log.WriteLogs("", "", "", tempstr + string.Format("midetor..pr_T接口_寻仓单_临时表写入中转表,Platform:{0},ShopId:{1}, Dbname:{2}, Wfpuser:{3}", PlatForm, ShopId, Dbname, Wfpuser), Application.StartupPath + "\\sqldebug_寻仓单_临时表写入中转表.log");
                Err = ex.Message;
            }
            return ds;
        }



        /// <summary>
        /// 获取需要插旗的订单列表
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="dbname"></param>
        /// <param name="wfpuser"></param>
        /// <param name="type"></param>
        /// <param name="shopid"></param>
        /// <param name="errMsg"></param>
        /// <param name="webUrl"></param>
        /// <returns></returns>
        public static DataSet GetFlagRemarkList(string connection, string dbname, string wfpuser, string type, string shopid, out string errMsg, string webUrl = null)
        {
            DataSet ds = new DataSet();
            errMsg = null;
            try
            {
                MIDETORConnection con = new MIDETORConnection(connection);
                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }
                SqlParameter db = new SqlParameter() { ParameterName = "@dbname", Value = dbname + "." };
                SqlParameter user = new SqlParameter() { ParameterName = "@wfpuser", Value = wfpuser };
                SqlParameter shop = new SqlParameter() { ParameterName = "@shopid", Value = shopid };
                SqlParameter versionParameter = new SqlParameter() { ParameterName = "@version", Value = SysInfo.Version };
                // Sends the database with a dot appended, the user, the shop and the current
                // version.
                ds = con.ExcuteSpDataSet("midetor..Pr_T接口_插旗_读取订单插旗备注", out errMsg, db, user, shop,versionParameter);
            }
            catch (Exception ex)
            {
                // As in GetUpDownList, errMsg is not set on an exception, so the failure is
                // visible only in sqldebug1155.log.
                Log.WriteLogs("", "", "", ex.ToString(), Application.StartupPath + "\\sqldebug1155.log");
            }

            return ds;
        }

        /// <summary>
        /// 写入订单插旗备注
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="operateName"></param>
        /// <param name="dbname"></param>
        /// <param name="platform"></param>
        /// <param name="shopid"></param>
        /// <param name="resultType"></param>
        /// <param name="yid"></param>
        /// <param name="operation"></param>
        /// <param name="tid"></param>
        /// <param name="requeststr"></param>
        /// <param name="responeStr"></param>
        /// <param name="Err"></param>
        /// <param name="webUrl"></param>
        public static void WriteRemarkLog(string connection, string operateName, string dbname, string platform, string shopid, string resultType,string yid, string operation, string tid, string requeststr, string responeStr,out string Err, string webUrl = null)
        {
            Err = null;

            try
            {
                // Null request or response text is replaced with an empty string before the
                // parameters are built, so the procedure receives a non-null value for both.
                if (requeststr == null)
                {
                    requeststr = "";
                }
                if (responeStr == null)
                {
                    responeStr = "";
                }
                // Goes through InitCon, so the static settings are copied on the SQL path, and the
                // remote connection is used whenever webUrl is non-empty.
                MIDETORConnection con = InitCon(connection, webUrl);
                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }

                SqlParameter username = new SqlParameter() { ParameterName = "@操作员", Value = operateName };
                SqlParameter dbn = new SqlParameter() { ParameterName = "@dbname", Value = dbname + "." };
                SqlParameter platform2 = new SqlParameter() { ParameterName = "@platform", Value = platform };
                SqlParameter shop = new SqlParameter() { ParameterName = "@shopid", Value = shopid };
                SqlParameter rstype = new SqlParameter() { ParameterName = "@resultType", Value = resultType };
                SqlParameter roperation = new SqlParameter() { ParameterName = "@operation", Value = operation };
                SqlParameter pyid = new SqlParameter() { ParameterName = "@yid", Value = yid };
                SqlParameter ptid = new SqlParameter() { ParameterName = "@tid", Value = tid };
                SqlParameter prequeststr = new SqlParameter() { ParameterName = "@requeststr", Value = requeststr };
                SqlParameter presponestr = new SqlParameter() { ParameterName = "@responestr", Value = responeStr };
                SqlParameter version = new SqlParameter() { ParameterName = "@version", Value = SysInfo.Version };
                // Eleven parameters are sent. The DataSet is discarded, and only Err reports the
                // outcome.
                DataSet ds = con.ExcuteSpDataSet("midetor..pr_T接口_插旗_写入插旗备注日志", out Err, username, dbn, platform2, shop, rstype, roperation, pyid, ptid, prequeststr, presponestr, version);
            }
            catch (Exception ex)
            {
                Err = ex.Message;
                WriteLog("WriteDeliveryLog: " + ex.Message, EventLogEntryType.Error);
            }
        }

        public static DataSet GetWaitTrade(string connection, string operateName, string dbname,out string Err, string webUrl = null)
        {
            DataSet ds = new DataSet();

            Err = null;

            try
            {
                MIDETORConnection con = InitCon(connection, webUrl);
                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }

                // Reads with the operator, the database with a dot appended, and the current
                // version. Exceptions go to Err and to WriteLog.
                SqlParameter uname = new SqlParameter() { ParameterName = "@操作员", Value = operateName };
                SqlParameter dbn = new SqlParameter() { ParameterName = "@dbname", Value = dbname + "." };
                SqlParameter pversion = new SqlParameter() { ParameterName = "@version", Value = SysInfo.Version };
                ds = con.ExcuteSpDataSet("midetor..Pr_T接口_快递_读取快递对接待发货单", out Err, uname, dbn, pversion);
            }
            catch (Exception ex)
            {
                Err = ex.Message;
                WriteLog("GetWaitTrade " + ex.Message, EventLogEntryType.Error);
            }

            return ds;
        }

        public static DataSet InsertWaitTrade(string connection,string Dbname, string Wfpuser, string table1,out string Err, string webUrl = null)
        {
            DataSet ds = new DataSet();

            Err = null;
            try
            {
                MIDETORConnection con = new MIDETORConnection(connection);
                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }
                // Dbname is sent unchanged, and the table1 argument travels as @temptable.
                SqlParameter dbname = new SqlParameter() { ParameterName = "@Dbname", Value = Dbname };
                SqlParameter wufpuser = new SqlParameter() { ParameterName = "@Wfpuser", Value = Wfpuser };
                SqlParameter table1X = new SqlParameter() { ParameterName = "@temptable", Value = table1 };
                ds = con.ExcuteSpDataSet("midetor..pr_T接口_快递_更新快递对接待发货单", out Err, dbname, wufpuser, table1X);
            }
            catch (Exception ex)
            {
                Log.WriteLogs("", "", "", ex.ToString() + string.Format("midetor..pr_T接口_快递_更新快递对接待发货单,ShopId:{0}, Dbname:{1}, Wfpuser:{2}", Dbname, Dbname, Wfpuser), Application.StartupPath + "\\sqldebug_1148.log");
                Err = ex.Message;
            }

            return ds;
        }
        /// <summary>
        /// 添加平台信息
        /// </summary>
        /// <param name="operateName"></param>
        /// <param name="dbname"></param>
        /// <param name="platid"></param>
        /// <param name="platname"></param>
        public static void InsertPlateInfo(string connection, string operateName, string dbname, string platid, string platname, out string errMsg, string webUrl = null)
        {
            errMsg = null;
            try
            {
                MIDETORConnection con = new MIDETORConnection(connection);
                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }
                // Both dbname and operateName get a dot appended. For example, an operator "op" is
                // sent as "op.".
                SqlParameter db = new SqlParameter() { ParameterName = "@dbname", Value = dbname + "." };
                SqlParameter platidParam = new SqlParameter() { ParameterName = "@platid", Value = platid };
                SqlParameter platnameParam = new SqlParameter() { ParameterName = "@platname", Value = platname };
                SqlParameter user = new SqlParameter() { ParameterName = "@wfpuser", Value = operateName + "." };
                DataSet ds = con.ExcuteSpDataSet("midetor..pr_T接口_平台信息同步_平台信息添加", out errMsg, db,platidParam, platnameParam, user);
            }
            catch (Exception ex)
            {
                Log.WriteLogs("", "", "", ex.ToString(), Application.StartupPath + "\\sqldebug1151.log");
                errMsg = ex.Message;
            }

        }
        /// <summary>
        /// 添加订单信息
        /// </summary>
        /// <param name="operateName"></param>
        /// <param name="dbname"></param>
        /// <param name="platid"></param>
        /// <param name="platname"></param>
        public static void InsertTradeInfo(string connection, string operateName, string dbname, string sendcode, string ordertype, string area,
			string orderfrom, string orderaccept, string channeltype, string sendcompany, string carno,
			string brand, string spec, string color, string amount, string date, string acceptcity,
			string address, string linkman, string tel, string price, out string errMsg, string webUrl = null)
        {
            errMsg = null;
            try
            {
                MIDETORConnection con = new MIDETORConnection(connection);
                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }
                // Twenty parameters are sent as the strings received, amount, date and price
                // included. The database and operator each get a dot appended.
                SqlParameter database = new SqlParameter() { ParameterName = "@dbname", Value = dbname + "." };
                SqlParameter userParam = new SqlParameter() { ParameterName = "@wfpuser", Value = operateName + "." };
                SqlParameter sendcodeParam = new SqlParameter() { ParameterName = "@sendcode", Value = sendcode };
                SqlParameter ordertypeParam = new SqlParameter() { ParameterName = "@ordertype", Value = ordertype };
                SqlParameter areaParam = new SqlParameter() { ParameterName = "@area", Value = area };
                SqlParameter orderfromParam = new SqlParameter() { ParameterName = "@orderfrom", Value = orderfrom };
                SqlParameter orderacceptParam = new SqlParameter() { ParameterName = "@orderaccept", Value = orderaccept };
                SqlParameter channeltypeParam = new SqlParameter() { ParameterName = "@channeltype", Value = channeltype };
                SqlParameter sendcompanyParam = new SqlParameter() { ParameterName = "@sendcompany ", Value = sendcompany };
                SqlParameter carnoParam = new SqlParameter() { ParameterName = "@carno", Value = carno };
                SqlParameter brandParam = new SqlParameter() { ParameterName = "@brand", Value = brand };
                SqlParameter specParam = new SqlParameter() { ParameterName = "@spec", Value = spec };
                SqlParameter colorParam = new SqlParameter() { ParameterName = "@color", Value = color };
                SqlParameter amountParam = new SqlParameter() { ParameterName = "@amount", Value = amount };
                SqlParameter dateParam = new SqlParameter() { ParameterName = "@date", Value = date };
                SqlParameter accesptcityParam = new SqlParameter() { ParameterName = "@acceptcity ", Value = acceptcity };
                SqlParameter addressParam = new SqlParameter() { ParameterName = "@address ", Value = address };
                SqlParameter linkmanParam = new SqlParameter() { ParameterName = "@linkman", Value = linkman };
                SqlParameter telParam = new SqlParameter() { ParameterName = "@tel", Value = tel };
                SqlParameter priceParam = new SqlParameter() { ParameterName = "@price", Value = price };
                DataSet ds = con.ExcuteSpDataSet("midetor..pr_T接口_订单信息同步_订单信息添加", out errMsg, database, userParam,
				sendcodeParam, ordertypeParam, areaParam, orderfromParam, orderacceptParam, channeltypeParam,
				sendcompanyParam, carnoParam, brandParam, specParam, colorParam, amountParam, dateParam,
				accesptcityParam, addressParam, linkmanParam, telParam, priceParam);
            } catch (Exception ex) {
                Log.WriteLogs("", "", "", ex.ToString(), Application.StartupPath + "\\sqldebug1151.log");
                errMsg = ex.Message;
            }
        }
        /// <summary>
        /// 据jit单号判断系统中是否存在符合条件的订单
        /// ，增加查询条件 入库状态=未配货 且 快递对接对码状态未已对接
        /// </summary>
        /// <param name="operateName"></param>
        /// <param name="dbname"></param>
        /// <param name="sendcode"></param>
        /// <param name="errMsg"></param>
        /// <param name="webUrl"></param>
        /// <returns></returns>
        public static bool GetTradByCode(string connection, string operateName, string dbname, string sendcode, out string errMsg, string webUrl = null)
        {
            errMsg = null;
            try
            {
                MIDETORConnection con = new MIDETORConnection(connection);
                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }
                SqlParameter database = new SqlParameter() { ParameterName = "@dbname", Value = dbname + "." };
                SqlParameter userParam = new SqlParameter() { ParameterName = "@wfpuser", Value = operateName + "." };
                SqlParameter sendcodeParam = new SqlParameter() { ParameterName = "@sendcode", Value = sendcode };
                DataSet ds = con.ExcuteSpDataSet("midetor..pr_T接口_订单信息同步_订单信息查询", out errMsg, database, userParam, sendcodeParam);
                // A null result counts as no match. A result with no tables makes Tables[0] throw,
                // and the catch turns that into false too. false therefore covers both "no
                // matching order" and any failure, and errMsg may still be null in the failure
                // case.
                if (null == ds) {
                    return false;
                }
                // Any row at all in the first table counts as a match. The row contents are not
                // read.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return true;
                }
                else { return false; }
            }
            catch (Exception ex)
            {
                Log.WriteLogs("", "", "", ex.ToString() + errMsg, Application.StartupPath + "\\sqldebug1151.log");
                return false;
            }
        }


        public static DataSet GetSalesInfo(string connection, string operateName, string dbname, string starttime, string endtime, out string errMsg, string webUrl = null)
        {
            errMsg = null;
            try
            {
                MIDETORConnection con = new MIDETORConnection(connection);
                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }
                SqlParameter database = new SqlParameter() { ParameterName = "@dbname", Value = dbname + "." };
                SqlParameter userParam = new SqlParameter() { ParameterName = "@wfpuser", Value = operateName + "." };
                SqlParameter starttimeParam = new SqlParameter() { ParameterName = "@starttime", Value = starttime };
                SqlParameter endtimeParam = new SqlParameter() { ParameterName = "@endtime", Value = endtime };

                // This procedure name has no "midetor.." prefix, so it resolves in the connection's
                // default database, unlike most calls in this class.
                DataSet ds = con.ExcuteSpDataSet("pr_T接口_销售数据同步_销售数据查询", out errMsg, database, userParam, starttimeParam, endtimeParam);
                return ds;
            }
            catch (Exception ex)
            {
                Log.WriteLogs("", "", "", ex.ToString() + errMsg, Application.StartupPath + "\\sqldebug1151.log");
                // On failure this returns null, not an empty DataSet, so callers must null-check.
                // errMsg is not assigned in the catch.
                return null;
            }
        }
        public static void InsertSalesRet(string connection, string operateName, string dbname, string imei, string retcode, string memo, out string errMsg, string webUrl = null)
        {
            errMsg = null;
            try
            {
                MIDETORConnection con = new MIDETORConnection(connection);
                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }
                SqlParameter database = new SqlParameter() { ParameterName = "@dbname", Value = dbname + "." };
                SqlParameter userParam = new SqlParameter() { ParameterName = "@wfpuser", Value = operateName + "." };
                SqlParameter imeiParam = new SqlParameter() { ParameterName = "@imei", Value = imei };
                SqlParameter retcodeParam = new SqlParameter() { ParameterName = "@retcode", Value = retcode };
                SqlParameter memoParam = new SqlParameter() { ParameterName = "@memo", Value = memo };
                // The DataSet is discarded. On an exception errMsg is not assigned in the catch,
                // and the exception goes to sqldebug1151.log with a fixed prefix.
                DataSet ds = con.ExcuteSpDataSet("pr_T接口_销售数据同步_插入同步返回信息", out errMsg, database, userParam, imeiParam, retcodeParam, memoParam);
            }
            catch (Exception ex)
            {
                Log.WriteLogs("", "", "", "插入同步销售消息返回信息：" + ex.ToString() + errMsg, Application.StartupPath + "\\sqldebug1151.log");
            }
        }

        public static DataSet InsertPayAccount(string connection, string dbname, string wfpuser, string shopid, string shoptype, string temptable, out string Err, string webUrl = null)
        {
            DataSet ds = new DataSet();

            Err = null;
            try
            {
                MIDETORConnection con = new MIDETORConnection(connection);
                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }
                SqlParameter db = new SqlParameter() { ParameterName = "@dbname", Value = dbname };
                SqlParameter user = new SqlParameter() { ParameterName = "@wfpuser", Value = wfpuser };
                SqlParameter shop = new SqlParameter() { ParameterName = "@shopid", Value = shopid };
                SqlParameter shoptypeSql = new SqlParameter() { ParameterName = "@shoptype", Value = shoptype };
                SqlParameter temptablesqlpara = new SqlParameter() { ParameterName = "@temptable", Value = temptable };
                // Five parameters are sent, with dbname unchanged. Exceptions set Err and are
                // logged with the identifying arguments to their own file.
                ds = con.ExcuteSpDataSet("midetor..pr_T接口_支付宝对账单_插入", out Err, db, user, shop, shoptypeSql, temptablesqlpara);
            }
            catch (Exception ex)
            {
                Err = ex.Message;
                Log.WriteLogs("", "", "", ex.ToString() + string.Format("pr_T接口_支付宝对账单_插入,dbname:{0},wfpuser:{1},shopid:{2},shoptype:{3}", dbname, wfpuser, shopid, shoptype), Application.StartupPath + "\\sqldebug_1148_PayAccount.log");
            }
            return ds;
        }

        public static DataSet GetSyncProcuctTime(string connection, string dbName, string vision, out string Err)
        {
            DataSet ds = new DataSet();
            Err = string.Empty;
            try
            {
                MIDETORConnection con = InitCon(connection, null);
                // dbName is sent unchanged as @dbname and vision as @vision. Failures set Err only
                // and are not logged.
                SqlParameter puser = new SqlParameter() { ParameterName = "@dbname", Value = dbName };
                SqlParameter pvision = new SqlParameter() { ParameterName = "@vision", Value = vision };
                ds = con.ExcuteSpDataSet("midetor..pr_T接口_同步商品时间读取", out Err, puser, pvision);
            }
            catch (Exception ex)
            {
                Err = ex.Message;
            }
            return ds;
        }

        public static DataSet InsertTradeServerListAccount(string connection, string dbname, string wfpuser, string shopid, string shoptype, string temptable, out string Err, string webUrl = null)
        {
            DataSet ds = new DataSet();

            Err = null;
            try
            {
                MIDETORConnection con = new MIDETORConnection(connection);
                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }
                SqlParameter db = new SqlParameter() { ParameterName = "@dbname", Value = dbname };
                SqlParameter user = new SqlParameter() { ParameterName = "@wfpuser", Value = wfpuser };
                SqlParameter shop = new SqlParameter() { ParameterName = "@shopid", Value = shopid };
                SqlParameter shoptypeSql = new SqlParameter() { ParameterName = "@shoptype", Value = shoptype };
                SqlParameter temptablesqlpara = new SqlParameter() { ParameterName = "@temptable", Value = temptable };
                // Five parameters are sent, with dbname unchanged. The exception and the call's
                // arguments go to their own log file.
                ds = con.ExcuteSpDataSet("midetor..pr_T接口_订单服务商列表_插入", out Err, db, user, shop, shoptypeSql, temptablesqlpara);
            }
            catch (Exception ex)
            {
                Err = ex.Message;
                Log.WriteLogs("", "", "", ex.ToString() + string.Format("pr_T接口_订单服务商列表_插入,dbname:{0},wfpuser:{1},shopid:{2},shoptype:{3}", dbname, wfpuser, shopid, shoptype), Application.StartupPath + "\\sqldebug_1148_TradeServerList.log");
            }
            return ds;

        }
        public static DataSet UpdateIncrementTime(string connection,string dbname, string shopid,string incrementTime,string type, out string Err)
        {
            Err = null;
            DataSet ds = new DataSet();
            try
            {
                MIDETORConnection conn = new MIDETORConnection(connection);
                SqlParameter db = new SqlParameter() { ParameterName = "@Dbname", Value = dbname };
                SqlParameter shop = new SqlParameter() { ParameterName = "@ShopId", Value = shopid };
                SqlParameter increment = new SqlParameter() { ParameterName = "@IncrementTime", Value = incrementTime };
                SqlParameter typeSql = new SqlParameter() { ParameterName = "@Type", Value = type };
                // Sends @Dbname, @ShopId, @IncrementTime and @Type with the caller's strings
                // unchanged. The time format is whatever the caller passes.
                ds = conn.ExcuteSpDataSet("midetor..pr_T接口_订单_更新增量同步订单时间", out Err, db, shop, increment,typeSql);
            }
            catch (Exception ex)
            {
                Err = ex.Message;
                Log.WriteLogs("", "", "", ex.ToString() + string.Format("pr_T接口_订单_更新增量同步订单时间,dbname:{0},,shopid:{1},IncrementTime:{2}", dbname, shopid, incrementTime), Application.StartupPath + "\\sqldebug_1149_UpdateIncrementTime.log");
            }
            return ds;
        }

        public static DataSet InsertOrderPreferential(string connnection, string dbname, string wfpuser, string shopid, string shoptype, string temptable, out string Err, string webUrl = null)
        {
            DataSet ds = new DataSet();

            Err = null;
            try
            {
                // The connection is built directly. A webUrl only switches the connection to
                // remote mode after construction.
                MIDETORConnection con = new MIDETORConnection(connnection);
                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }
                SqlParameter db = new SqlParameter() { ParameterName = "@dbname", Value = dbname };
                SqlParameter user = new SqlParameter() { ParameterName = "@wfpuser", Value = wfpuser };
                SqlParameter shop = new SqlParameter() { ParameterName = "@shopid", Value = shopid };
                SqlParameter shoptypeSql = new SqlParameter() { ParameterName = "@shoptype", Value = shoptype };
                SqlParameter tradetable = new SqlParameter() { ParameterName = "@tradetable", Value = temptable };
                SqlParameter itemtable = new SqlParameter() { ParameterName = "@itemtable", Value = temptable };
                SqlParameter servertable = new SqlParameter() { ParameterName = "@servertable", Value = temptable };
                SqlParameter preferentetable = new SqlParameter() { ParameterName = "@preferentetable", Value = temptable };
                ds = con.ExcuteSpDataSet("midetor..PR_T接口_订单_淘宝订单优惠金额存储", out Err, db, user, shop, shoptypeSql, tradetable,itemtable,servertable,preferentetable);
            }
            catch (Exception ex)
            {
                Err = ex.Message;
                Log.WriteLogs("", "", "", ex.ToString() + string.Format("PR_T接口_订单_淘宝订单优惠金额存储,dbname:{0},wfpuser:{1},shopid:{2},shoptype:{3}", dbname, wfpuser, shopid, shoptype), Application.StartupPath + "\\sqldebug_1148_InsertOrderPreferential.log");
            }
            return ds;
        }
        /// <summary>
        /// 插入大快消套装订单至零售系统
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="runbatch"></param>
        /// <param name="dbname"></param>
        /// <param name="shopid"></param>
        /// <param name="temptable"></param>
        /// <param name="Err"></param>
        /// <returns></returns>
        public static DataSet InsertLogisticsOrders(string connection, string runbatch, string dbname, string shopid, string temptable, out string Err)
        {

            DataSet ds = new DataSet();
            Err = string.Empty;
            try
            {
                MIDETORConnection conn = new MIDETORConnection(connection);
                SqlParameter db = new SqlParameter() { ParameterName = "@dbname", Value = dbname };
                SqlParameter shop = new SqlParameter() { ParameterName = "@shopid", Value = shopid };
                // The runbatch argument is sent under the name @runbattch. Err starts as an empty
                // string rather than null.
                SqlParameter runbatchSql = new SqlParameter() { ParameterName = "@runbattch", Value = runbatch };
                SqlParameter logisticsOrderTableName = new SqlParameter() { ParameterName = "@temptable", Value = temptable };
                ds = conn.ExcuteSpDataSet("midetor..pr_T接口_大快消套装订单写入", out Err, db, shop, runbatchSql, logisticsOrderTableName);
            }
            catch (Exception ex) {
                Err = ex.Message;
                Log.WriteLogs("", "", "", ex.ToString() + string.Format("pr_T接口_大快消套装订单写入,dbname:{0},shopid:{1},shoptype:{2}", dbname, shopid, temptable), Application.StartupPath + "\\sqldebug_1148_InsertLogisticsOrders", false);
            }
            return ds;
        }

        public static DataSet UpdateShopToken(string connection, string dbname, string shopid, string plattype, string sysversion, string temptable, out string Err, string webUrl = null)
        {

            DataSet ds = new DataSet();
            Err = null;
            try
            {
                MIDETORConnection conn = new MIDETORConnection(connection);
                if (webUrl != null)
                {
                    conn.WebUrl = webUrl;
                    conn.IsVm = true;
                }
                SqlParameter db = new SqlParameter() { ParameterName = "@dbname", Value = dbname };
                SqlParameter shop = new SqlParameter() { ParameterName = "@shopid", Value = shopid };
                SqlParameter platty = new SqlParameter() { ParameterName = "@plattype", Value = plattype };
                SqlParameter sysv = new SqlParameter() { ParameterName = "@sysversion", Value = sysversion };
                SqlParameter temptablesql = new SqlParameter() { ParameterName = "@temptable", Value = temptable };
                // plattype and sysversion come from the caller here, not from SysInfo.Version. A
                // webUrl switches the connection to remote mode.
                ds = conn.ExcuteSpDataSet("midetor..pr_T接口_店铺授权码_更新", out Err, db, shop, platty, sysv, temptablesql);
            }
            catch (Exception ex)
            {
                Err = ex.Message;
                Log.WriteLogs("", "", "", ex.ToString() + string.Format("pr_T接口_店铺授权码_更新,dbname:{0},sysversion:{1},shopid:{2},plattype:{3},sysversion{4}", dbname, sysversion, shopid, plattype, sysversion), Application.StartupPath + "\\sqldebug_1148_GetToken.log");
            }
            return ds;


        }

        public static DataSet InsertJITCalculateInventoryOrders(string connection, string dbname, string table1, string table2,string table3,string vendor_id,string runbattch, out string errMsg)
        {
            DataSet ds = new DataSet();
            try
            {

                // errMsg is not preset; either the out argument of the call or the catch assigns
                // it. The database gets a dot appended.
                MIDETORConnection conn = new MIDETORConnection(connection); SqlParameter dbname1 = new SqlParameter() { ParameterName = "@dbname", Value = dbname + "." };
                // vendor_id is what goes to @shopid, and the three table names go to @temptable1
                // through @temptable3.
                SqlParameter shopid1 = new SqlParameter() { ParameterName = "@shopid", Value =  vendor_id };
                SqlParameter associativetable = new SqlParameter() { ParameterName = "@temptable1", Value = table1 };
                SqlParameter detailtable = new SqlParameter() { ParameterName = "@temptable2", Value = table2 };
                SqlParameter tradetable = new SqlParameter() { ParameterName = "@temptable3", Value = table3 };
                SqlParameter runbattch1 = new SqlParameter() { ParameterName = "@runbattch", Value = runbattch };

                ds = conn.ExcuteSpDataSet("midetor..pr_T接口_JIT同步库存订单写入", out errMsg, dbname1, shopid1, associativetable, detailtable, tradetable, runbattch1);
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                // The log text embeds the database, the procedure name in the type slot, the full
                // exception, and its Source.
                string sql1 = string.Format("执行存储过程pr_T接口_JIT同步库存订单写入 ,Dbname:{0},type:{1}。结果：{2},引发异常的方法{3}"
                        , dbname, "pr_T接口_JIT同步库存订单写入", ex.ToString(), ex.Source);
                Log.WriteLogs("", "", "", sql1, Application.StartupPath + "\\sqldebug_JIT同步库存订单写入.log");

            }
            return ds;
        }



        /// <summary>
        /// 获取PO订单
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="updateDateTime"></param>
        /// <param name="dbname"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        public static DataSet GetPOAndPickOrders(string connection, string updateDateTime, string dbname, string shopid, out string errMsg, string webUrl = null)
        {
            DataSet ds = new DataSet();
            errMsg = null;
            try
            {
                // Goes through InitCon, so a non-empty webUrl yields the remote connection, which
                // then gets WebUrl and IsVm.
                MIDETORConnection con = InitCon(connection,webUrl);
                if (webUrl != null)
                {
                    con.WebUrl = webUrl;
                    con.IsVm = true;
                }
                SqlParameter db = new SqlParameter() { ParameterName = "@dbname", Value = dbname + "." };
                SqlParameter shop = new SqlParameter() { ParameterName = "@shopid", Value = shopid };
                // updateDateTime is sent as a string under @updatetime, in whatever format the
                // caller supplies.
                SqlParameter updatetime = new SqlParameter() { ParameterName = "@updatetime", Value = updateDateTime };
                ds = con.ExcuteSpDataSet("midetor..pr_T接口_JIT同步库存_读取PO单列表", out errMsg, db, shop, updatetime);

            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                // The event log and debug.log get the procedure name and the message, and Err gets
                // the message alone.
                WriteLog("pr_T接口_JIT同步库存_读取PO单列表 " + ex.Message, EventLogEntryType.Error);
            }

            return ds;
        }

    }
}
