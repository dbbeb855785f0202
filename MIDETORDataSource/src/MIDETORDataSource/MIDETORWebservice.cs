/*
 * Forwards the data-source operations of IPubDataSource to a SOAP proxy for the WFPWS_DataSource
 * service, which is built lazily from a normalized server address. Setting ServerUrl stores the
 * address and drops any existing proxy. The next public call goes through checkisOpen, which
 * builds a new proxy through opencn and shares it with every later call. Calls pass the two
 * encryptcode values with their request, except WFInport, which sends empty strings, and BytesSQL,
 * which sends neither. Several calls first encrypt names, parameters or user names with
 * encryptMeg.Encrypt, and zipped replies are unpacked with DataCtrl. Failures come back as null,
 * false or nothing, with the reason in err, so callers have to read err rather than wait for an
 * exception.
 */
using System;
using System.Data;
using System.IO;
using WFPCSBase.localhost;

namespace MIDETORDataSource
{
    /// <summary>
    /// Wraps the generated SOAP proxy for WFPWS_DataSource. Every public call connects lazily,
    /// never throws (except MIDETOR_SYS_BytesSQL), and reports failure by returning null or false with
    /// text in err.
    /// </summary>
    public class MIDETORWebservice : IPubDataSource
    {
        /// <summary>
        /// 服务器地址
        /// </summary>
        private string _ServerUrl;
        public string ServerUrl 
        {
            get { return _ServerUrl; }
            set 
            {                
                // Dropping the proxy makes checkisOpen rebuild it against the new address on the
                // next call. Without this step, a changed address would not reach an already built
                // proxy.
                myMIDETORDb = null;
                _ServerUrl = value;
                if (!string.IsNullOrEmpty(value))
                {
                    value = value.Trim();
                    if (value.StartsWith("ftp://", StringComparison.OrdinalIgnoreCase))//如果是ftp资源
                    {
                        value = value.Substring(6);
                    }
                    if (value.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || value.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                    {
                        // An address that already carries http or https keeps its own scheme.
                        _ServerUrl = value;
                    }
                    else
                    {
                        _ServerUrl = "http://" + value;
                    }
                    // The test runs on the trimmed text, but the suffix goes on _ServerUrl.
                    // _ServerUrl ends with that same text, so the outcome is the same either way.
                    if (!value.EndsWith("WFPWS_DataSource.asmx", StringComparison.OrdinalIgnoreCase))
                    {
                        if(_ServerUrl.EndsWith("/"))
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
        }        
        /// <summary>
        /// Proxy shared by every call. Null means it has not been built yet or was reset by
        /// ServerUrl; Dispose does not set it back to null.
        /// </summary>
        private WFPWS_DataSource myMIDETORDb;

        /// <summary>
        /// Builds the proxy from the normalized address. It is only called when myMIDETORDb is null.
        /// </summary>
        private void opencn()
        {
            if (!string.IsNullOrEmpty(_ServerUrl))
            {
                myMIDETORDb = new WFPWS_DataSource();
                myMIDETORDb.Proxy = null;
                // Timeout is in milliseconds, so 7200000 lets a single request run for up to two
                // hours.
                myMIDETORDb.Timeout = 7200000;
                myMIDETORDb.Url = ServerUrl;
                // Discover makes a network request here, so an unreachable server shows up as an
                // exception caught in checkisOpen.
                myMIDETORDb.Discover();
            }
            else
            {
                // With no address there is no proxy, and checkisOpen reports false with an empty
                // err.
                myMIDETORDb = null;
            }            
        }

        /// <summary>
        /// Creates the proxy on first use. The result only says whether a proxy object exists.
        /// Because myMIDETORDb is assigned before Discover, err can hold a message even when true is
        /// returned.
        /// </summary>
        private bool checkisOpen(out string err)
        {
            try
            {
                err = "";
                // Only a null proxy is rebuilt. A proxy whose Discover failed stays in place and
                // is used by later calls without another Discover, until ServerUrl is set again.
                if (myMIDETORDb == null)
                    opencn();
            }
            catch (System.Threading.ThreadAbortException Exp)
            {
                err = Exp.Message;
            }
            catch (Exception Exp)
            {
                // Other errors put message, source and base exception text into err and are not
                // rethrown.
                err = Exp.Message + Exp.Source + Exp.GetBaseException().ToString();
            }
            if (myMIDETORDb != null)
                return true;
            else
                return false;
        }
        #region IPubDataSource 成员


        /// <summary>
        /// Cancels a request the proxy is running, for example from another thread. With no proxy
        /// it does nothing.
        /// </summary>
        public void Abort()
        {
            if(myMIDETORDb != null)
                myMIDETORDb.Abort();            
        }

        /// <summary>
        /// The field stays set after disposal; only setting ServerUrl clears it.
        /// </summary>
        public void Dispose()
        {
            if (myMIDETORDb != null)
                myMIDETORDb.Dispose();            
        }

        /// <summary>
        /// Sends the bytes, name and extension to MIDETOR_SYS_UploadNZCHK and returns the service's
        /// string reply. Null means either a failed connect or a caught exception, and err says
        /// which.
        /// </summary>
        public string MIDETOR_SYS_UploadNZ(byte[] FileStream, string FileName, string FileExt, out string err)
        {
            // If no proxy could be built, err already holds the reason from checkisOpen, or is
            // empty when ServerUrl was never set.
            if (!checkisOpen(out err))
                return null;            
            try
            {
                return myMIDETORDb.MIDETOR_SYS_UploadNZCHK(FileStream, FileName, FileExt, midetor.Server.WFPWS_DataSource.encryptcode1, midetor.Server.WFPWS_DataSource.encryptcode2);
            }
            catch (System.Net.WebException e)
            {
                // A WebException is replaced by the fixed netError text, so transport detail is
                // not passed on. The same mapping appears in the calls below, except
                // MIDETOR_SYS_ExeWTUpdateSQL.
                err = midetor.Server.WFPWS_DataSource.netError;
            }
            catch (System.Exception e)
            {
                // For other exceptions, the inner exception's message is used when one exists;
                // otherwise the outer message is used.
                if (e.InnerException != null)
                    err = e.InnerException.Message;
                else
                    err = e.Message;
            }
            return null;        
        }

        /// <summary>
        /// Same flow as MIDETOR_SYS_UploadNZ, but through MIDETOR_SYS_UploadCHK.
        /// </summary>
        public string MIDETOR_SYS_Upload(byte[] ZipFileStream, string FileName, string FileExt, out string err)
        {
           
            if (!checkisOpen(out err))
                return null;            
            try
            {
                return myMIDETORDb.MIDETOR_SYS_UploadCHK(ZipFileStream, FileName, FileExt, midetor.Server.WFPWS_DataSource.encryptcode1, midetor.Server.WFPWS_DataSource.encryptcode2);
            }
            catch (System.Net.WebException e)
            {
                err = midetor.Server.WFPWS_DataSource.netError;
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
        /// Fetches the named file and inflates it with DataCtrl.UnzipByte before returning it.
        /// </summary>
        public byte[] MIDETOR_SYS_Download(string FileName, out string err)
        {
            if (!checkisOpen(out err))
                return null;
            try
            {
                byte[] ms = myMIDETORDb.MIDETOR_SYS_DownloadCHK(FileName, midetor.Server.WFPWS_DataSource.encryptcode1, midetor.Server.WFPWS_DataSource.encryptcode2);
                // When the service returns null, this method returns null with err unchanged from
                // checkisOpen, normally empty. That is how a caller tells "no data" apart from a
                // failure.
                if (ms != null)
                {
                    // An exception thrown while unzipping is caught below in the same way as a
                    // service error.
                    return MIDETORPublic.DataCtrl.UnzipByte(ms);
                }
            }
            catch (System.Net.WebException e)
            {
                err = midetor.Server.WFPWS_DataSource.netError;
            }
            catch (Exception e)
            {
                if (e.InnerException != null)
                    err = e.InnerException.Message;
                else
                    err = e.Message;
            }
            return null;
        }

        public byte[] MIDETOR_SYS_DownloadNZ(string FileName, out string err)
        {
            
            if (!checkisOpen(out err))
                return null;
            try
            {
                byte[] ms = myMIDETORDb.MIDETOR_SYS_DownloadNZCHK(FileName, midetor.Server.WFPWS_DataSource.encryptcode1, midetor.Server.WFPWS_DataSource.encryptcode2);
                // Unlike MIDETOR_SYS_Download, these bytes are returned as received, with no
                // UnzipByte.
                return ms;
            }
            catch (System.Net.WebException e)
            {
                err = midetor.Server.WFPWS_DataSource.netError;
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
        /// Passes the bytes straight to the service with no encrypt codes and no catch, so any
        /// service or network exception reaches the caller. The only quiet failure is a null result
        /// when no proxy exists, and the err from checkisOpen is discarded.
        /// </summary>
        public byte[] MIDETOR_SYS_BytesSQL(byte[] argsBts)
        {
            string err;
            if (!checkisOpen(out err))
                return null;

            return myMIDETORDb.MIDETOR_SYS_BytesSQL(argsBts);
        }

        #endregion
        #region IWFPDb 成员

        /// <summary>
        /// Returns nothing, so success shows only as err left as checkisOpen set it.
        /// </summary>
        public void MIDETOR_SYS_FileToDBStream(string FileName, string TableName, string FieldName, int Objid, string UserName, out string err)
        {
            if (!checkisOpen(out err))
                return;
            try
            {
                myMIDETORDb.MIDETOR_SYS_FileToDBStreamCHK(FileName, TableName, FieldName, Objid, UserName, midetor.Server.WFPWS_DataSource.encryptcode1, midetor.Server.WFPWS_DataSource.encryptcode2);
            }
            catch (System.Net.WebException e)
            {
                err = midetor.Server.WFPWS_DataSource.netError;
            }
            catch (System.Exception e)
            {
                if (e.InnerException != null)
                    err = e.InnerException.Message;
                else
                    err = e.Message;
            }            
        }

        /// <summary>
        /// Forwards table, field, file name, object id, user and the byte payload unchanged to
        /// MIDETOR_SYS_DBStreamToFileCHK and returns its string reply.
        /// </summary>
        public string MIDETOR_SYS_DBStreamToFile(string TableName, string FieldName, string FileName, int Objid, string UserName, byte[] MydsByte, out string err)
        {
            if (!checkisOpen(out err))
                return null;
            try
            {
                return myMIDETORDb.MIDETOR_SYS_DBStreamToFileCHK(TableName, FieldName, FileName, Objid, UserName, MydsByte, midetor.Server.WFPWS_DataSource.encryptcode1, midetor.Server.WFPWS_DataSource.encryptcode2);
            }
            catch (System.Net.WebException e)
            {
                err = midetor.Server.WFPWS_DataSource.netError;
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
        /// Works like MIDETOR_SYS_DBStreamToFile with an extra model file name. Non-network error
        /// messages are prefixed with the method name.
        /// </summary>
        public string MIDETOR_SYS_ModelToFile(string ModelFileName,string TableName, string FieldName, string FileName, int Objid, string UserName, byte[] MydsByte, out string err)
        {
            
            if (!checkisOpen(out err))
                return null;
            try
            {
                return myMIDETORDb.MIDETOR_SYS_ModelToFileCHK(ModelFileName, TableName, FieldName, FileName, Objid, UserName, MydsByte, midetor.Server.WFPWS_DataSource.encryptcode1, midetor.Server.WFPWS_DataSource.encryptcode2);
            }
            catch (System.Net.WebException e)
            {
                err = midetor.Server.WFPWS_DataSource.netError;
            }
            catch (System.Exception e)
            {
                if (e.InnerException != null)
                    err = "MIDETOR_SYS_ModelToFile:" + e.InnerException.Message;
                else
                    err = "MIDETOR_SYS_ModelToFile:" + e.Message;
            }
            return null;
        }

        public System.Data.DataSet MIDETOR_SYS_WFInport(byte[] dsdata, string username, out string err)
        {
            if (!checkisOpen(out err))
                return null;
            try
            {
                // This goes to the plain MIDETOR_SYS_WFInport rather than a CHK variant, and passes
                // empty strings where other calls send the two encrypt codes.
                byte[] myMs = myMIDETORDb.MIDETOR_SYS_WFInport(dsdata, username,"","");
                if (myMs != null)
                {
                    // The reply is a zipped DataSet, unpacked by DataCtrl.UnzipDataset.
                    return MIDETORPublic.DataCtrl.UnzipDataset(myMs);
                }
            }
            catch (System.Net.WebException e)
            {
                err = midetor.Server.WFPWS_DataSource.netError;
            }
            catch (System.Exception e)
            {
                if (e.InnerException != null)
                    err = "MIDETOR_SYS_WFInport:" + e.InnerException.Message;
                else
                    err = "MIDETOR_SYS_WFInport:" + e.Message;
            }
            return null;
        }

        /// <summary>
        /// Encrypts the worktable name, parameter string and user name with EncKey1, EncKey2 and
        /// EncKey3, then calls MIDETOR_SYS_WTExecSQLSE. Its first argument picks the operation: 1
        /// here, against 2, 3 and 4 in the Insert, Update and Delete methods below. A returned byte
        /// array is unzipped into a DataSet.
        /// </summary>
        public System.Data.DataSet MIDETOR_SYS_ExeWTSelectSQL(string Objname, int TaskID, string Param,string UserName, out string err)
        {            
            // checkisOpen and the encryption sit inside the try, so a failing Encrypt is reported
            // through err like a service error.
            try
            {
                err = "";
                if (!checkisOpen(out err))
                    return null;
                string base64Objname = MIDETORPublic.encryptMeg.Encrypt(Objname, midetor.Server.WFPWS_DataSource.EncKey1);
                string base64Param = MIDETORPublic.encryptMeg.Encrypt(Param, midetor.Server.WFPWS_DataSource.EncKey2);
                string base64User = MIDETORPublic.encryptMeg.Encrypt(UserName, midetor.Server.WFPWS_DataSource.EncKey3);
                byte[] MyMs = myMIDETORDb.MIDETOR_SYS_WTExecSQLSE(1, base64Objname,TaskID, base64Param, base64User, midetor.Server.WFPWS_DataSource.encryptcode1, midetor.Server.WFPWS_DataSource.encryptcode2);
                if (MyMs != null)
                {
                    DataSet ds = MIDETORPublic.DataCtrl.UnzipDataset(MyMs);                    
                    return ds;
                }
            }
            catch (System.Net.WebException e)
            {
                err = midetor.Server.WFPWS_DataSource.netError;
            }
            catch (System.Exception e)
            {
                // err lists the unencrypted worktable name, the error text and the unencrypted
                // parameter string on three lines.
                if (e.InnerException != null)
                    err = string.Format("工作表:{0}\r\n错误信息:{1}\r\n参数列表:{2}", Objname, e.InnerException.Message, Param);
                else
                    err = string.Format("工作表:{0}\r\n错误信息:{1}\r\n参数列表:{2}", Objname, e.Message, Param);

            }
            return null;
        }

        /// <summary>
        /// Same as MIDETOR_SYS_ExeWTSelectSQL, with operation code 2.
        /// </summary>
        public System.Data.DataSet MIDETOR_SYS_ExeWTInsertSQL(string Objname, int TaskID, string Param,string UserName, out string err)
        {            
            try
            {
                err = "";
                if (!checkisOpen(out err))
                    return null;
                string base64Objname = MIDETORPublic.encryptMeg.Encrypt(Objname, midetor.Server.WFPWS_DataSource.EncKey1);
                string base64Param = MIDETORPublic.encryptMeg.Encrypt(Param, midetor.Server.WFPWS_DataSource.EncKey2);
                string base64User = MIDETORPublic.encryptMeg.Encrypt(UserName, midetor.Server.WFPWS_DataSource.EncKey3);
                byte[] MyMs = myMIDETORDb.MIDETOR_SYS_WTExecSQLSE(2, base64Objname, TaskID, base64Param, base64User, midetor.Server.WFPWS_DataSource.encryptcode1, midetor.Server.WFPWS_DataSource.encryptcode2);
                if (MyMs != null)
                {
                    DataSet ds = MIDETORPublic.DataCtrl.UnzipDataset(MyMs);
                    return ds;
                }
            }
            catch (System.Net.WebException e)
            {
                err = midetor.Server.WFPWS_DataSource.netError;
            }
            catch (System.Exception e)
            {
                if (e.InnerException != null)
                    err = string.Format("工作表:{0}\r\n错误信息:{1}\r\n参数列表:{2}", Objname, e.InnerException.Message, Param);
                else
                    err = string.Format("工作表:{0}\r\n错误信息:{1}\r\n参数列表:{2}", Objname, e.Message, Param);
            }
            return null;
        }

        /// <summary>
        /// Same as the select call, with operation code 3.
        /// </summary>
        public System.Data.DataSet MIDETOR_SYS_ExeWTUpdateSQL(string Objname, int TaskID, string Param, string UserName, out string err)
        {
            try
            {
                if (!checkisOpen(out err))                
                    return null;
                string base64Objname = MIDETORPublic.encryptMeg.Encrypt(Objname, midetor.Server.WFPWS_DataSource.EncKey1);
                string base64Param = MIDETORPublic.encryptMeg.Encrypt(Param, midetor.Server.WFPWS_DataSource.EncKey2);
                string base64User = MIDETORPublic.encryptMeg.Encrypt(UserName, midetor.Server.WFPWS_DataSource.EncKey3);
                byte[] MyMs = myMIDETORDb.MIDETOR_SYS_WTExecSQLSE(3, base64Objname, TaskID, base64Param, base64User, midetor.Server.WFPWS_DataSource.encryptcode1, midetor.Server.WFPWS_DataSource.encryptcode2);
                if (MyMs != null)
                {
                    DataSet ds = MIDETORPublic.DataCtrl.UnzipDataset(MyMs);
                    return ds;
                }
            }
            catch (System.Net.WebException e)
            {
                // Unlike the other calls, a network failure keeps the WebException message after a
                // blank line below netError.
                err = midetor.Server.WFPWS_DataSource.netError + "\r\n\r\n" + e.Message;
            }
            catch (System.Exception e)
            {
                if (e.InnerException != null)
                    err = string.Format("工作表:{0}\r\n错误信息:{1}\r\n参数列表:{2}", Objname, e.InnerException.Message, Param);
                else
                    err = string.Format("工作表:{0}\r\n错误信息:{1}\r\n参数列表:{2}", Objname, e.Message, Param);
            }
            return null;
        }

        /// <summary>
        /// Operation code 4; otherwise identical to the select call.
        /// </summary>
        public System.Data.DataSet MIDETOR_SYS_ExeWTDeleteSQL(string Objname, int TaskID, string Param, string UserName, out string err)
        {
            try
            {

                if (!checkisOpen(out err))
                    return null;

                string base64Objname = MIDETORPublic.encryptMeg.Encrypt(Objname, midetor.Server.WFPWS_DataSource.EncKey1);
                string base64Param = MIDETORPublic.encryptMeg.Encrypt(Param, midetor.Server.WFPWS_DataSource.EncKey2);
                string base64User = MIDETORPublic.encryptMeg.Encrypt(UserName, midetor.Server.WFPWS_DataSource.EncKey3);
                byte[] MyMs = myMIDETORDb.MIDETOR_SYS_WTExecSQLSE(4, base64Objname, TaskID, base64Param, base64User, midetor.Server.WFPWS_DataSource.encryptcode1, midetor.Server.WFPWS_DataSource.encryptcode2);
                if (MyMs != null)
                {
                    DataSet ds = MIDETORPublic.DataCtrl.UnzipDataset(MyMs);
                    return ds;
                }
            }
            catch (System.Net.WebException e)
            {
                err = midetor.Server.WFPWS_DataSource.netError;
            }
            catch (System.Exception e)
            {
                if (e.InnerException != null)
                    err = string.Format("工作表:{0}\r\n错误信息:{1}\r\n参数列表:{2}", Objname, e.InnerException.Message, Param);
                else
                    err = string.Format("工作表:{0}\r\n错误信息:{1}\r\n参数列表:{2}", Objname, e.Message, Param);
            }
            return null;
        }

        /// <summary>
        /// Encrypts path, file name and user with EncKey1, EncKey2 and EncKey3, and sends the
        /// DataSet as given. true or false is the service's own result, and false also covers any
        /// caught failure, which only err tells apart.
        /// </summary>
        public bool MIDETOR_SYS_BuildExcel(int WorkAppID, string FilePath, string FileName, System.Data.DataSet DS, string UserName, out string err)
        {            
            if (!checkisOpen(out err))
                return false;
            try
            {
                string base64FilePath = MIDETORPublic.encryptMeg.Encrypt(FilePath, midetor.Server.WFPWS_DataSource.EncKey1);
                string base64FileName = MIDETORPublic.encryptMeg.Encrypt(FileName, midetor.Server.WFPWS_DataSource.EncKey2);
                string base64User = MIDETORPublic.encryptMeg.Encrypt(UserName, midetor.Server.WFPWS_DataSource.EncKey3);                
                return myMIDETORDb.MIDETOR_SYS_BuildExcelSE(WorkAppID, base64FilePath, base64FileName, DS, base64User, midetor.Server.WFPWS_DataSource.encryptcode1, midetor.Server.WFPWS_DataSource.encryptcode2);             
            }
            catch (System.Net.WebException e)
            {
                err = midetor.Server.WFPWS_DataSource.netError;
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

        /// <summary>
        /// Only the worktable name (EncKey1) and the user (EncKey3) are encrypted; the record bytes
        /// go as given. The service takes the user first, then the task id and the worktable.
        /// </summary>
        public void MIDETOR_SYS_SaveRecordStream(string UserName, int TaskID, string Worktable, byte[] MydsByte, out string err)
        {
            if (!checkisOpen(out err))
                return;
            try
            {
                string base64Objname = MIDETORPublic.encryptMeg.Encrypt(Worktable, midetor.Server.WFPWS_DataSource.EncKey1);
                string base64User = MIDETORPublic.encryptMeg.Encrypt(UserName, midetor.Server.WFPWS_DataSource.EncKey3);
                myMIDETORDb.MIDETOR_SYS_SaveRecordStreamSE(base64User, TaskID, base64Objname, MydsByte, midetor.Server.WFPWS_DataSource.encryptcode1, midetor.Server.WFPWS_DataSource.encryptcode2);                
            }
            catch (System.Net.WebException e)
            {
                err = midetor.Server.WFPWS_DataSource.netError;
            }
            catch (System.Exception e)
            {
                if (e.InnerException != null)
                    err = e.InnerException.Message;
                else
                    err = e.Message;
            }
        }

        /// <summary>
        /// Reads back the stored stream by task id and EncKey1-encrypted worktable and unzips it
        /// into a DataSet. Null with an empty err means the service returned no data.
        /// </summary>
        public System.Data.DataSet MIDETOR_SYS_GetRecordStream(int TaskID,string WorkTable,out string err)
        {            
            if (!checkisOpen(out err))
                return null;
            try
            {
                string base64Objname = MIDETORPublic.encryptMeg.Encrypt(WorkTable, midetor.Server.WFPWS_DataSource.EncKey1);
                byte[] MyMs = myMIDETORDb.MIDETOR_SYS_GetRecordStreamSE(TaskID, base64Objname, midetor.Server.WFPWS_DataSource.encryptcode1, midetor.Server.WFPWS_DataSource.encryptcode2);
                if (MyMs != null)
                {
                    DataSet ds = MIDETORPublic.DataCtrl.UnzipDataset(MyMs);
                    return ds;
                }
            }
            catch (System.Net.WebException e)
            {
                err = midetor.Server.WFPWS_DataSource.netError;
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
        /// Like the select call, but sends the updata bytes unchanged along with the encrypted
        /// name, parameters and user to MIDETOR_SYS_ExeWTSelectSQLOutSE.
        /// </summary>
        public System.Data.DataSet MIDETOR_SYS_ExeWTSelectSQLOut(string Objname, int TaskID, string Param, string UserName, byte[] updata, out string err)
        {
          
            if (!checkisOpen(out err))
                return null;
            try
            {
                string base64Objname = MIDETORPublic.encryptMeg.Encrypt(Objname, midetor.Server.WFPWS_DataSource.EncKey1);
                string base64Param = MIDETORPublic.encryptMeg.Encrypt(Param, midetor.Server.WFPWS_DataSource.EncKey2);
                string base64User = MIDETORPublic.encryptMeg.Encrypt(UserName, midetor.Server.WFPWS_DataSource.EncKey3);
                byte[] MyMs = myMIDETORDb.MIDETOR_SYS_ExeWTSelectSQLOutSE(base64Objname, TaskID, base64Param, base64User,updata, midetor.Server.WFPWS_DataSource.encryptcode1, midetor.Server.WFPWS_DataSource.encryptcode2);
                if (MyMs != null)
                {
                    return MIDETORPublic.DataCtrl.UnzipDataset(MyMs);
                }
            }      
            catch (System.Net.WebException e)
            {
                err = midetor.Server.WFPWS_DataSource.netError;
            }
            catch (System.Exception e)
            {
                // Non-network error messages are prefixed with the method name.
                if (e.InnerException != null)
                    err = "MIDETOR_SYS_ExeWTSelectSQLOut" + e.InnerException.Message;
                else
                    err = "MIDETOR_SYS_ExeWTSelectSQLOut" + e.Message;
            }
            return null;            
        }

        /// <summary>
        /// SqlType and Param travel unencrypted here, while the three word keys and the user name
        /// are encrypted. WordKey1 uses EncKey1 and WordKey2 uses EncKey2, while WordKey3 and
        /// UserName share EncKey3. A returned byte array is unzipped into a DataSet.
        /// </summary>
        public System.Data.DataSet MIDETOR_SYS_ExeWTRunSQL(string SqlType, string Param, string WordKey1, string WordKey2, string WordKey3, string UserName, out string err)
        {
            try
            {
                err = "";
                if (!checkisOpen(out err))
                    return null;
                                
                string base64Key1 = MIDETORPublic.encryptMeg.Encrypt(WordKey1, midetor.Server.WFPWS_DataSource.EncKey1);
                string base64Key2 = MIDETORPublic.encryptMeg.Encrypt(WordKey2, midetor.Server.WFPWS_DataSource.EncKey2);
                string base64Key3 = MIDETORPublic.encryptMeg.Encrypt(WordKey3, midetor.Server.WFPWS_DataSource.EncKey3);
                string base64User = MIDETORPublic.encryptMeg.Encrypt(UserName, midetor.Server.WFPWS_DataSource.EncKey3);                
                byte[] MyMs = myMIDETORDb.MIDETOR_SYS_ExeWTRunSQLSE(SqlType, Param, base64Key1, base64Key2, base64Key3, base64User, midetor.Server.WFPWS_DataSource.encryptcode1, midetor.Server.WFPWS_DataSource.encryptcode2);
                if (MyMs != null)
                {
                    DataSet ds = MIDETORPublic.DataCtrl.UnzipDataset(MyMs);
                    return ds;
                }
            }
            catch (System.Net.WebException e)
            {
                err = midetor.Server.WFPWS_DataSource.netError;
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
        /// 服务器获取当前IP
        /// </summary>
        public string internal_clientIP(string key1, out string err)
        {
            err = "暂时未实现";
            return "";
        }
        #endregion
    }
}
