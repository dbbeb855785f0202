/*
 * Wraps a .NET Remoting proxy to a WFPWS_DataSource object on a server, so that callers can query,
 * change and transfer data and files there without handling network exceptions themselves. Setting
 * ServerUrl normalizes the address into a tcp URL on port 8080 that ends in WFPWS_DataSource.asmx,
 * and clears the proxy. checkisOpen runs at the start of each data or file operation; it creates
 * the proxy from that address when none exists and keeps it for later calls. Each operation
 * forwards its arguments plus WFPWS_DataSource.encryptcode1 and encryptcode2 to the matching
 * remote method. Compressed byte replies are unzipped with MIDETORPublic.DataCtrl, and failures
 * are reported through the out err string while the method returns null, false or nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using zendazo.Server;
using System.Data.SqlClient;
using System.Data.SQLite;

namespace MIDETORDataSource
{
    /// <summary>
    /// 远程对数据库操作(远程作用是操作服务端数据库)
    /// </summary>
    public class MIDETORDataRemoting : IPubDataSource, IDisposable
    {
        //行动计划书数据库服务地址
        private string _ServerUrl;
        /// <summary>
        /// Setting this drops the current proxy, so the next call reconnects to the new address.
        /// </summary>
        public string ServerUrl
        {
            get { return _ServerUrl; }
            set
            {
                // The old proxy points at the old address, so it must not be reused.
                myMIDETORDb = null;
                // The raw value is stored first, so a null or empty address is kept as given. In
                // that case opencn creates no proxy, and every operation returns its failure value
                // with err left empty.
                _ServerUrl = value;
                if (!string.IsNullOrEmpty(value))
                {
                    // Only surrounding white space is removed. The trimmed text is what the
                    // following steps turn into _ServerUrl.
                    value = value.Trim();
                    if (value.Length >= 7 && string.Compare(value.Substring(0, 7), "http://", true) == 0)
                    {
                        value = value.Remove(0, 7);
                    }
                    if (value.Length >= 6 && string.Compare(value.Substring(0, 6), "tcp://", true) == 0)
                    {
                        _ServerUrl = value;
                    }
                    else
                    {
                        // Remoting needs the tcp scheme, so any other input is treated as a bare
                        // host.
                        _ServerUrl = "tcp://" + value;
                    }
                    if (_ServerUrl.IndexOf(":", 6) > 0)
                    {
                        _ServerUrl = _ServerUrl.Substring(0, _ServerUrl.IndexOf(":", 6));
                    }
                    // Drops any path left after the host.
                    if (_ServerUrl.IndexOf("/", 6) > 0)
                    {
                        _ServerUrl = _ServerUrl.Substring(0, _ServerUrl.IndexOf("/", 6));
                    }
                    // At this point the host has neither a port nor a path, so this branch always
                    // runs and adds port 8080.
                    if (!_ServerUrl.Remove(0, 6).Contains(":"))
                    {
                        //修改http //:*协议为 8080接口
                        if (_ServerUrl.Substring(_ServerUrl.Length - 1, 1) == "/")
                        {
                            _ServerUrl = _ServerUrl.Remove(_ServerUrl.Length - 1, 1) + ":" + 8080;
                        }
                        else
                        {
                            _ServerUrl = _ServerUrl + ":" + 8080;
                        }
                    }

                    // The address now ends in :8080. The 21-character window checked below stops
                    // one character short of the end, so it never equals WFPWS_DataSource.asmx,
                    // and every branch here appends the service name.
                    if (_ServerUrl.Length > 21)
                    {
                        //已经包含接口不需再修改
                        if (string.Compare(_ServerUrl.Substring(_ServerUrl.Length - 22, 21), "WFPWS_DataSource.asmx", true) != 0)
                        {
                            //为本系统接口
                            if (_ServerUrl.Substring(_ServerUrl.Length - 1, 1) == "/")
                            {
                                _ServerUrl = _ServerUrl + "WFPWS_DataSource.asmx";
                            }
                            else
                            {
                                _ServerUrl = _ServerUrl + "/WFPWS_DataSource.asmx";
                            }
                        }
                        else
                        {
                            //已经包含接口不需再修改
                        }
                    }
                    else
                    {
                        //长度不够为本系统接口
                        if (_ServerUrl.Substring(_ServerUrl.Length - 1, 1) == "/")
                        {
                            _ServerUrl = _ServerUrl + "WFPWS_DataSource.asmx";
                        }
                        else
                        {
                            _ServerUrl = _ServerUrl + "/WFPWS_DataSource.asmx";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 打开远程数据库连接
        /// </summary>
        private void opencn()
        {
            // Called only from checkisOpen, when there is no proxy yet.
            if (!string.IsNullOrEmpty(_ServerUrl))
            {
                // Activator.GetObject builds a client proxy for the address without contacting the
                // server. A wrong or unreachable address therefore shows up only when a remote
                // method is called.
                myMIDETORDb = (MIDETORRemoting.WFPWS_DataSource)Activator.GetObject(typeof(MIDETORRemoting.WFPWS_DataSource), _ServerUrl);
            }
            else
            {
                myMIDETORDb = null;
            }
        }
        /// <summary>
        /// 判断 服务端是否打开
        /// </summary>
        /// <param name="err">是否有报错信息</param>
        /// <returns>true 连接成功，false连接失败</returns>
        private bool checkisOpen(out string err)
        {
            try
            {
                err = "";
                // The proxy is built once and then reused by later operations until ServerUrl is
                // set again.
                if (myMIDETORDb == null)
                {
                    this.opencn();
                }

            }
            catch (System.Threading.ThreadAbortException ee)
            {
                // The runtime raises a ThreadAbortException again at the end of this catch, so in
                // that case no result is returned.
                err = ee.Message;
            }
            catch (System.Exception ee)
            {
                // The full base exception is put into err to help with diagnosis.
                err = ee.Message + ee.Source + ee.GetBaseException().ToString();
            }

            // This is checked after the try, so a failed open leaves the method returning false.
            if (myMIDETORDb != null)
            {
                return true;
            }
            else
            {
                // Every caller returns its failure value at once on false and passes on the err
                // set here.
                return false;
            }
        }

        //数据库服务端WebServices
        MIDETORRemoting.WFPWS_DataSource myMIDETORDb;


        /// <summary>
        /// 执行远程服务端Select 语句中反馈数据集
        /// </summary>
        /// <param name="Objname">后缀名为 IFECheckerTemplateFileName</param>
        /// <param name="TaskID">任务ID上传到服务端存储</param>
        /// <param name="Param">无意义</param>
        /// <param name="UserName">上传下载目的操作人</param>
        /// <param name="err">是否有报错信息</param>
        public DataSet MIDETOR_SYS_ExeWTSelectSQL(string Objname, int TaskID, string Param, string UserName, out string err)
        {
            try
            {
                // err must be assigned before any return. checkisOpen then overwrites it.
                err = "";



                //判断服务端是否打开

                if (!checkisOpen(out err)) { return null; }
                // The server sends the DataSet compressed as bytes. A null reply returns null with
                // err still empty, so a null result with an empty err means the server sent no
                // data.
                Byte[] bytData = myMIDETORDb.MIDETOR_SYS_ExeWTSelectSQLCHK(Objname, TaskID, Param, UserName, WFPWS_DataSource.encryptcode1, WFPWS_DataSource.encryptcode2);
                if (bytData != null)
                {
                    DataSet myds = MIDETORPublic.DataCtrl.UnzipDataset(bytData);
                    return myds;
                }
                else
                {
                    return null;
                }

            }
            catch (System.Net.Sockets.SocketException)
            {
                // Socket failures are reported with one fixed network message instead of the raw
                // text.
                err = WFPWS_DataSource.netError;
            }
            catch (ArgumentNullException ee)
            {
                // The inner exception's message is preferred because remoting wraps server errors.
                if (ee.InnerException != null)
                { err = ee.InnerException.Message; }
                else
                { err = ee.Message; }
            }
            catch (System.Exception ee)
            {
                if (ee.InnerException != null)
                { err = ee.InnerException.Message; }
                else
                { err = ee.Message; }
            }

            // Reached only after one of the catches has set err.
            return null;
        }

        /// <summary>
        /// 执行远程服务端Insert 语句中反馈数据集
        /// </summary>
        /// <param name="Objname">表名</param>
        /// <param name="TaskID">任务ID上传到服务端存储</param>
        /// <param name="Param">插入参数</param>
        /// <param name="UserName">上传下载目的操作人</param>
        /// <param name="err">是否有报错信息</param>
        public DataSet MIDETOR_SYS_ExeWTInsertSQL(string Objname, int TaskID, string Param, string UserName, out string err)
        {
            try
            {
                err = "";



                //判断服务端是否打开

                if (!checkisOpen(out err)) { return null; }
                // The reply is a compressed DataSet, unpacked the same way as a select result; a
                // null reply returns null with err left empty.
                Byte[] bytData = myMIDETORDb.MIDETOR_SYS_ExeWTInsertSQLCHK(Objname, TaskID, Param, UserName, WFPWS_DataSource.encryptcode1, WFPWS_DataSource.encryptcode2);
                if (bytData != null)
                {
                    DataSet myds = MIDETORPublic.DataCtrl.UnzipDataset(bytData);
                    return myds;
                }
                else
                {
                    return null;
                }

            }
            catch (System.Net.Sockets.SocketException)
            {
                err = WFPWS_DataSource.netError;
            }
            catch (System.Exception ee)
            {
                // ArgumentNullException has no branch of its own here, as it does in the select
                // method, but this branch reports it the same way.
                if (ee.InnerException != null) err = ee.InnerException.Message; else err = ee.Message;
            }

            return null;
        }

        /// <summary>
        /// 执行远程服务端Update 语句中反馈数据集
        /// </summary>
        /// <param name="Objname">表名</param>
        /// <param name="TaskID">任务ID上传到服务端存储</param>
        /// <param name="Param">更新参数</param>
        /// <param name="UserName">上传下载目的操作人</param>
        /// <param name="err">是否有报错信息</param>
        public DataSet MIDETOR_SYS_ExeWTUpdateSQL(string Objname, int TaskID, string Param, string UserName, out string err)
        {
            // err is not preset here. checkisOpen assigns it on every path before anything can
            // throw, which meets the out rule and leaves err empty on success.
            try
            {
                //判断服务端是否打开

                if (!checkisOpen(out err)) { return null; }
                Byte[] bytData = myMIDETORDb.MIDETOR_SYS_ExeWTUpdateSQLCHK(Objname, TaskID, Param, UserName, WFPWS_DataSource.encryptcode1, WFPWS_DataSource.encryptcode2);
                if (bytData != null)
                {
                    DataSet myds = MIDETORPublic.DataCtrl.UnzipDataset(bytData);
                    return myds;
                }
                else
                {
                    return null;
                }

            }
            catch (System.Net.Sockets.SocketException)
            {
                err = WFPWS_DataSource.netError;
            }
            catch (System.Exception ee)
            {
                if (ee.InnerException != null) err = ee.InnerException.Message; else err = ee.Message;
            }

            return null;
        }

        /// <summary>
        /// 执行远程服务端Delete 语句中反馈数据集
        /// </summary>
        /// <param name="Objname">表名</param>
        /// <param name="TaskID">任务ID上传到服务端存储</param>
        /// <param name="Param">删除参数</param>
        /// <param name="UserName">上传下载目的操作人</param>
        /// <param name="err">是否有报错信息</param>
        public DataSet MIDETOR_SYS_ExeWTDeleteSQL(string Objname, int TaskID, string Param, string UserName, out string err)
        {
            try
            {
                //判断服务端是否打开

                if (!checkisOpen(out err)) { return null; }
                // Same flow as the update method, calling the delete operation on the server.
                Byte[] bytData = myMIDETORDb.MIDETOR_SYS_ExeWTDeleteSQLCHK(Objname, TaskID, Param, UserName, WFPWS_DataSource.encryptcode1, WFPWS_DataSource.encryptcode2);
                if (bytData != null)
                {
                    DataSet myds = MIDETORPublic.DataCtrl.UnzipDataset(bytData);
                    return myds;
                }
                else
                {
                    return null;
                }

            }
            catch (System.Net.Sockets.SocketException)
            {
                err = WFPWS_DataSource.netError;
            }
            catch (System.Exception ee)
            {
                if (ee.InnerException != null) err = ee.InnerException.Message; else err = ee.Message;
            }

            return null;
        }

        /// <summary>
        /// 远程服务端根据系统数据集生成Excel
        /// </summary>
        /// <param name="WorkAppID">生成Excel模板ID</param>
        /// <param name="FilePath">生成到文件指定路径</param>
        /// <param name="FileName">生成的文件名</param>
        /// <param name="DS">数据集</param>
        /// <param name="UserName">操作者名</param>
        /// <param name="err">是否有报错信息</param>
        public bool MIDETOR_SYS_BuildExcel(int WorkAppID, string FilePath, string FileName, DataSet DS, string UserName, out string err)
        {
            // This check is outside the try, so any exception from opening is already turned into
            // err inside checkisOpen.
            if (!checkisOpen(out err)) return false;
            try
            {
                // The DataSet goes to the server as is, without zipping, and the server's bool is
                // returned directly. A false from the server leaves err empty; only a caught
                // exception fills err.
                return myMIDETORDb.MIDETOR_SYS_BuildExcelCHK(WorkAppID, FilePath, FileName, DS, UserName, WFPWS_DataSource.encryptcode1, WFPWS_DataSource.encryptcode2);
            }
            catch (System.Net.Sockets.SocketException)
            {
                err = WFPWS_DataSource.netError;
            }
            catch (System.Exception ee)
            {
                if (ee.InnerException != null) err = ee.InnerException.Message; else err = ee.Message;
            }

            return false;


        }

        /// <summary>
        /// 保存记录操作流程数据库
        /// </summary>
        /// <param name="UserName">记录日志操作者</param>
        /// <param name="TaskID">日志操作任务号</param>
        /// <param name="Worktable">日志操作表</param>
        /// <param name="MydsByte">保存数据流</param>
        /// <param name="err">是否有报错信息</param>
        public void MIDETOR_SYS_SaveRecordStream(string UserName, int TaskID, string Worktable, byte[] MydsByte, out string err)
        {
            // This method returns nothing, so success shows only as an empty err after the call.
            if (!checkisOpen(out err)) { return; }
            try
            {
                // MydsByte is forwarded unchanged; nothing is compressed on this side.
                myMIDETORDb.MIDETOR_SYS_SaveRecordStreamCHK(UserName, TaskID, Worktable, MydsByte, WFPWS_DataSource.encryptcode1, WFPWS_DataSource.encryptcode2);
            }
            catch (System.Net.Sockets.SocketException)
            {
                err = WFPWS_DataSource.netError;
            }
            catch (System.Exception ee)
            {
                if (ee.InnerException != null) err = ee.InnerException.Message; else err = ee.Message;
            }
            return;

        }

        /// <summary>
        /// 获取服务端记录流程数据集
        /// </summary>
        /// <param name="TaskID">如果指定任务特定取值 0=全表</param>
        /// <param name="WorkTable">任务取值表 空=默认 WORKFLOW </param>
        /// <param name="err">是否有报错信息</param>
        public DataSet MIDETOR_SYS_GetRecordStream(int TaskID, string WorkTable, out string err)
        {
            if (!checkisOpen(out err)) return null;
            try
            {
                // The reply is unzipped into a DataSet, as in the SQL calls.
                Byte[] bytData = myMIDETORDb.MIDETOR_SYS_GetRecordStreamCHK(TaskID, WorkTable, WFPWS_DataSource.encryptcode1, WFPWS_DataSource.encryptcode2);
                if (bytData != null)
                {
                    DataSet myds = MIDETORPublic.DataCtrl.UnzipDataset(bytData);
                    return myds;
                }
                else
                {
                    return null;

                }
            }
            catch (System.Net.Sockets.SocketException)
            {
                err = WFPWS_DataSource.netError;
            }
            catch (System.Exception ee)
            {
                if (ee.InnerException != null) err = ee.InnerException.Message; else err = ee.Message;
            }

            return null;
        }

        /// <summary>
        /// 上传文件到服务端指定目录
        /// </summary>
        /// <param name="ZipFileStream">上传压缩文件流</param>
        /// <param name="FileName">保存文件名</param>
        /// <param name="FileExt">文件扩展名</param>
        /// <param name="err">是否有报错信息</param>
        public string MIDETOR_SYS_Upload(byte[] ZipFileStream, string FileName, string FileExt, out string err)
        {
            if (!checkisOpen(out err)) return null;

            try
            {
                // The server's string is returned unchanged. Null also comes back when no proxy
                // could be made or an exception was caught.
                return myMIDETORDb.MIDETOR_SYS_UploadCHK(ZipFileStream, FileName, FileExt, WFPWS_DataSource.encryptcode1, WFPWS_DataSource.encryptcode2);
            }
            catch (System.Net.Sockets.SocketException)
            {
                err = WFPWS_DataSource.netError;
            }
            catch (System.Exception ee)
            {
                if (ee.InnerException != null) err = ee.InnerException.Message; else err = ee.Message;
            }

            return null;
        }
        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="FileName">文件名称</param>
        /// <param name="err">是否有报错信息</param>
        public byte[] MIDETOR_SYS_Download(string FileName, out string err)
        {
            if (!checkisOpen(out err)) return null;
            try
            {
                Byte[] bytData = myMIDETORDb.MIDETOR_SYS_DownloadCHK(FileName, WFPWS_DataSource.encryptcode1, WFPWS_DataSource.encryptcode2);
                if (bytData != null)
                {
                    // UnzipByte is used here instead of UnzipDataset, so the caller gets plain
                    // file bytes, not a DataSet.
                    Byte[] bytData1 = MIDETORPublic.DataCtrl.UnzipByte(bytData);
                    return bytData1;
                }
                else
                {
                    return null;
                }
            }
            catch (System.Net.Sockets.SocketException)
            {
                err = WFPWS_DataSource.netError;
            }
            catch (System.Exception ee)
            {
                if (ee.InnerException != null) err = ee.InnerException.Message; else err = ee.Message;
            }

            return null;
        }

        /// <summary>
        /// 存储文件到数据库流
        /// </summary>
        /// <param name="FileName">文件全路径</param>
        /// <param name="TableName">文件数据库表</param>
        /// <param name="FieldName">数据文件流字段</param>
        /// <param name="Objid">文件表ID</param>
        /// <param name="UserName">操作人</param>
        /// <param name="err">是否有报错信息</param>
        public void MIDETOR_SYS_FileToDBStream(string FileName, string TableName, string FieldName, int Objid, string UserName, out string err)
        {
            if (!checkisOpen(out err)) { return; }
            try
            {
                // Only the FileName string is sent; no file is read on this side.
                myMIDETORDb.MIDETOR_SYS_FileToDBStreamCHK(FileName, TableName, FieldName, Objid, UserName, WFPWS_DataSource.encryptcode1, WFPWS_DataSource.encryptcode2);
            }
            catch (System.Net.Sockets.SocketException)
            {
                err = WFPWS_DataSource.netError;
            }
            catch (System.Exception ee)
            {
                if (ee.InnerException != null) err = ee.InnerException.Message; else err = ee.Message;
            }

            return;

        }
        /// <summary>
        /// 存储数据库流到文件
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <param name="FieldName">字段名</param>
        /// <param name="FileName">文件目录</param>
        /// <param name="Objid">产生随机名</param>
        /// <param name="UserName">操作人</param>
        /// <param name="MydsByte">文件数据流</param>
        /// <param name="err">是否有报错信息</param>
        public string MIDETOR_SYS_DBStreamToFile(string TableName, string FieldName, string FileName, int Objid, string UserName, byte[] MydsByte, out string err)
        {
            if (!checkisOpen(out err)) return null;
            try
            {
                // MydsByte is sent without compression, and the server's string reply is returned
                // as is.
                return myMIDETORDb.MIDETOR_SYS_DBStreamToFileCHK(TableName, FieldName, FileName, Objid, UserName, MydsByte, WFPWS_DataSource.encryptcode1, WFPWS_DataSource.encryptcode2);
            }
            catch (System.Net.Sockets.SocketException)
            {
                err = WFPWS_DataSource.netError;
            }
            catch (System.Exception ee)
            {
                if (ee.InnerException != null) err = ee.InnerException.Message; else err = ee.Message;
            }

            return null;
        }

        /// <summary>
        /// 生成模板文件到流程文件目录中
        /// </summary>
        /// <param name="ModelFileName">模板文件名</param>
        /// <param name="TableName">表名</param>
        /// <param name="FieldName">字段名</param>
        /// <param name="FileName">文件目录</param>
        /// <param name="Objid">产生随机名, 模板类型名</param>
        /// <param name="UserName">操作人</param>
        /// <param name="MydsByte">数据集流文件</param>
        /// <param name="err">是否有报错信息</param>
        public string MIDETOR_SYS_ModelToFile(string ModelFileName, string TableName, string FieldName, string FileName, int Objid, string UserName, byte[] MydsByte, out string err)
        {
            if (!checkisOpen(out err)) return null;
            try
            {
                // Same call shape as the stream-to-file method, with the template file name sent
                // first.
                return myMIDETORDb.MIDETOR_SYS_ModelToFileCHK(ModelFileName, TableName, FieldName, FileName, Objid, UserName, MydsByte, WFPWS_DataSource.encryptcode1, WFPWS_DataSource.encryptcode2);
            }
            catch (System.Net.Sockets.SocketException)
            {
                err = WFPWS_DataSource.netError;
            }
            catch (System.Exception ee)
            {
                if (ee.InnerException != null) err = ee.InnerException.Message; else err = ee.Message;
            }
            return null;
        }

        /// <summary>
        /// 服务端业务中执行多表、带参数、已知表结构的超级聚合查询语句
        /// </summary>
        /// <param name="Objname">后缀名为 IFECheckerTemplateFileName</param>
        /// <param name="TaskID">任务ID上传到服务端存储</param>
        /// <param name="Param">参数</param>
        /// <param name="UserName">操作人</param>
        /// <param name="updata">上传数据集</param>
        /// <param name="err">是否有报错信息</param>
        public DataSet MIDETOR_SYS_ExeWTSelectSQLOut(string Objname, int TaskID, string Param, string UserName, byte[] updata, out string err)
        {
            if (!checkisOpen(out err)) return null;
            try
            {
                // updata is sent as the given bytes; only the reply is unzipped.
                Byte[] bytData = myMIDETORDb.MIDETOR_SYS_ExeWTSelectSQLOutCHK(Objname, TaskID, Param, UserName, updata, WFPWS_DataSource.encryptcode1, WFPWS_DataSource.encryptcode2);
                if (bytData != null)
                {
                    DataSet myds = MIDETORPublic.DataCtrl.UnzipDataset(bytData);
                    return myds;
                }
                else
                {
                    return null;
                }
            }
            catch (System.Net.Sockets.SocketException)
            {
                err = WFPWS_DataSource.netError;
            }
            catch (System.Exception ee)
            {
                if (ee.InnerException != null) err = ee.InnerException.Message; else err = ee.Message;
            }

            return null;
        }

        /// <summary>
        /// 服务端业务中执行多表、带参数、已知表结构的超级聚合查询语句
        /// </summary>
        /// <param name="Objname">后缀名为 IFECheckerTemplateFileName</param>
        /// <param name="TaskID">任务ID上传到服务端存储</param>
        /// <param name="Param">参数</param>
        /// <param name="UserName">操作人</param>
        /// <param name="updata">上传数据集</param>
        /// <param name="err">是否有报错信息</param>
        public DataSet MIDETOR_SYS_ExeWTSelectSQLOut(string Objname, int TaskID, string Param, string UserName, DataSet updata, out string err)
        {
            if (!checkisOpen(out err)) return null;
            try
            {
                // This overload passes and receives DataSet objects directly, so nothing is zipped
                // or unzipped on this side. When updata is a byte array, the overload above is
                // chosen instead.
                DataSet DS = myMIDETORDb.MIDETOR_SYS_ExeWTSelectSQLOutCHK(Objname, TaskID, Param, UserName, updata, WFPWS_DataSource.encryptcode1, WFPWS_DataSource.encryptcode2);
                return DS;
            }
            catch (System.Net.Sockets.SocketException)
            {
                err = WFPWS_DataSource.netError;
            }
            catch (System.Exception ee)
            {
                if (ee.InnerException != null) err = ee.InnerException.Message; else err = ee.Message;
            }

            return null;
        }

        /// <summary>
        /// 导入流程文件,返回流程名称和描述
        /// </summary>
        /// <param name="dsdata">上传数据流</param>
        /// <param name="username">操作人</param>
        /// <param name="err">是否有报错信息</param>
        public DataSet MIDETOR_SYS_WFInport(byte[] dsdata, string username, out string err)
        {
            if (!checkisOpen(out err)) return null;
            try
            {
                // Unlike the other calls, this remote method name has no CHK suffix; its reply is
                // unzipped like the SQL results.
                Byte[] bytData = myMIDETORDb.MIDETOR_SYS_WFInport(dsdata, username, WFPWS_DataSource.encryptcode1, WFPWS_DataSource.encryptcode2);
                if (bytData != null)
                {
                    DataSet myds = MIDETORPublic.DataCtrl.UnzipDataset(bytData);
                    return myds;
                }
                else
                {
                    return null;
                }
            }
            catch (System.Net.Sockets.SocketException)
            {
                err = WFPWS_DataSource.netError;
            }
            catch (System.Exception ee)
            {
                if (ee.InnerException != null) err = ee.InnerException.Message; else err = ee.Message;
            }

            return null;


        }

        /// <summary>
        /// 终止
        /// </summary>
        public void Abort()
        {
        }

        /// <summary>
        /// 销毁
        /// </summary>
        public void Dispose()
        {
            // Only forces a collection. The proxy and the address are left as they are.
            GC.Collect();
        }
    }
}
