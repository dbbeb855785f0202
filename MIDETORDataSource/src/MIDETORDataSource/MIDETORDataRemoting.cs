/*
 * Wraps a .NET Remoting proxy to the data service behind the client-side IPubDataSource contract.
 * Each call returns a DataSet, byte array or string, and most calls report failure through an err
 * text. Setting ServerUrl normalises the address to a tcp URL with a port and service path, and it
 * drops any existing proxy. Before each server call, checkisOpen builds the proxy through opencn
 * if it is missing. Statement methods encrypt their name, parameter and user strings with the
 * EncKey values, call an SE server method with the two encryptcode values, and turn the returned
 * bytes into a DataSet with DataCtrl. File and Excel methods pass their arguments unchanged to CHK
 * server methods with the same two codes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MIDETORPublic;
using MIDETORRemoting;

namespace MIDETORDataSource
{
    /// <summary>
    /// 存放所有的WFPSys模块函数
    /// </summary>
    public class MIDETORDataRemoting : IPubDataSource, IDisposable
    {
        /// <summary>
        /// Holds the normalised address. When the assigned value is null or empty, it keeps that
        /// raw value, because the setter then skips all normalisation.
        /// </summary>
        private string _ServerUrl;
        /// <summary>
        /// Remoting proxy shared by every call on this instance. Null means it has not been built
        /// yet or was dropped by a new ServerUrl; checkisOpen rebuilds it on demand.
        /// </summary>
        private MIDETORRemoting.WFPWS_DataSource myMIDETORDb;
        public string ServerUrl
        {
            set
            {
                // Dropping the proxy makes the next call build a new one against the new address
                // through checkisOpen and opencn, so calls never keep using the old server.
                this.myMIDETORDb = null;
                this._ServerUrl = value;
                if (!string.IsNullOrEmpty(value))
                {
                    value = value.Trim();
                    if (value.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
                    {
                        value = value.Substring(7);
                    }
                    if (value.StartsWith("tcp://", StringComparison.OrdinalIgnoreCase))
                    {
                        this._ServerUrl = value;
                    }
                    else
                    {
                        this._ServerUrl = "tcp://" + value;
                    }
                    if (this._ServerUrl.IndexOf("/", 6) > 0)
                    {
                        this._ServerUrl = this._ServerUrl.Substring(0, this._ServerUrl.IndexOf("/", 6));
                    }
                    if (!this._ServerUrl.Remove(0, 6).Contains(":"))
                    {
                        if (this._ServerUrl.Substring(this._ServerUrl.Length - 1, 1) == "/")
                        {
                            this._ServerUrl = this._ServerUrl.Remove(this._ServerUrl.Length - 1, 1) + ":8080";
                        }
                        else
                        {
                            this._ServerUrl = this._ServerUrl + ":8080";
                        }
                    }
                    // Appends the service endpoint name with exactly one slash between it and the
                    // host and port.
                    if (!this._ServerUrl.EndsWith("WFPWS_DataSource.asmx", StringComparison.OrdinalIgnoreCase))
                    {
                        if (this._ServerUrl.Substring(this._ServerUrl.Length - 1, 1) == "/")
                        {
                            this._ServerUrl += "WFPWS_DataSource.asmx";
                        }
                        else
                        {
                            this._ServerUrl += "/WFPWS_DataSource.asmx";
                        }
                    }
                }
            }
            get
            {
                // Returns the normalised form, which can differ from the text that was assigned.
                return this._ServerUrl;
            }
        }
        private void opencn()
        {
            // Activator.GetObject only creates a transparent proxy for the remote type at this URL
            // and does not contact the server. An unreachable host therefore shows up later as an
            // exception from the first remote method call, which is why the public methods catch
            // SocketException around their calls.
            if (!string.IsNullOrEmpty(this._ServerUrl))
            {
                this.myMIDETORDb = (MIDETORRemoting.WFPWS_DataSource)System.Activator.GetObject(typeof(MIDETORRemoting.WFPWS_DataSource), this._ServerUrl);
            }
            else
            {
                // With no address, the proxy stays null, so checkisOpen returns false without
                // raising anything.
                this.myMIDETORDb = null;
            }
        }
        private bool checkisOpen(out string err)
        {
            try
            {
                // The result is decided only by whether myMIDETORDb is non-null after the attempt,
                // not by err. A false result with an empty err means ServerUrl was never set or
                // was set to an empty value.
                err = "";
                if (this.myMIDETORDb == null)
                {
                    this.opencn();
                }
            }
            catch (System.Threading.ThreadAbortException e)
            {
                // The runtime raises a ThreadAbortException again at the end of this catch block,
                // so only its short message is recorded before the abort continues.
                err = e.Message;
            }
            catch (Exception e)
            {
                // Records the message, source and full base exception text, giving more detail
                // than the per-call handlers, which keep one message only.
                err = e.Message + e.Source + e.GetBaseException().ToString();
            }

            if (this.myMIDETORDb != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 执行数据库SELECT语句【SQL语句来自数据库，节省网络开销】
        /// </summary>
        ///Objname:表名
        ///TaskID:要调动的过程1
        ///Param:参数2
        ///UserName:用户名
        /// <param name="err"></param>
        public DataSet MIDETOR_SYS_ExeWTSelectSQL(string Objname, int TaskID, string Param, string UserName, out string err)
        {
            try
            {
                err = "";
                // Here checkisOpen sits inside the try, and a false result leaves err with
                // whatever text checkisOpen set, possibly empty.
                if (!this.checkisOpen(out err)) return null;
                string eObjName;
                string eParam;
                string eUsername;
                // Each string is encrypted under its own key: EncKey1 for the object name, EncKey2
                // for the parameter and EncKey3 for the user. The Insert, Update, Delete and
                // SelectSQLOut methods use the same pairing.
                eObjName = encryptMeg.Encrypt(Objname, midetor.Server.WFPWS_DataSource.EncKey1);
                eParam = encryptMeg.Encrypt(Param, midetor.Server.WFPWS_DataSource.EncKey2);
                eUsername = encryptMeg.Encrypt(UserName, midetor.Server.WFPWS_DataSource.EncKey3);
                // Statement kind 1 selects a query in the shared WTExecSQLSE call. Insert, Update
                // and Delete pass 2, 3 and 4 with otherwise identical arguments, and encryptcode1
                // and encryptcode2 fill the two key parameters.
                byte[] dsdata = this.myMIDETORDb.MIDETOR_SYS_WTExecSQLSE(1, eObjName, TaskID, eParam, eUsername,
                     midetor.Server.WFPWS_DataSource.encryptcode1, midetor.Server.WFPWS_DataSource.encryptcode2);
                if (dsdata != null)
                {
                    // DataCtrl.UnzipDataset turns the reply bytes back into a DataSet before they
                    // reach the caller.
                    DataSet ds = DataCtrl.UnzipDataset(dsdata);
                    return ds;
                }
                else
                {
                    // A null reply returns null with err still empty, so callers must check err to
                    // tell this case apart from a failure.
                    return null;
                }
            }
            catch (System.Net.Sockets.SocketException se)
            {
                // Every socket failure, including an unreachable host on the first call through a
                // new proxy, is reported with the single netError text instead of the exception's
                // own message.
                err = midetor.Server.WFPWS_DataSource.netError;
            }
            catch (System.ArgumentNullException anu)
            {
                // ArgumentNullException has its own handler here but ends up reported the same way
                // as the general case below.
                if (anu.InnerException != null)
                    err = anu.InnerException.Message;
                else
                    err = anu.Message;
            }
            catch (Exception e)
            {
                // Takes the inner exception's message when one exists, otherwise the exception's
                // own. The method then falls through to the final return null.
                if (e.InnerException != null)
                    err = e.InnerException.Message;
                else
                    err = e.Message;
            }
            return null;
        }

        /// <summary>
        /// 执行数据库INSERT语句【SQL语句来自数据库，节省网络开销】
        /// </summary>
        /// <param name="TaskID"></param>
        /// <param name="Param"></param>
        public DataSet MIDETOR_SYS_ExeWTInsertSQL(string Objname, int TaskID, string Param, string UserName, out string err)
        {
            //出现错误不能影响程序运行
            try
            {
                // Apart from statement kind 2 below and the lack of an ArgumentNullException
                // handler, this method follows the select method step for step.
                err = "";
                if (!this.checkisOpen(out err)) return null;
                string eObjName;
                string eParam;
                string eUsername;
                eObjName = encryptMeg.Encrypt(Objname, midetor.Server.WFPWS_DataSource.EncKey1);
                eParam = encryptMeg.Encrypt(Param, midetor.Server.WFPWS_DataSource.EncKey2);
                eUsername = encryptMeg.Encrypt(UserName, midetor.Server.WFPWS_DataSource.EncKey3);
                byte[] dsdata = this.myMIDETORDb.MIDETOR_SYS_WTExecSQLSE(2, eObjName, TaskID, eParam, eUsername,
                     midetor.Server.WFPWS_DataSource.encryptcode1, midetor.Server.WFPWS_DataSource.encryptcode2);
                if (dsdata != null)
                {
                    DataSet ds = DataCtrl.UnzipDataset(dsdata);
                    return ds;
                }
                else
                {
                    return null;
                }
            }
            catch (System.Net.Sockets.SocketException se)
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
        /// <summary>
        /// 执行数据库UPDATE语句【SQL语句来自数据库，节省网络开销】
        /// </summary>
        /// <param name="TaskID"></param>
        /// <param name="Param"></param>
        public DataSet MIDETOR_SYS_ExeWTUpdateSQL(string Objname, int TaskID, string Param, string UserName, out string err)
        {
            //出现错误不能影响程序运行
            try
            {
                // err is not cleared first here, but checkisOpen always assigns it, starting with
                // an empty string, so the out parameter is set on every path.
                if (!this.checkisOpen(out err)) return null;
                string eObjName;
                string eParam;
                string eUsername;
                eObjName = encryptMeg.Encrypt(Objname, midetor.Server.WFPWS_DataSource.EncKey1);
                eParam = encryptMeg.Encrypt(Param, midetor.Server.WFPWS_DataSource.EncKey2);
                eUsername = encryptMeg.Encrypt(UserName, midetor.Server.WFPWS_DataSource.EncKey3);
                // Kind 3 marks an update in the shared WTExecSQLSE call.
                byte[] dsdata = this.myMIDETORDb.MIDETOR_SYS_WTExecSQLSE(3, eObjName, TaskID, eParam, eUsername,
                     midetor.Server.WFPWS_DataSource.encryptcode1, midetor.Server.WFPWS_DataSource.encryptcode2);
                if (dsdata != null)
                {
                    DataSet ds = DataCtrl.UnzipDataset(dsdata);
                    return ds;
                }
                else
                {
                    return null;
                }
            }
            catch (System.Net.Sockets.SocketException se)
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
        /// <summary>
        /// 执行数据库DELETE语句【SQL语句来自数据库，节省网络开销】
        /// </summary>
        /// <param name="TaskID"></param>
        /// <param name="Param"></param>
        public DataSet MIDETOR_SYS_ExeWTDeleteSQL(string Objname, int TaskID, string Param, string UserName, out string err)
        {
            //出现错误不能影响程序运行
            try
            {
                if (!this.checkisOpen(out err)) return null;
                string eObjName;
                string eParam;
                string eUsername;
                eObjName = encryptMeg.Encrypt(Objname, midetor.Server.WFPWS_DataSource.EncKey1);
                eParam = encryptMeg.Encrypt(Param, midetor.Server.WFPWS_DataSource.EncKey2);
                eUsername = encryptMeg.Encrypt(UserName, midetor.Server.WFPWS_DataSource.EncKey3);
                // Kind 4 marks a delete in the shared WTExecSQLSE call.
                byte[] dsdata = this.myMIDETORDb.MIDETOR_SYS_WTExecSQLSE(4, eObjName, TaskID, eParam, eUsername,
                     midetor.Server.WFPWS_DataSource.encryptcode1, midetor.Server.WFPWS_DataSource.encryptcode2);
                if (dsdata != null)
                {
                    DataSet ds = DataCtrl.UnzipDataset(dsdata);
                    return ds;
                }
                else
                {
                    return null;
                }
            }
            catch (System.Net.Sockets.SocketException se)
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



        /// <summary>
        /// 由数据集生成Excel文件
        /// </summary>
        /// <param name="WorkAppID">应用ID</param>
        /// <param name="FilePath">文件路径</param>
        /// <param name="FileName">文件名</param>
        /// <param name="DS">数据集</param>
        /// <param name="UserName">登录人帐号</param>
        /// <param name="err">出现的错误</param>
        public bool MIDETOR_SYS_BuildExcel(int WorkAppID, string FilePath, string FileName, DataSet DS, string UserName, out string err)
        {
            // A false result returns before any remote call, with err holding checkisOpen's text.
            // From here on the check runs outside the try block.
            if (!this.checkisOpen(out err)) return false;
            try
            {
                // Unlike the statement methods, the arguments go to the CHK variant unencrypted,
                // including the whole DataSet; only the two encryptcode values are added.
                return this.myMIDETORDb.MIDETOR_SYS_BuildExcelCHK(WorkAppID, FilePath, FileName, DS, UserName,
                     midetor.Server.WFPWS_DataSource.encryptcode1, midetor.Server.WFPWS_DataSource.encryptcode2);
            }
            catch (System.Net.Sockets.SocketException se)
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
            return false;
        }
        /// <summary> 
        /// 数据表的内容存储过程
        /// </summary> 
        public void MIDETOR_SYS_SaveRecordStream(string UserName, int TaskID, string Worktable, byte[] MydsByte, out string err)
        {

            if (!this.checkisOpen(out err)) return;
            try
            {

                string eWorktable;
                string eUsername;
                // Only the table name and user are encrypted, with EncKey1 and EncKey3. The record
                // bytes are passed exactly as the caller gave them.
                eWorktable = encryptMeg.Encrypt(Worktable, midetor.Server.WFPWS_DataSource.EncKey1);
                eUsername = encryptMeg.Encrypt(UserName, midetor.Server.WFPWS_DataSource.EncKey3);
                this.myMIDETORDb.MIDETOR_SYS_SaveRecordStreamSE(eUsername, TaskID, eWorktable, MydsByte,
                     midetor.Server.WFPWS_DataSource.encryptcode1, midetor.Server.WFPWS_DataSource.encryptcode2);
            }
            catch (System.Net.Sockets.SocketException se)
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
        }

        /// <summary> 
        /// 查询数据表的内容存储过程
        /// </summary> 
        public DataSet MIDETOR_SYS_GetRecordStream(int TaskID, string WorkTable, out string err)
        {
            if (!this.checkisOpen(out err)) return null;
            try
            {

                DataSet ds;
                string eWorkTable;
                // The table name uses EncKey1, the same key SaveRecordStream uses for its table
                // name.
                eWorkTable = encryptMeg.Encrypt(WorkTable, midetor.Server.WFPWS_DataSource.EncKey1);
                byte[] MydsByte = this.myMIDETORDb.MIDETOR_SYS_GetRecordStreamSE(TaskID, eWorkTable,
                     midetor.Server.WFPWS_DataSource.encryptcode1, midetor.Server.WFPWS_DataSource.encryptcode2);
                if (MydsByte != null)
                {
                    // A null reply gives a null DataSet with an empty err, the same as a missing
                    // record from the caller's point of view.
                    ds = DataCtrl.UnzipDataset(MydsByte);
                    return ds;
                }
                else
                {
                    return null;
                }
            }
            catch (System.Net.Sockets.SocketException se)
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



        /// <summary>
        /// 上传压缩的文件流
        /// </summary>
        /// <param name="FileName">文件名</param>
        ///<param name="err">出现的错误</param>
        /// <returns>服务端返回的结果</returns>
        public string MIDETOR_SYS_Upload(byte[] ZipFileStream, string FileName, string FileExt, out string err)
        {
            if (!this.checkisOpen(out err)) return null;
            try
            {
                // The upload bytes, file name and extension are passed as given, and the server's
                // string is returned as is.
                return this.myMIDETORDb.MIDETOR_SYS_UploadCHK(ZipFileStream, FileName, FileExt,
                     midetor.Server.WFPWS_DataSource.encryptcode1, midetor.Server.WFPWS_DataSource.encryptcode2);
            }
            catch (System.Net.Sockets.SocketException se)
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

        /// <summary>
        /// 上传未压缩的文件流
        /// </summary>
        /// <param name="FileName">文件名</param>
        ///<param name="err">出现的错误</param>
        /// <returns>服务端返回的结果</returns>
        public string MIDETOR_SYS_UploadNZ(byte[] FileStream, string FileName, string FileExt, out string err)
        {
            if (!this.checkisOpen(out err)) return null;
            try
            {
                // Same steps as MIDETOR_SYS_Upload, but this calls the NZ server variant with the
                // caller's bytes.
                return this.myMIDETORDb.MIDETOR_SYS_UploadNZCHK(FileStream, FileName, FileExt,
                     midetor.Server.WFPWS_DataSource.encryptcode1, midetor.Server.WFPWS_DataSource.encryptcode2);
            }
            catch (System.Net.Sockets.SocketException se)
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

        /// <summary>
        /// 从数据库指定的文件流读取到文件并返回有文件的流，服器（本地）压缩文件一起发过来，接收端再解压
        /// </summary>
        /// <returns>解压后的文件字节流</returns>
        public byte[] MIDETOR_SYS_Download(string FileName, out string err)
        {
            if (!this.checkisOpen(out err)) return null;
            try
            {
                byte[] dsdata = this.myMIDETORDb.MIDETOR_SYS_DownloadCHK(FileName, midetor.Server.WFPWS_DataSource.encryptcode1, midetor.Server.WFPWS_DataSource.encryptcode2);
                if (dsdata != null)
                {
                    // The reply is unpacked with DataCtrl.UnzipByte, so callers receive the file
                    // bytes rather than the transfer form.
                    return DataCtrl.UnzipByte(dsdata);
                }
                else
                {
                    return null;
                }
            }
            catch (System.Net.Sockets.SocketException se)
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
        /// <summary>
        /// 从数据库指定的文件流读取到文件并返回有文件的流，未压缩
        /// </summary>
        /// <returns>文件字节流</returns>
        public byte[] MIDETOR_SYS_DownloadNZ(string FileName, out string err)
        {
            if (!this.checkisOpen(out err)) return null;
            try
            {
                byte[] dsdata = this.myMIDETORDb.MIDETOR_SYS_DownloadNZCHK(FileName,
                     midetor.Server.WFPWS_DataSource.encryptcode1, midetor.Server.WFPWS_DataSource.encryptcode2);
                // Both branches return the same value: the NZ bytes are handed back unchanged,
                // with no unpacking.
                if (dsdata != null)
                {
                    return dsdata;
                }
                else
                {
                    return null;
                }
            }
            catch (System.Net.Sockets.SocketException se)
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


        /// <summary>
        /// 执行字节流的SQL语句，包括程序自动生成（2列和3列的）的 ADD ／EDIT／VIEW 语句，业务处理程序自需调用
        /// </summary>
        /// <param name="argsBts">执行字节流的SQL语句</param>
        public byte[] MIDETOR_SYS_BytesSQL(byte[] argsBts)
        {
            string err = "";
            // This is the only server call with no try block and no err output. A missing proxy
            // returns null with checkisOpen's message dropped, and any exception from the remote
            // call reaches the caller.
            if (!this.checkisOpen(out err)) return null;
            byte[] dsdata = this.myMIDETORDb.MIDETOR_SYS_BytesSQL(argsBts);
            return dsdata;
        }


        /// <summary>
        /// 实现从图片到数据库图片的上传
        /// </summary>
        /// <param name="FileName">文件名</param>
        /// <param name="TableName">数据库</param>
        /// <param name="FieldName">列名</param>
        /// <param name="Objid">文件的ID</param>
        /// <param name="UserName">用户名</param>
        /// <param name="err">出现的错误</param>
        public void MIDETOR_SYS_FileToDBStream(string FileName, string TableName, string FieldName, int Objid,
            string UserName, out string err)
        {
            if (!this.checkisOpen(out err)) return;
            try
            {
                // All arguments pass through unencrypted to the CHK variant. Only err comes back
                // to the caller.
                this.myMIDETORDb.MIDETOR_SYS_FileToDBStreamCHK(FileName, TableName, FieldName, Objid, UserName,
                    midetor.Server.WFPWS_DataSource.encryptcode1, midetor.Server.WFPWS_DataSource.encryptcode2);
            }
            catch (System.Net.Sockets.SocketException se)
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
        }

        /// <summary>
        /// 得到从数据库图片到到下载到WebService 端的流再回传回来
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <param name="FieldName">列名</param>
        /// <param name="FileName">文件名</param>
        /// <param name="Objid">指定文件ID</param>
        /// <param name="UserName">用户名称</param>
        ///<param name="MydsByte">当前Control压缩的的字节流表格XML</param>
        /// <param name="err">出现的错误</param>
        /// <returns>下载的文件路径</returns>
        public string MIDETOR_SYS_DBStreamToFile(string TableName, string FieldName, string FileName, int Objid,
            string UserName, byte[] MydsByte, out string err)
        {
            if (!this.checkisOpen(out err)) return null;
            try
            {
                // Returns the server's string as is. A null result comes from either a missing
                // proxy or a caught exception, and err tells which.
                return this.myMIDETORDb.MIDETOR_SYS_DBStreamToFileCHK(TableName, FieldName, FileName, Objid, UserName, MydsByte,
                    midetor.Server.WFPWS_DataSource.encryptcode1, midetor.Server.WFPWS_DataSource.encryptcode2);
            }
            catch (System.Net.Sockets.SocketException se)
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
        /// <summary>
        /// 按模板批量下载
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="FieldName"></param>
        /// <param name="FileName"></param>
        /// <param name="Objid"></param>
        /// <param name="UserName"></param>
        /// <param name="MydsByte"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        public string MIDETOR_SYS_ModelToFile(string ModelFileName, string TableName, string FieldName, string FileName, int Objid,
            string UserName, byte[] MydsByte, out string err)
        {
            if (!this.checkisOpen(out err)) return null;
            try
            {
                // Same pattern as DBStreamToFile, with the template file name added in front of
                // the other arguments.
                return this.myMIDETORDb.MIDETOR_SYS_ModelToFileCHK(ModelFileName, TableName, FieldName, FileName, Objid, UserName, MydsByte,
                            midetor.Server.WFPWS_DataSource.encryptcode1, midetor.Server.WFPWS_DataSource.encryptcode2);
            }
            catch (System.Net.Sockets.SocketException se)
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

        /// <summary>
        /// 执行WITED包，传回数据【SQL语句来自数据库，节省网络开销】
        /// </summary>
        /// <param name="Objname">表名</param>
        /// <param name="TaskID">要调动的过程</param>
        /// <param name="Param">参数</param>
        /// <param name="UserName">用户名</param>
        /// <param name="updata">上传数据</param>
        /// <param name="err">输出错误信息</param>
        /// <returns></returns>
        public DataSet MIDETOR_SYS_ExeWTSelectSQLOut(string Objname, int TaskID, string Param, string UserName, byte[] updata, out string err)
        {
            if (!this.checkisOpen(out err)) return null;
            try
            {
                string eObjName;
                string eParam;
                string eUsername;
                // Uses the same encryption pairing as the statement methods. The call goes to
                // ExeWTSelectSQLOutSE, and the updata bytes are sent unencrypted.
                eObjName = encryptMeg.Encrypt(Objname, midetor.Server.WFPWS_DataSource.EncKey1);
                eParam = encryptMeg.Encrypt(Param, midetor.Server.WFPWS_DataSource.EncKey2);
                eUsername = encryptMeg.Encrypt(UserName, midetor.Server.WFPWS_DataSource.EncKey3);
                byte[] dsdata = this.myMIDETORDb.MIDETOR_SYS_ExeWTSelectSQLOutSE(eObjName, TaskID, eParam,
                    eUsername, updata, midetor.Server.WFPWS_DataSource.encryptcode1, midetor.Server.WFPWS_DataSource.encryptcode2);
                // A null reply falls through to the final return null with err left empty.
                if (dsdata != null)
                {
                    return DataCtrl.UnzipDataset(dsdata);
                }
            }
            catch (System.Net.Sockets.SocketException se)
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

        public DataSet MIDETOR_SYS_WFInport(byte[] dsdata, string username, out string err)
        {
            if (!this.checkisOpen(out err)) return null;
            try
            {

                // encryptcode1 and encryptcode2 fill the server's encrypt and strkey parameters.
                // The data bytes and user name are sent unencrypted.
                byte[] retbyt = this.myMIDETORDb.MIDETOR_SYS_WFInport(dsdata, username, midetor.Server.WFPWS_DataSource.encryptcode1, midetor.Server.WFPWS_DataSource.encryptcode2);
                if (retbyt != null)
                {
                    return DataCtrl.UnzipDataset(retbyt);
                }
                else
                {
                    return null;
                }
            }
            catch (System.Net.Sockets.SocketException se)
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

        /// <summary>
        /// 执行新的统一方式数据库META包，传回数据【SQL语句来自数据库，节省网络开销】
        /// </summary>
        /// <param name="SqlType">SQL类型</param>
        /// <param name="Param">参数，以'|'分档，第一段为SQL语句, 第二段开始为执行的参数</param>
        /// <param name="WordKey1">sql语句查询的表名</param>
        /// <param name="WordKey2">方法的参数</param>
        /// <param name="WordKey3">查询条件</param>
        /// <param name="UserName">用户名</param>
        /// <param name="err">输出错误信息</param>
        /// <returns></returns>
        public DataSet MIDETOR_SYS_ExeWTRunSQL(string SqlType, string Param, string WordKey1, string WordKey2, string WordKey3, string UserName, out string err)
        {
            try
            {
                err = "";
                if (!this.checkisOpen(out err)) return null;
                string eWordKey1;
                string eWordKey2;
                string eWordKey3;
                string eUsername;
                // WordKey3 and UserName are both encrypted with EncKey3, while SqlType and Param
                // are sent in plain form.
                eWordKey1 = encryptMeg.Encrypt(WordKey1, midetor.Server.WFPWS_DataSource.EncKey1);
                eWordKey2 = encryptMeg.Encrypt(WordKey2, midetor.Server.WFPWS_DataSource.EncKey2);
                eWordKey3 = encryptMeg.Encrypt(WordKey3, midetor.Server.WFPWS_DataSource.EncKey3);
                eUsername = encryptMeg.Encrypt(UserName, midetor.Server.WFPWS_DataSource.EncKey3);
                byte[] dsdata = this.myMIDETORDb.MIDETOR_SYS_ExeWTRunSQLSE(SqlType, Param, eWordKey1, eWordKey2, eWordKey3, eUsername,
                     midetor.Server.WFPWS_DataSource.encryptcode1, midetor.Server.WFPWS_DataSource.encryptcode2);
                if (dsdata != null)
                {
                    DataSet ds = DataCtrl.UnzipDataset(dsdata);
                    return ds;
                }
                else
                {
                    return null;
                }
            }
            catch (System.Net.Sockets.SocketException se)
            {
                err = midetor.Server.WFPWS_DataSource.netError;
            }
            catch (System.ArgumentNullException anu)
            {
                if (anu.InnerException != null)
                    err = anu.InnerException.Message;
                else
                    err = anu.Message;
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
        /// <summary>
        /// 得以IP地址
        /// </summary>
        /// <returns>客户端IP地址</returns>
        public string internal_clientIP(string key1, out string err)
        {
            if (!this.checkisOpen(out err)) return null;
            try
            {
                err = "";
                // key1 is passed through unchanged. err is reset to empty before the call even
                // though checkisOpen already did so.
                return this.myMIDETORDb.internal_clientIP(key1);
            }
            catch (System.Net.Sockets.SocketException se)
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
        /// <summary>
        /// 放弃不用的资源
        /// </summary>
        public void Abort()
        {

        }
        /// <summary> 
        /// 释放内存处理
        /// </summary> 
        public void Dispose()
        {
            // Only forces a garbage collection. The proxy in myMIDETORDb stays assigned, so the
            // object can still make calls afterwards.
            GC.Collect();
        }
        /// <summary>
        /// 类的构造函数
        /// </summary>
        public MIDETORDataRemoting()
        {
        }
    }
}
