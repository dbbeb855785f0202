/*
 * Acts as a static client-side gateway that forwards work-table selects, inserts, updates,
 * deletes, file transfers and record streams to a remote data service through one shared
 * IPubDataSource, which setServerUrl creates as either a web service client or a remoting client.
 * setServerUrl must run first: each wrapper that tests _serverurl returns null, false or nothing,
 * with err still empty, while that field is unset. String-parameter calls pass Param through
 * getsysParm and binary calls pass their ParaList through setsysParm, so each of these requests
 * also carries the host address, MAC and DBSwitch value. Most wrappers catch exceptions into err
 * and then, in a finally block, pass a non-empty err through Utility.SetError together with an
 * object or file name and this module's name. The short overloads fill in TaskID 0 and the shared
 * Login_Usr.
 */
using System;
using System.Data;
using System.IO;
using System.Web;


using MIDETORPublic;
using MIDETORDataSource;


namespace midetor.Server
{
	/// <summary>
	/// Every member is static, so the transport, the cached host details and the session strings
	/// are shared by all callers in the application domain. A new setServerUrl call changes them
	/// for every caller at once.
	/// </summary>
	public class WFPWS_DataSource
	{
		//声明接口对象
		static IPubDataSource myPubdata = null;

        /// <summary>
        /// Both codes go into each ExeSQLSEArgs built by MIDETOR_SYS_BytesSQL and
        /// MIDETOR_SYS_ExeWTSQL. The string-parameter calls do not send them.
        /// </summary>
        public static string encryptcode1 = "";
        public static string encryptcode2 = "";
        /// <summary>
        /// getsysParm appends this after a [##] separator, and setsysParm splits it into the
        /// AGT_TRAD. parameter. When it is empty, getsysParm adds only a trailing separator and
        /// setsysParm sends an empty AGT_TRAD. value.
        /// </summary>
        public static string DBSwitch = "";
        /// <summary>
        /// User name that the short overloads pass when no UserName argument is given.
        /// </summary>
        public static string Login_Usr = "";

        public static string EncKey1 = "";
        public static string EncKey2 = "";
        public static string EncKey3 = "";

        private static int _linktype = 0;//链接类型 0--webservice , 1--remoting
		/// <summary>
		/// Empty or null means not connected. The guarded wrappers test this field, not myPubdata,
		/// before they forward a call.
		/// </summary>
		private static string _serverurl = null;
        /// <summary>
        /// Cache for getMacAddress. Only a non-empty value stops a new WMI lookup.
        /// </summary>
        private static string _macaddress = null;
        private static string _APPWebIP = null;

        /// <summary>
        /// Records the link type and URL. For a non-empty URL it builds a fresh transport: type 0
        /// gives the web service client, type 1 the remoting client, and any other type keeps the
        /// previous myPubdata. An empty URL keeps the old transport object but blanks _serverurl,
        /// which makes the guarded wrappers return early. The method returns the URL it was given.
        /// </summary>
        public static string setServerUrl(string value, int linktype)
        {
            _linktype = linktype;
            _serverurl = value;
            if (!string.IsNullOrEmpty(_serverurl))
            {
                //创建连接对象
                if (_linktype == 0)
                {
                    myPubdata = new MIDETORDataSource.MIDETORWebservice();
                    //设置链接服务
                    myPubdata.ServerUrl = _serverurl;
                }
                else if (_linktype == 1)
                {
                    myPubdata = new MIDETORDataSource.MIDETORDataRemoting();
                    //设置链接服务
                    myPubdata.ServerUrl = _serverurl;
                }
            }
            return _serverurl;
        }
        public static int getLinktype()
        {
            return _linktype; 
        }
        public static string getServerUrl()
        {
            return _serverurl;
        }
        /// <summary>
        /// 获取MAC地址
        /// </summary>
        public static string getMacAddress()
        {
            // Queries WMI's Win32_NetworkAdapterConfiguration and takes the MAC of the first
            // adapter, in enumeration order, whose IPEnabled is true. The value is cached. If no
            // adapter is IP-enabled, _macaddress stays null and null is returned, so the next call
            // repeats the lookup. Any WMI failure, including ToString on a null MACAddress value,
            // yields an empty string.
            try
            {
                if (string.IsNullOrEmpty(_macaddress))
                {
                    System.Management.ManagementClass mc = new System.Management.ManagementClass("Win32_NetworkAdapterConfiguration");

                    System.Management.ManagementObjectCollection moc = mc.GetInstances();
                    foreach (System.Management.ManagementObject mo in moc)
                    {
                        if ((bool)mo["IPEnabled"])
                        {
                            _macaddress = mo.Properties["MACAddress"].Value.ToString();
                            return _macaddress;
                        }
                    }
                }
                return _macaddress;
            }
            catch 
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The getter only ever assigns an empty string to _APPWebIP, so it always returns "". As a
        /// result the WFPIP value built from it starts with a space.
        /// </summary>
        public static string APPWebIP
        {
            get
            {
                if (string.IsNullOrEmpty(_APPWebIP))
                {
                    _APPWebIP = "";
                }
                return _APPWebIP;
            }
        }
        /// <summary>
        /// Cache for GetAddressList, filled by the first successful lookup.
        /// </summary>
        private static string _addresslist = null;
        /// <summary>
        /// Resolves this host's own name through DNS and keeps the first entry of the address list,
        /// which may be IPv4 or IPv6 depending on the order the resolver returns. The value is
        /// cached, so a later address change is not seen. There is no try block here, so a DNS
        /// failure, or AddressList[0] on an empty list, throws to the caller.
        /// </summary>
        public static string GetAddressList()
        {
            // 获 取 本 地 的 IP 地 址
            if (string.IsNullOrEmpty(_addresslist))
            {
                System.Net.IPAddress[] AddressList =
                System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName()).AddressList;
                _addresslist = AddressList[0].ToString();
            }
            return _addresslist;
        }
        /// <summary>
        /// Builds the string parameter list sent with select, insert, update, delete and link-alert
        /// calls, whose pairs are separated by [##]. It appends DBSwitch unless Param already has
        /// an 'AGT_TRAD.' pair after a separator. It prepends a WFPIP pair (web IP, host address,
        /// MAC) unless one is present, prepends DBSwitch when Param lacks it followed by a
        /// separator, and then collapses doubled separators. Param must not be null, because
        /// Contains is called on it at once.
        /// </summary>
        private static string getsysParm(string Param)
        {
            // Example with DBSwitch "'K','V'" and Param "'A','1'": this step gives
            // "'A','1'[##]'K','V'". The later tests read this updated Param, not SB.
            if (!Param.Contains("[##]'AGT_TRAD.'"))
            {
                Param = Param + "[##]" + DBSwitch;
            }
            System.Text.StringBuilder SB = new System.Text.StringBuilder();
            SB.Append(Param);
            // If Param already starts with a separator, the WFPIP pair is inserted without its own
            // trailing [##], so no empty pair appears. The Length > 5 test keeps Substring(0, 4)
            // in range.
            if (!Param.Contains("'WFPIP'"))
            {
                if (Param.Length > 5 && string.Compare(Param.Substring(0, 4), "[##]") == 0)
                {
                    SB.Insert(0, string.Format("'WFPIP','{0} {1} {2}'", APPWebIP, GetAddressList(), getMacAddress()));
                }
                else
                {
                    // In the example Param does not start with [##], so SB becomes "'WFPIP',' H
                    // M'[##]'A','1'[##]'K','V'" for host address H and MAC M.
                    SB.Insert(0, string.Format("'WFPIP','{0} {1} {2}'[##]", APPWebIP, GetAddressList(), getMacAddress()));
                }
            }
            // The test looks for DBSwitch followed by [##]. In the example Param ends with
            // "'K','V'" and has no separator after it, so the test fails and DBSwitch is prepended
            // as well, giving "'K','V'[##]'WFPIP',' H M'[##]'A','1'[##]'K','V'".
            if (!string.IsNullOrEmpty(DBSwitch) && !Param.Contains(string.Format("{0}[##]", DBSwitch)))
            {
                // SB starts with a separator only when Param already held WFPIP and began with
                // [##]. In that case DBSwitch is inserted with no separator of its own.
                if (SB.ToString().Length > 5 && string.Compare(SB.ToString().Substring(0, 4), "[##]") == 0)
                {
                    SB.Insert(0, string.Format("{0}", DBSwitch));
                }
                else
                {
                    SB.Insert(0, string.Format("{0}[##]", DBSwitch));
                }
            }
            // Removes doubled separators, such as an empty DBSwitch appended after a Param that
            // already ended with [##]. Replace makes one left-to-right pass, so three separators
            // in a row become two.
            return SB.ToString().Replace("[##][##]", "[##]");
        }
        /// <summary>
        /// Adds the same client identity to a binary ParaList. It adds a WFPIP parameter in the
        /// form getsysParm uses, and an AGT_TRAD. parameter holding the second comma-separated
        /// piece of DBSwitch with quotes removed; for example "'K','V'" gives V. When DBSwitch has
        /// no "','" sequence, AGT_TRAD. is sent empty. A null list is skipped, and the caller's
        /// list is changed in place.
        /// </summary>
        private static void setsysParm(MIDETORPublic.BytesQuery.ParaList list)
        {
            if (list == null)
            {
                return;
            }
            list.AddParameter("WFPIP", string.Format("{0} {1} {2}", APPWebIP, GetAddressList() ?? GetAddressList(), getMacAddress()));
            if (DBSwitch.Contains("','"))
                list.AddParameter("AGT_TRAD.", DBSwitch.Split(',')[1].Replace("'", ""));
            else
                list.AddParameter("AGT_TRAD.", "");
        }
        #region 新接口采用传二进制数据，后台做解析，生成相应的结果集，再传回来解析

        /// <summary>
        /// Sends a binary request. The run type, object name, task id, user, update bytes,
        /// parameter list and both encrypt codes are packed by ExeSQLSEArgs.ToBytes and sent
        /// through the transport. The reply is loaded into an ExeSQLSEResult, and its ResultArray
        /// is returned unparsed. A missing object name or server URL returns null with err still
        /// empty. Unlike MIDETOR_SYS_ExeWTSQL, this method does not test result.Sucess and does not
        /// pass errors through Utility.SetError.
        /// </summary>
        public static byte[] MIDETOR_SYS_BytesSQL(MIDETORPublic.RunSqlType type, string Objname, byte[] updt, int TaskID, MIDETORPublic.BytesQuery.ParaList list, string UserName, out string err)
        {
            err = "";
            if (string.IsNullOrEmpty(Objname))
            {
                return null;
            }
            if (string.IsNullOrEmpty(_serverurl))
            {
                return null;
            }
            // Runs before ExeSQLSEArgs is built from the list, so the added parameters are in
            // place when args.ToBytes() serializes it. It sits outside the try, so a
            // GetAddressList exception reaches the caller.
            setsysParm(list);
            MIDETORPublic.BytesQuery.ExeSQLSEArgs args = new MIDETORPublic.BytesQuery.ExeSQLSEArgs(type, Objname, TaskID, UserName, updt, list, encryptcode1, encryptcode2);
            MIDETORPublic.BytesQuery.ExeSQLSEResult result = null;
            try
            {
                byte[] back = myPubdata.MIDETOR_SYS_BytesSQL(args.ToBytes());
                result = new MIDETORPublic.BytesQuery.ExeSQLSEResult();
                // On a load failure, the server's InfoMessage, when present, replaces the error
                // text from LoadFromBytes.
                if (!result.LoadFromBytes(back, out err))
                {
                    if (!string.IsNullOrEmpty(result.InfoMessage))
                    { 
                        err = result.InfoMessage;
                    }
                    return null;
                }
                return result.ResultArray;
            }
            catch (System.Net.WebException)
            {
                // A network-level WebException is reported with the fixed netError text instead of
                // its own message. Any other exception goes to the handler below.
                err = netError;
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                {
                    // The inner exception usually holds the server-side cause. The text names the
                    // work table and dumps the parameter list. Note that list.MIDETORString() is
                    // called here even when list is null.
                    err = string.Format("工作表:{0}\r\n错误信息:{1}\r\n参数列表:{2}", Objname, ex.InnerException.Message, list.MIDETORString());
                }
                else
                {
                    err = string.Format("工作表:{0}\r\n错误信息:{1}\r\n参数列表:{2}", Objname, ex.Message, list.MIDETORString());
                }
            }
            return null;
        }
        /// <summary>
        /// Same binary transport as MIDETOR_SYS_BytesSQL, but it also checks result.Sucess and parses
        /// the result bytes into a DataSet. The DataSet is returned after the parser is disposed.
        /// </summary>
        public static DataSet MIDETOR_SYS_ExeWTSQL(MIDETORPublic.RunSqlType type, string Objname, int TaskID, MIDETORPublic.BytesQuery.ParaList list, string UserName, out string err)
        {
            err = "";
            if (string.IsNullOrEmpty(Objname))
            {
                return null;
            }
            if (string.IsNullOrEmpty(_serverurl))
            {
                return null;
            }
            setsysParm(list);
            // Same request shape as MIDETOR_SYS_BytesSQL but with no update bytes: updt is passed
            // as null.
            MIDETORPublic.BytesQuery.ExeSQLSEArgs args = new MIDETORPublic.BytesQuery.ExeSQLSEArgs(type, Objname, TaskID, UserName, null, list, encryptcode1, encryptcode2);
            MIDETORPublic.BytesQuery.ExeSQLSEResult result = null;
            try
            {
                byte[] back = myPubdata.MIDETOR_SYS_BytesSQL(args.ToBytes());
                result = new MIDETORPublic.BytesQuery.ExeSQLSEResult();
                // A load failure returns null with err set by LoadFromBytes. A reply that loads
                // but has Sucess false returns null with the server's InfoMessage.
                if (!result.LoadFromBytes(back, out err))
                {
                    return null;
                }
                if (!result.Sucess)
                {
                    err = result.InfoMessage;
                    return null;
                }
                using (MIDETORPublic.BytesQuery.DataSetParse dsp = new MIDETORPublic.BytesQuery.DataSetParse())
                {
                    // A parse failure returns null with err filled by reference. On success, the
                    // parsed DataSet is returned.
                    if (!((MIDETORPublic.BytesQuery.QueryParse)dsp).Parse(result.ResultArray, true, ref err))
                    {
                        return null;
                    }
                    return dsp.DataSet;
                }
            }
            catch (Exception ex)
            {
                // Every exception, a WebException included, reports its own message here. netError
                // is not used and Utility.SetError is not applied.
                err = ex.Message;
            }
            return null;
        }

        /// <summary>
        /// Forwards a string-parameter select. getsysParm adds the client identity and DBSwitch to
        /// Param, and the transport's out err is passed straight back. The finally block runs after
        /// the return value is computed but can still rewrite err, because an out parameter is the
        /// caller's variable. Utility.SetError receives Objname, the error and the name of the
        /// module file that holds this code.
        /// </summary>
        public static DataSet MIDETOR_SYS_ExeWTSelectSQL(string Objname, int TaskID, string Param, string UserName, out string err)
        {
            err = "";
            if (string.IsNullOrEmpty(Objname))
            {
                return null;
            }
            if (string.IsNullOrEmpty(_serverurl))
            {
                return null;
            }
            // Runs outside the try, so an exception from getsysParm (for example from
            // GetAddressList) reaches the caller instead of err.
            Param = getsysParm(Param);
            try
            {
                return myPubdata.MIDETOR_SYS_ExeWTSelectSQL(Objname, TaskID, Param, UserName, out err);
            }
            catch (Exception ex)
            {
                err = ex.Message;
                return null;
            }
            finally
            {
                if(!string.IsNullOrEmpty(err)) err = Utility.SetError(Objname, err, System.Reflection.MethodBase.GetCurrentMethod().Module.Name);
            }
        }
        public static DataSet WTSelectDataSet(string Objname, int TaskID, string Param, string UserName, out string err)
        {
            return MIDETOR_SYS_ExeWTSelectSQL(Objname, TaskID, Param, UserName, out err);
        }
        /// <summary>
        /// Short overload that uses TaskID 0 and the shared Login_Usr.
        /// </summary>
        public static DataSet WTSelectDataSet(string Objname, string Param, out string err)
        {
            return WTSelectDataSet(Objname, 0, Param, Login_Usr, out err);
        }
        /// <summary>
        /// Returns the second table, index 1, so a result with only one table gives null. The
        /// insert, update and delete wrappers below return index 0 instead.
        /// </summary>
        public static DataTable WTSelectDataTable(string Objname, int TaskID, string Param, string UserName, out string err)
        {
            DataSet DS = MIDETOR_SYS_ExeWTSelectSQL(Objname, TaskID, Param, UserName, out err);
            if (DS != null && DS.Tables.Count > 1)
            {
                return DS.Tables[1];
            }
            return null;
        }
        public static DataTable WTSelectDataTable(string Objname, string Param, out string err)
        {
            return WTSelectDataTable(Objname, 0, Param, Login_Usr, out err); 
        }
        /// <summary>
        /// Direct alias of MIDETOR_SYS_ExeWTInsertSQL.
        /// </summary>
        public static DataSet WTInsertDataSet(string Objname, int TaskID, string Param, string UserName, out string err)
        {
            return MIDETOR_SYS_ExeWTInsertSQL(Objname, TaskID, Param, UserName, out err);
        }
        public static DataTable WTInsertDataTable(string Objname, int TaskID, string Param, string UserName, out string err)
        {
            DataSet DS = WTInsertDataSet(Objname, TaskID, Param, UserName, out err);
            if (DS != null && DS.Tables.Count > 0)
            {
                return DS.Tables[0];
            }
           return null;
        }
        public static DataTable WTInsertDataTable(string Objname, string Param, out string err)
        {
            return WTInsertDataTable(Objname, 0, Param, Login_Usr, out err);
        }
        /// <summary>
        /// Same guards, getsysParm step and SetError tagging as MIDETOR_SYS_ExeWTSelectSQL,
        /// forwarded to the transport's insert call.
        /// </summary>
        public static DataSet MIDETOR_SYS_ExeWTInsertSQL(string Objname, int TaskID, string Param, string UserName, out string err)
        {
            err = "";
            if (string.IsNullOrEmpty(Objname))
            {
                return null;
            }
            if (string.IsNullOrEmpty(_serverurl))
            {
                return null;
            }
            Param = getsysParm(Param);
            try
            {
                return myPubdata.MIDETOR_SYS_ExeWTInsertSQL(Objname, TaskID, Param, UserName, out err);
            }
            catch (Exception ex)
            {
                err = ex.Message;
                return null;
            }
            finally
            {
                if(!string.IsNullOrEmpty(err)) err = Utility.SetError(Objname, err, System.Reflection.MethodBase.GetCurrentMethod().Module.Name);
            }
            
        }

        /// <summary>
        /// Same pattern as the select and insert wrappers, forwarded to the transport's update
        /// call.
        /// </summary>
        public static DataSet MIDETOR_SYS_ExeWTUpdateSQL(string Objname, int TaskID, string Param, string UserName, out string err)
        {
            err = "";
            if (string.IsNullOrEmpty(Objname))
            {
                return null;
            }
            if (string.IsNullOrEmpty(_serverurl))
            {
                return null;
            }
            Param = getsysParm(Param);
            try
            {
                return myPubdata.MIDETOR_SYS_ExeWTUpdateSQL(Objname, TaskID, Param, UserName, out err);
            }
            catch (Exception ex)
            {
                err = ex.Message;
                return null;
            }
            finally
            {
                if (!string.IsNullOrEmpty(err)) err = Utility.SetError(Objname, err, System.Reflection.MethodBase.GetCurrentMethod().Module.Name);
            }
        }
        public static DataSet WTUpdateDataSet(string Objname, int TaskID, string Param, string UserName, out string err)
        {
            return MIDETOR_SYS_ExeWTUpdateSQL(Objname,TaskID, Param, UserName, out err);
        }
        public static DataTable WTUpdateDataTable(string Objname, int TaskID, string Param, string UserName, out string err)
        {
            DataSet DS = WTUpdateDataSet(Objname, TaskID, Param, UserName, out err);
            if (DS != null && DS.Tables.Count > 0)
            {
                return DS.Tables[0];
            }
            return null;
        }
        public static DataTable WTUpdateDataTable(string Objname, string Param, out string err)
        {
            return WTUpdateDataTable(Objname, 0, Param, Login_Usr, out err); 
        }
        /// <summary>
        /// Same pattern again, forwarded to the transport's delete call.
        /// </summary>
        public static DataSet MIDETOR_SYS_ExeWTDeleteSQL(string Objname, int TaskID, string Param, string UserName, out string err)
        {
            err = "";
            if (string.IsNullOrEmpty(Objname))
            {
                return null;
            }
            if (string.IsNullOrEmpty(_serverurl))
            {
                return null;
            }
            Param = getsysParm(Param);
            try
            {
                return myPubdata.MIDETOR_SYS_ExeWTDeleteSQL(Objname, TaskID, Param, UserName, out err);
            }
            catch (Exception ex)
            {
                err = ex.Message;
                return null;
            }
            finally
            {
                if (!string.IsNullOrEmpty(err)) err = Utility.SetError(Objname, err, System.Reflection.MethodBase.GetCurrentMethod().Module.Name);
            }
        }
        public static DataSet WTDeleteDataSet(string Objname, int TaskID, string Param, string UserName, out string err)
        {
            return MIDETOR_SYS_ExeWTDeleteSQL(Objname, TaskID, Param, UserName, out err);
        }
        /// <summary>
        /// Short overload, placed before the full overload it calls. It uses TaskID 0 and
        /// Login_Usr.
        /// </summary>
        public static DataTable WTDeleteDataTable(string Objname, string Param, out string err)
        {
            return WTDeleteDataTable(Objname, 0, Param, Login_Usr, out err);
        }
        public static DataTable WTDeleteDataTable(string Objname, int TaskID, string Param, string UserName, out string err)
        {
            DataSet DS = WTDeleteDataSet(Objname, TaskID, Param, UserName, out err);
            if (DS != null && DS.Tables.Count > 0)
            {
                return DS.Tables[0];
            }
            return null;
        }
        /// <summary>
        /// Forwards DS with the app id, path and file name, with no client identity added. A
        /// missing FileName or server URL gives false with an empty err, and errors are tagged with
        /// FileName.
        /// </summary>
        public static bool MIDETOR_SYS_BuildExcel(int WorkAppID, string FilePath, string FileName, DataSet DS, string UserName, out string err)
        {
            err = "";
            if (string.IsNullOrEmpty(FileName))
            {
                return false;
            }
            if (string.IsNullOrEmpty(_serverurl))
            {
                return false;
            }
            try
            {
                return myPubdata.MIDETOR_SYS_BuildExcel(WorkAppID, FilePath, FileName, DS, UserName, out err);
            }
            catch (Exception ex)
            {
                err = ex.Message;
                return false;
            }
            finally
            {
                if (!string.IsNullOrEmpty(err)) err = Utility.SetError(FileName, err, System.Reflection.MethodBase.GetCurrentMethod().Module.Name);
            }
        }
        /// <summary>
        /// Forwards raw record bytes for Worktable. The method returns nothing, so err is the only
        /// sign of failure, and the early returns for a missing Worktable or URL leave err empty.
        /// </summary>
        public static void MIDETOR_SYS_SaveRecordStream(string UserName, int TaskID, string Worktable, byte[] MydsByte, out string err)
        {
            err = "";
            if (string.IsNullOrEmpty(Worktable))
            {
                return;
            }
            if (string.IsNullOrEmpty(_serverurl))
            {
                return;
            }
            try
            {
                myPubdata.MIDETOR_SYS_SaveRecordStream(UserName, TaskID, Worktable, MydsByte, out err);
            }
            catch (Exception ex)
            {
                err = ex.Message;
            }
            finally
            {
                if (!string.IsNullOrEmpty(err)) err = Utility.SetError(Worktable, err, System.Reflection.MethodBase.GetCurrentMethod().Module.Name);
            }
        }
        /// <summary>
        /// Reads record data for WorkTable and TaskID. Errors are tagged with WorkTable.
        /// </summary>
        public static DataSet MIDETOR_SYS_GetRecordStream(int TaskID, string WorkTable, out string err)
        {
            err = "";
            if (string.IsNullOrEmpty(WorkTable))
            {
                return null;
            }
            if (string.IsNullOrEmpty(_serverurl))
            {
                return null;
            }
            try
            {
                return myPubdata.MIDETOR_SYS_GetRecordStream(TaskID, WorkTable, out err);
            }
            catch (Exception ex)
            {
                err = ex.Message;
                return null;
            }
            finally
            {
                if (!string.IsNullOrEmpty(err)) err = Utility.SetError(WorkTable, err, System.Reflection.MethodBase.GetCurrentMethod().Module.Name);
            }
        }
        /// <summary>
        /// Guards only on the server URL, not on FileName. Errors are tagged with FileName even
        /// when it is null or empty.
        /// </summary>
        public static string MIDETOR_SYS_UploadNZ(byte[] FileStream, string FileName, string FileExt, out string err)
        {
            err = "";
            if (string.IsNullOrEmpty(_serverurl))
            {
                return null;
            }
            try
            {
                return myPubdata.MIDETOR_SYS_UploadNZ(FileStream, FileName, FileExt, out err);
            }
            catch (Exception ex)
            {
                err = ex.Message;
                return null;
            }
            finally
            {
                if (!string.IsNullOrEmpty(err)) err = Utility.SetError(FileName, err, System.Reflection.MethodBase.GetCurrentMethod().Module.Name);
            }
        }
        /// <summary>
        /// Same shape as MIDETOR_SYS_UploadNZ, forwarded to the transport's Upload call.
        /// </summary>
        public static string MIDETOR_SYS_Upload(byte[] ZipFileStream, string FileName, string FileExt, out string err)
        {
            err = "";
            if (string.IsNullOrEmpty(_serverurl))
            {
                return null;
            }
            try
            {
                return myPubdata.MIDETOR_SYS_Upload(ZipFileStream, FileName, FileExt, out err);
            }
            catch (Exception ex)
            {
                err = ex.Message;
                return null;
            }
            finally
            {
                if (!string.IsNullOrEmpty(err)) err = Utility.SetError(FileName, err, System.Reflection.MethodBase.GetCurrentMethod().Module.Name);
            }
        }
        /// <summary>
        /// This call has no try block. Transport exceptions propagate to the caller, and a server
        /// err comes back without Utility.SetError.
        /// </summary>
        public static byte[] MIDETOR_SYS_Download(string FileName, out string err)
        {
            err = "";
            if (string.IsNullOrEmpty(_serverurl))
            {
                return null;
            }
            return myPubdata.MIDETOR_SYS_Download(FileName, out err);
        }
        /// <summary>
        /// Same as MIDETOR_SYS_Download but wrapped, so exceptions become err and err is tagged
        /// with FileName.
        /// </summary>
        public static byte[] MIDETOR_SYS_DownloadNZ(string FileName, out string err)
        {
            err = "";
            if (string.IsNullOrEmpty(_serverurl))
            {
                return null;
            }
            try{
                return myPubdata.MIDETOR_SYS_DownloadNZ(FileName, out err);
            }
            catch (Exception ex)
            {
                err = ex.Message;
                return null;
            }
            finally
            {
                if (!string.IsNullOrEmpty(err)) err = Utility.SetError(FileName, err, System.Reflection.MethodBase.GetCurrentMethod().Module.Name);
            }
        }
        /// <summary>
        /// Sends only a file name, table, field and object id; no bytes travel with this call. The
        /// outcome is reported only through err.
        /// </summary>
        public static void MIDETOR_SYS_FileToDBStream(string FileName, string TableName, string FieldName, int Objid, string UserName, out string err)
        {
            err = "";
            if (string.IsNullOrEmpty(_serverurl))
            {
                return;
            }
            try
            {
                myPubdata.MIDETOR_SYS_FileToDBStream(FileName, TableName, FieldName, Objid, UserName, out err);
            }
            catch (Exception ex)
            {
                err = ex.Message;
            }
            finally
            {
                if (!string.IsNullOrEmpty(err)) err = Utility.SetError(FileName, err, System.Reflection.MethodBase.GetCurrentMethod().Module.Name);
            }
            
        }
        /// <summary>
        /// Forwards MydsByte with the table, field, file name and object id, and returns the
        /// transport's string result. Errors are tagged with FileName.
        /// </summary>
        public static string MIDETOR_SYS_DBStreamToFile(string TableName, string FieldName, string FileName, int Objid, string UserName, byte[] MydsByte, out string err)
        {
            err = "";
            if (string.IsNullOrEmpty(_serverurl))
            {
                return null;
            }
            try
            {
                return myPubdata.MIDETOR_SYS_DBStreamToFile(TableName, FieldName, FileName, Objid, UserName, MydsByte, out err);
            }
            catch (Exception ex)
            {
                err = ex.Message;
                return null;
            }
            finally
            {
                if (!string.IsNullOrEmpty(err)) err = Utility.SetError(FileName, err, System.Reflection.MethodBase.GetCurrentMethod().Module.Name);
            }
            
        }
        /// <summary>
        /// Checks the server URL before Objname, the reverse of the other wrappers, and sends Param
        /// unchanged, without getsysParm.
        /// </summary>
        public static DataSet MIDETOR_SYS_ExeWTSelectSQLOut(string Objname, int TaskID, string Param, string UserName, DataSet updata, out string err)
        {
            err = "";
            if (string.IsNullOrEmpty(_serverurl))
            {
                return null;
            }
            if (string.IsNullOrEmpty(Objname))
            {
                return null;
            }
            // A non-null updata is compressed with DataCtrl.ZipDataset before sending. A null
            // updata sends null input bytes.
            byte[] inputds=null;
            if (updata != null)
                inputds = DataCtrl.ZipDataset(updata);
            try
            {
                return myPubdata.MIDETOR_SYS_ExeWTSelectSQLOut(Objname, TaskID, Param, UserName, inputds, out err);
            }
            catch (Exception ex)
            {
                err = ex.Message;
                return null;
            }
            finally
            {
                if (!string.IsNullOrEmpty(err)) err = Utility.SetError(Objname, err, System.Reflection.MethodBase.GetCurrentMethod().Module.Name);
            }
            
        }
        /// <summary>
        /// Errors here are tagged with TableName rather than a file name.
        /// </summary>
        public static string MIDETOR_SYS_ModelToFile(string ModelFileName, string TableName, string FieldName,
            string FileName, int Objid, string UserName, byte[] MydsByte, out string err)
        {
            err = "";
            if (string.IsNullOrEmpty(_serverurl))
            {
                return null;
            }
            try
            {
                return myPubdata.MIDETOR_SYS_ModelToFile(ModelFileName, TableName, FieldName, FileName, Objid, UserName, MydsByte, out err);
            }
            catch (Exception ex)
            {
                err = ex.Message;
                return null;
            }
            finally
            {
                if (!string.IsNullOrEmpty(err)) err = Utility.SetError(TableName, err, System.Reflection.MethodBase.GetCurrentMethod().Module.Name);
            }
        }
        /// <summary>
        /// Calls the transport's run method with the fixed first argument "LinkAlertExp", the
        /// prepared Param and LinkName, and returns the first cell of the first row as text. It
        /// returns null when the URL or LinkName is missing or an exception occurs. It returns ""
        /// when the server reports an err or there are no rows.
        /// </summary>
        public static string MIDETOR_Get_LinkAlert(string LinkName, string userName, string Param, out string err)
        {
            err = "";
            if (string.IsNullOrEmpty(_serverurl))
            {
                return null;
            }
            if (string.IsNullOrEmpty(LinkName))
            {
                return null;
            }
            Param = getsysParm(Param);
            try
            {
                DataSet ds = myPubdata.MIDETOR_SYS_ExeWTRunSQL("LinkAlertExp", Param, LinkName, "", "", userName, out err);
                // Any server err takes priority over returned data, so the DataSet is not read.
                if (!string.IsNullOrEmpty(err))
                {
                    return "";
                }

                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    return ds.Tables[0].Rows[0][0].ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                err = ex.Message;
                return null;
            }
            finally
            {
                if (!string.IsNullOrEmpty(err)) err = Utility.SetError(LinkName, err, System.Reflection.MethodBase.GetCurrentMethod().Module.Name);
            }
        }
		/// <summary>
		/// Guards only on a null dsdata, not on the server URL. If no transport has been created,
		/// the call on myPubdata throws and the message is caught into err. Errors are tagged with
		/// username.
		/// </summary>
		public static DataSet MIDETOR_SYS_WFInport(byte[] dsdata, string username, out string err)
		{
            err = "";
            if (dsdata == null)
            {
                return null;
            }
            try
            {
                return myPubdata.MIDETOR_SYS_WFInport(dsdata, username, out err);
            }
            catch (Exception ex)
            {
                err = ex.Message;
                return null;
            }
            finally
            {
                if (!string.IsNullOrEmpty(err)) err = Utility.SetError(username, err, System.Reflection.MethodBase.GetCurrentMethod().Module.Name);
            }
            
		}

        /// <summary>
        /// No guard and no try: myPubdata is called directly, so it needs a transport created by
        /// setServerUrl, and exceptions reach the caller.
        /// </summary>
        public static string internal_clientIP(string key1, out string err)
        {
            err = "";
            return myPubdata.internal_clientIP(key1, out err);
        }
        /// <summary>
        /// Null-checked, so it does nothing before a transport exists.
        /// </summary>
        public static void Abort()
        {
            if (myPubdata != null)
            {
                myPubdata.Abort();
            }
        }
        /// <summary>
        /// Null-checked. myPubdata keeps its reference after disposal; only setServerUrl assigns a
        /// new object, and _serverurl keeps its value.
        /// </summary>
        public static void Dispose()
        {
            if(myPubdata != null)
            {
                myPubdata.Dispose();
            }
        }
        #endregion
        /// <summary>
        /// Shown to the user when a WebException reaches MIDETOR_SYS_BytesSQL. The text starts with a
        /// line break so it can be appended after other text.
        /// </summary>
        public static string netError= "\r\n网络连接超时，请尝试如下操作：\r\n  1、重试此操作或重新登录后再试。\r\n  2、若反复重试还无法解决请联系您的网络管理人员检查内网情况。\r\n  3、也可联系技术人员协助您解决网络问题。";
    }
}
