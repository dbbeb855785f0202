/*
 * Forwards data, file and Excel requests to a SOAP web service through a WFPWS_DataSource proxy
 * that is built lazily. Setting ServerUrl normalises the address and drops any existing proxy; the
 * next call goes through checkisOpen, which builds a new proxy via opencn. Each public method
 * follows the same shape: ensure the proxy exists, call the matching service method with the two
 * encryption codes, and unzip a byte[] reply into a DataSet or raw bytes where one is returned.
 * Failure is reported by returning null or false with the reason in err. Network failures become
 * the service's fixed netError text; other exceptions give the inner exception's message when
 * there is one.
 */
using System;
using System.Data;
using TALVENO.cn.renlenor.zendazo;
using System.Net;
using System.Xml.Serialization;
using MIDETORPublic;

namespace MIDETORDataSource
{
    /// <summary>
    /// 连接WEBSERVICE的数据库类
    /// </summary>
    public class MIDETORWebservice : IPubDataSource
    {
        /// <summary>
        /// Holds the normalised service address. While it is empty, no proxy is ever built.
        /// </summary>
        private string _ServerUrl = "";

        /// <summary>
        /// 服务器地址
        /// </summary>
        public string ServerUrl
        {
            get
            {
                return _ServerUrl;
            }
            set
            {
                // Discarding the proxy here forces the next call to build one against the new
                // address.
                myMIDETORDb = null;
                // Stored as given first, so a null or empty value is kept unchanged and skips the
                // normalisation below.
                _ServerUrl = value;
                if (!string.IsNullOrEmpty(value))
                {
                    value = value.Trim();
                    if ((value.Length >= 7 && string.Compare(value.Substring(0, 7), "http://", true) == 0) || (value.Length >= 8 && string.Compare(value.Substring(0, 8), "https://", true) == 0))
                        _ServerUrl = value;
                    else
                        _ServerUrl = ("http://" + value);
                    if (value.Length > 21 && string.Compare(_ServerUrl.Substring(_ServerUrl.Length - 21, 21), "WFPWS_DataSource.asmx", true) == 0)
                    { }
                    else if (_ServerUrl.Substring(_ServerUrl.Length - 1, 1) == "/")
                    {
                        _ServerUrl += "WFPWS_DataSource.asmx";
                    }
                    else
                    {
                        _ServerUrl += "/WFPWS_DataSource.asmx";
                    }
                }
            }
        }

        /// <summary>
        /// Proxy shared by every call. It is null until opencn builds it and becomes null again
        /// whenever ServerUrl is set.
        /// </summary>
        WFPWS_DataSource myMIDETORDb;

        /// <summary>
        /// Builds and configures the proxy for the current address, or leaves it null when no
        /// address is set. Exceptions from construction or Discover propagate to checkisOpen.
        /// </summary>
        private void opencn()
        {
            if (!string.IsNullOrEmpty(_ServerUrl))
            {
                myMIDETORDb = new WFPWS_DataSource();
                // The empty proxy makes requests go directly to the server, bypassing any system
                // proxy, and it carries the current user's default credentials.
                System.Net.IWebProxy _EmptyWebProxy = System.Net.GlobalProxySelection.GetEmptyWebProxy();
                _EmptyWebProxy.Credentials = System.Net.CredentialCache.DefaultCredentials;
                myMIDETORDb.Proxy = _EmptyWebProxy;
                // Timeout is in milliseconds, so a single call may run for up to two hours before
                // the client gives up.
                myMIDETORDb.Timeout = 7200000;
                myMIDETORDb.Url = ServerUrl;
                // Discover contacts the service address before any business call, so an
                // unreachable or wrong address can already fail here.
                myMIDETORDb.Discover();
            }
            else
            {
                myMIDETORDb = null;
            }
        }

        /// <summary>
        /// Creates the proxy on first use and reports whether one now exists. Errors from opencn
        /// are caught and returned in err instead of being thrown.
        /// </summary>
        private bool checkisOpen(out string err)
        {
            try
            {
                err = "";
                if (myMIDETORDb == null)
                {
                    opencn();
                }
            }
            catch (System.Threading.ThreadAbortException e)
            {
                // A thread abort is rethrown automatically at the end of this catch block, so only
                // its message is recorded here.
                err = e.Message;
            }
            catch (System.Exception e)
            {
                // Combines the message, the source and the full text of the base exception.
                err = e.Message + e.Source + e.GetBaseException().ToString();
            }
            // When opencn threw after it created the proxy, myMIDETORDb is not null and this returns
            // true with err still filled in.
            if (myMIDETORDb != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 终止同步运行
        /// </summary>
        public void Abort()
        {
           // Cancels a request in progress on the proxy. It does nothing before the first call has
           // built one.
           if(myMIDETORDb != null) myMIDETORDb.Abort();
        }

        public void Dispose() 
        {
            // Releases the proxy only if one was built.
            if (myMIDETORDb != null) myMIDETORDb.Dispose();
        
        }

        /// <summary>
        /// 执行业务类型的SQL语句
        /// </summary>
        /// <param name="Objname">业务标识</param>
        /// <param name="TaskID">任务ID</param>
        /// <param name="Param">本次取数参数</param>
        /// <param name="UserName">用户名</param>
        /// <param name="err">错误串</param>
        /// <returns>DataSet，错误返回Null</returns>
        public DataSet MIDETOR_SYS_ExeWTSelectSQL(string Objname, int TaskID, string Param, string UserName, out string err)
        {
            try
            {
                err = "";
                // Returns null when no proxy exists. With an empty ServerUrl, this happens with
                // err still empty.
                if (!checkisOpen(out err))
                    return null; 
                
                // The service replies with a compressed DataSet as bytes. A null reply is passed
                // on as null with no error text.
                byte[] data = myMIDETORDb.MIDETOR_SYS_ExeWTSelectSQLCHK(Objname, TaskID, Param, UserName, zendazo.Server.WFPWS_DataSource.encryptcode1, zendazo.Server.WFPWS_DataSource.encryptcode2);
                if (data != null)
                {
                    DataSet MyDs = DataCtrl.UnzipDataset(data);
                    return MyDs;
                }
                else
                    return null;
            }
            catch (WebException e)
            {
                // Every network failure is reported with the service's fixed message, and the
                // exception details are dropped.
                err = zendazo.Server.WFPWS_DataSource.netError;
            }
            catch (System.Exception e)
            {
                // Prefers the inner exception's message and falls back to the outer one.
                if (e.InnerException != null)
                    err = e.InnerException.Message;
                else
                    err = e.Message;
            }
            return null;
        }

        /// <summary>
        /// 执行业务类型的SQL语句
        /// </summary>
        /// <param name="Objname">业务标识</param>
        /// <param name="TaskID">任务ID</param>
        /// <param name="Param">本次取数参数</param>
        /// <param name="UserName">用户名</param>
        /// <param name="myst">输入数据</param>
        /// <param name="err">错误信息</param>
        /// <returns>DataSet，错误返回Null</returns>
        public DataSet MIDETOR_SYS_ExeWTSelectSQLOut(string Objname, int TaskID, string Param, string UserName, DataSet myst, out string err)
        {
            // Unlike the byte-array overload further down, this overload sends and receives
            // DataSet objects directly, so nothing is unzipped.
            DataSet updata;

            try
            {
                err = "";
                if (!checkisOpen(out err))
                    return null;

                updata = myMIDETORDb.MIDETOR_SYS_ExeWTSelectSQLOutCHKDS(Objname, TaskID, Param, UserName, myst, zendazo.Server.WFPWS_DataSource.encryptcode1, zendazo.Server.WFPWS_DataSource.encryptcode2);
                return updata;
            }
            catch (WebException e)
            {
                err = zendazo.Server.WFPWS_DataSource.netError;
            }
            catch (System.Exception e)
            {
                if (e.InnerException != null)
                    err = e.InnerException.Message;
                else
                    err = e.Message;
            }
            return null;
        }

        /// <summary>
        /// Same flow as the select call, but for the insert operation. A non-null reply is unzipped
        /// into a DataSet.
        /// </summary>
        public DataSet MIDETOR_SYS_ExeWTInsertSQL(string Objname, int TaskID, string Param, string UserName, out string err)
        {
            try
            {
                err = "";
                if (!checkisOpen(out err))
                    return null;
                
                byte[] data = myMIDETORDb.MIDETOR_SYS_ExeWTInsertSQLCHK(Objname, TaskID, Param, UserName, zendazo.Server.WFPWS_DataSource.encryptcode1, zendazo.Server.WFPWS_DataSource.encryptcode2);
                if (data != null)
                {
                    DataSet MyDs = DataCtrl.UnzipDataset(data);
                    return MyDs;
                }
                else
                    return null;
            }
            catch (WebException e)
            {
                err = zendazo.Server.WFPWS_DataSource.netError;
            }
            catch (System.Exception e)
            {
                if (e.InnerException != null)
                    err = e.InnerException.Message;
                else
                    err = e.Message;
            }
            return null;
        }

        /// <summary>
        /// Same flow as the insert call, applied to updates.
        /// </summary>
        public DataSet MIDETOR_SYS_ExeWTUpdateSQL(string Objname, int TaskID, string Param, string UserName, out string err)
        {
            try
            {
                err = "";
                if (!checkisOpen(out err))
                    return null;
                byte[] data =myMIDETORDb.MIDETOR_SYS_ExeWTUpdateSQLCHK(Objname, TaskID, Param, UserName, zendazo.Server.WFPWS_DataSource.encryptcode1, zendazo.Server.WFPWS_DataSource.encryptcode2);
  
                if (data != null)
                {
                    DataSet MyDs = DataCtrl.UnzipDataset(data);
                    return MyDs;
                }
                else
                    return null;
            }
            catch (WebException e)
            {
                // Only here does the network error keep the exception message, which is appended
                // after a blank line.
                err =zendazo.Server.WFPWS_DataSource.netError +"\r\n\r\n"+ e.Message;
            }
            catch (System.Exception e)
            {
                if (e.InnerException != null)
                    err = e.InnerException.Message;
                else
                    err = e.Message;
            }
            return null;
        }
        /// <summary>
        /// Same flow as the insert call, applied to deletes.
        /// </summary>
        public DataSet MIDETOR_SYS_ExeWTDeleteSQL(string Objname, int TaskID, string Param, string UserName, out string err)
        {
            try
            {
                err = "";
                if (!checkisOpen(out err))
                    return null;

                byte[] data = myMIDETORDb.MIDETOR_SYS_ExeWTDeleteSQLCHK(Objname, TaskID, Param, UserName, zendazo.Server.WFPWS_DataSource.encryptcode1, zendazo.Server.WFPWS_DataSource.encryptcode2);

                if (data != null)
                {
                    DataSet MyDs = DataCtrl.UnzipDataset(data);
                    return MyDs;
                }
                else
                    return null;
            }
            catch (WebException e)
            {
                err = zendazo.Server.WFPWS_DataSource.netError;
            }
            catch (System.Exception e)
            {
                if (e.InnerException != null)
                    err = e.InnerException.Message;
                else
                    err = e.Message;
            }
            return null;
        }
        /// <summary>
        /// 建立EXCEL
        /// </summary>
        /// <param name="WorkAppID">业务标识</param>
        /// <param name="FilePath">文件存放路径</param>
        /// <param name="FileName">文件名</param>
        /// <param name="DS">数据源</param>
        /// <param name="UserName">用户名</param>
        /// <param name="err">错误串</param>
        /// <returns>成功 True,失败 False</returns>
        public bool MIDETOR_SYS_BuildExcel(int WorkAppID, string FilePath, string FileName, DataSet DS, string UserName, out string err)
        {
            // The connection check runs before the try block, so setup errors reach the caller
            // through the err set by checkisOpen.
            if (!checkisOpen(out err))
                return false;
            else
            {
                try
                {
                    // Returns the service's own success flag. Any exception leads to false
                    // instead.
                    return myMIDETORDb.MIDETOR_SYS_BuildExcelCHK(WorkAppID, FilePath, FileName, DS, UserName, zendazo.Server.WFPWS_DataSource.encryptcode1, zendazo.Server.WFPWS_DataSource.encryptcode2);
                }
                catch (WebException e)
                {
                    err = zendazo.Server.WFPWS_DataSource.netError;
                }
                catch (System.Exception e)
                {
                    if (e.InnerException != null)
                        err = e.InnerException.Message;
                    else
                        err = e.Message;
                }

                return false;
            }
        }

        /// <summary>
        /// 保存工作表数据到数据库字符流
        /// </summary>
        /// <param name="UserName">用户名</param>
        /// <param name="TaskID">任务ID</param>
        /// <param name="Worktable">工作表名</param>
        /// <param name="MydsByte">数据流</param>
        /// <param name="err">错误串</param>
        public void MIDETOR_SYS_SaveRecordStream(string UserName, int TaskID, string Worktable, byte[] MydsByte, out string err)
        {
            // With an empty ServerUrl, checkisOpen returns false with err empty, so this method
            // returns without sending anything and without any error text.
            if (!checkisOpen(out err))
            {
            }
            else
            {
                try
                {
                    // No result is returned, so success shows only as err staying empty.
                    myMIDETORDb.MIDETOR_SYS_SaveRecordStreamCHK(UserName, TaskID, Worktable, MydsByte, zendazo.Server.WFPWS_DataSource.encryptcode1, zendazo.Server.WFPWS_DataSource.encryptcode2);
                }
                catch (WebException e)
                {
                    err = zendazo.Server.WFPWS_DataSource.netError;
                }
                catch (System.Exception e)
                {
                    if (e.InnerException != null)
                        err = e.InnerException.Message;
                    else
                        err = e.Message;
                }
            }
        }//MIDETOR_SYS_SaveRecordStream end

        /// <summary> 
        /// 取工作表的工作表的数据库字符流数据
        /// </summary>
        /// <param name="TaskID">任务ID</param>
        /// <param name="WorkTable">工作表名字</param>
        /// <param name="err">错误</param>
        /// <returns>工作流数据</returns>
        public DataSet MIDETOR_SYS_GetRecordStream(int TaskID, string WorkTable, out string err)
        {
            if (!checkisOpen(out err))
                return null;
            else
            {
                try
                {
                    // Like the SQL calls, the reply is a compressed DataSet that is unzipped when
                    // present.
                    byte[] data = myMIDETORDb.MIDETOR_SYS_GetRecordStreamCHK(TaskID, WorkTable, zendazo.Server.WFPWS_DataSource.encryptcode1, zendazo.Server.WFPWS_DataSource.encryptcode2);

                    if (data != null)
                    {
                        DataSet MyDs = DataCtrl.UnzipDataset(data);
                        return MyDs;
                    }
                    else
                        return null;
                }
                catch (WebException e)
                {
                    err = zendazo.Server.WFPWS_DataSource.netError;
                }
                catch (System.Exception e)
                {
                    if (e.InnerException != null)
                        err = e.InnerException.Message;
                    else
                        err = e.Message;
                }
                return null;
            }
        }//MIDETOR_SYS_GetRecordStream end

        /// <summary>
        /// 上传附件
        /// </summary>
        public string MIDETOR_SYS_Upload(byte[] ZipFileStream, string FileName, string FileExt, out string err)
        {
            if (!checkisOpen(out err))
                return null;
            else
            {
                try
                {
                    // Sends the bytes as given and returns the service's string reply unchanged.
                    return myMIDETORDb.MIDETOR_SYS_UploadCHK(ZipFileStream, FileName, FileExt, zendazo.Server.WFPWS_DataSource.encryptcode1, zendazo.Server.WFPWS_DataSource.encryptcode2);

                }
                catch (WebException e)
                {
                    err = zendazo.Server.WFPWS_DataSource.netError;
                }
                catch (System.Exception e)
                {
                    if (e.InnerException != null)
                        err = e.InnerException.Message;
                    else
                        err = e.Message;
                }
                return null;
            }
        }//MIDETOR_SYS_Upload end


        /// <summary>
        /// 下载附件
        /// </summary>
        /// <param name="FileName">路径文件名</param>
        /// <param name="err">错误串</param>
        public byte[] MIDETOR_SYS_Download(string FileName, out string err)
        {
            if (!checkisOpen(out err))
                return null;
            else
            {
                try
                {
                    // The download reply is compressed, and UnzipByte restores the raw bytes
                    // before they are returned.
                    byte[] b = myMIDETORDb.MIDETOR_SYS_DownloadCHK(FileName, zendazo.Server.WFPWS_DataSource.encryptcode1, zendazo.Server.WFPWS_DataSource.encryptcode2);

                    if (b != null)
                        return MIDETORPublic.DataCtrl.UnzipByte(b);
                    else
                        return null;
                }
                catch (WebException e)
                {
                    err = zendazo.Server.WFPWS_DataSource.netError;
                }
                catch (System.Exception e)
                {
                    if (e.InnerException != null)
                        err = e.InnerException.Message;
                    else
                        err = e.Message;
                }
                return null;
            }
        }//MIDETOR_SYS_Download end

        /// <summary>
        /// 文件保存到数据库
        /// </summary>
        /// <param name="FileName">文件名</param>
        /// <param name="TableName">保存到数据库中表名</param>
        /// <param name="FieldName">保存到数据库中字段名</param>
        /// <param name="Objid">根据此ID确定修改的数据行</param>
        /// <param name="err">错误信息</param>
        public void MIDETOR_SYS_FileToDBStream(string FileName, string TableName, string FieldName, int Objid, string UserName, out string err)
        {
            if (!checkisOpen(out err))
            { }
            else
            {
                try
                {
                    // No result is returned; success shows only as err staying empty.
                    myMIDETORDb.MIDETOR_SYS_FileToDBStreamCHK(FileName, TableName, FieldName, Objid, UserName, zendazo.Server.WFPWS_DataSource.encryptcode1, zendazo.Server.WFPWS_DataSource.encryptcode2);
                }
                catch (WebException e)
                {
                    err = zendazo.Server.WFPWS_DataSource.netError;
                }
                catch (System.Exception e)
                {
                    if (e.InnerException != null)
                        err = e.InnerException.Message;
                    else
                        err = e.Message;
                }
            }
        }//MIDETOR_SYS_FileToDBStream end


        /// <summary>
        /// 从数据库取文件流转成文件
        /// </summary>
        public string MIDETOR_SYS_DBStreamToFile(string TableName, string FieldName, string FileName, int Objid, string UserName, byte[] MydsByte, out string err)
        {
            if (!checkisOpen(out err))
                return null;
            else
            {
                try
                {

                    // Returns the service's string reply unchanged, or null after any failure.
                    return myMIDETORDb.MIDETOR_SYS_DBStreamToFileCHK(TableName, FieldName, FileName, Objid, UserName, MydsByte, zendazo.Server.WFPWS_DataSource.encryptcode1, zendazo.Server.WFPWS_DataSource.encryptcode2);
                }
                catch (WebException e)
                {
                    err = zendazo.Server.WFPWS_DataSource.netError;
                }
                catch (System.Exception e)
                {
                    if (e.InnerException != null)
                        err = e.InnerException.Message;
                    else
                        err = e.Message;
                }
                return null;
            }
        }

        /// <summary>
        /// 根据本地打印模板生成打印需要的数据
        /// </summary>
        /// <param name="ModelFileName">打印模板文件</param>
        public string MIDETOR_SYS_ModelToFile(string ModelFileName, string TableName, string FieldName, string FileName, int Objid, string UserName, byte[] MydsByte, out string err)
        {
            if (!checkisOpen(out err))
                return null;
            else
            {
                try
                {

                    return myMIDETORDb.MIDETOR_SYS_ModelToFileCHK(ModelFileName, TableName, FieldName, FileName, Objid, UserName, MydsByte, zendazo.Server.WFPWS_DataSource.encryptcode1, zendazo.Server.WFPWS_DataSource.encryptcode2);
                }
                catch (WebException e)
                {
                    err = zendazo.Server.WFPWS_DataSource.netError;
                }
                catch (System.Exception e)
                {
                    // Error text from non-network failures is prefixed with the method name here,
                    // unlike the untagged methods earlier in the class.
                    if (e.InnerException != null)
                        err = "MIDETOR_SYS_ModelToFile:" + e.InnerException.Message;
                    else
                        err = "MIDETOR_SYS_ModelToFile:" + e.Message;
                }
                return null;
            }

        }

        /// <summary>
        /// Overload that sends the given bytes and unzips the byte reply into a DataSet. The
        /// DataSet overload earlier in the class skips both steps.
        /// </summary>
        public DataSet MIDETOR_SYS_ExeWTSelectSQLOut(string Objname, int TaskID, string Param, string UserName, byte[] updata, out string err)
        {
            if (!checkisOpen(out err))
                return null; 
            else
            {
                try
                {
                    byte[] data = myMIDETORDb.MIDETOR_SYS_ExeWTSelectSQLOutCHK(Objname, TaskID, Param, UserName, updata, zendazo.Server.WFPWS_DataSource.encryptcode1, zendazo.Server.WFPWS_DataSource.encryptcode2);
                    if (data != null)
                    {
                        DataSet MyDs = DataCtrl.UnzipDataset(data);
                        return MyDs;
                    }
                    else
                        return null;
                }
                catch (WebException e)
                {
                    err = zendazo.Server.WFPWS_DataSource.netError;
                }
                catch (System.Exception e)
                {
                    // The method name is followed by the message directly, with no separator.
                    if (e.InnerException != null)
                        err = "MIDETOR_SYS_ExeWTSelectSQLOut" + e.InnerException.Message;
                    else
                        err = "MIDETOR_SYS_ExeWTSelectSQLOut" + e.Message;
                }
            }

            return null;
        }

        public DataSet MIDETOR_SYS_WFInport(byte[] dsdata, string username, out string err)
        {
            if (!checkisOpen(out err))
                return null;
            else
            {
                try
                {
                    // Passes two empty strings where the other calls pass the two encryption
                    // codes.
                    byte[] data = myMIDETORDb.MIDETOR_SYS_WFInport(dsdata, username, "", "");

                    if (data != null)
                    {
                        DataSet MyDs = DataCtrl.UnzipDataset(data);
                        return MyDs;
                    }
                    else
                        return null;
                }
                catch (WebException e)
                {
                    err = zendazo.Server.WFPWS_DataSource.netError;
                }
                catch (System.Exception e)
                {
                    if (e.InnerException != null)
                        err = "MIDETOR_SYS_WFInport:" + e.InnerException.Message;
                    else
                        err = "MIDETOR_SYS_WFInport:" + e.Message;
                }
            }

            return null;
        }
    }
}
