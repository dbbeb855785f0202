/*
 * Declares the client data-source contract. It covers file upload and download, Excel building,
 * saving and loading record streams, and select, insert, update, delete and generic SQL calls
 * keyed by object name, task ID and a parameter string. Query calls return a DataSet. Nearly every
 * call also returns a string through out err; MIDETOR_SYS_BytesSQL, Abort and Dispose have no such
 * parameter.
 */
using System.Data;
using System.Net.NetworkInformation;

namespace MIDETORDataSource
{
    public interface IPubDataSource
    {
        /// <summary>
        /// Both readable and writable, so an implementation's target address can be changed after
        /// it is created.
        /// </summary>
        string ServerUrl { get; set; }
        string internal_clientIP(string key1, out string err);
        // Excel
        bool MIDETOR_SYS_BuildExcel(int WorkAppID, string FilePath, string FileName, DataSet DS, string UserName, out string err);
        // 数据库文件上传   
        string MIDETOR_SYS_DBStreamToFile(string TableName, string FieldName, string FileName, int Objid, string UserName, byte[] MydsByte, out string err);
        // 文件下载
        byte[] MIDETOR_SYS_Download(string FileName, out string err);
        // 文件下载NZ
        byte[] MIDETOR_SYS_DownloadNZ(string FileName, out string err);
        // 通用传输Byte[]数据
        byte[] MIDETOR_SYS_BytesSQL(byte[] argsBts);
        // 删除数据集
        System.Data.DataSet MIDETOR_SYS_ExeWTDeleteSQL(string Objname, int TaskID, string Param, string UserName, out string err);
        // 插入数据集
        System.Data.DataSet MIDETOR_SYS_ExeWTInsertSQL(string Objname, int TaskID, string Param, string UserName, out string err);
        // 返回数据集
        System.Data.DataSet MIDETOR_SYS_ExeWTSelectSQL(string Objname, int TaskID, string Param, string UserName, out string err);
        // 插入操作 返回一个数据集
        System.Data.DataSet MIDETOR_SYS_ExeWTSelectSQLOut(string Objname, int TaskID, string Param, string UserName, byte[] updata, out string err);
        // 通用的 SELECT UPDATE DELETE INSERT
        System.Data.DataSet MIDETOR_SYS_ExeWTRunSQL(string SqlType, string Param, string WordKey1, string WordKey2, string WordKey3, string UserName, out string err);
        // 更新数据集
        System.Data.DataSet MIDETOR_SYS_ExeWTUpdateSQL(string Objname, int TaskID, string Param, string UserName, out string err);
        // 文件上传
        void MIDETOR_SYS_FileToDBStream(string FileName, string TableName, string FieldName, int Objid, string UserName, out string err);
        // 将流写入工作表
        void MIDETOR_SYS_SaveRecordStream(string UserName, int TaskID, string Worktable, byte[] MydsByte, out string err);
        /// <summary>
        /// Takes the same TaskID and work-table pair as MIDETOR_SYS_SaveRecordStream, but returns a
        /// DataSet where the save side accepts a raw byte array.
        /// </summary>
        System.Data.DataSet MIDETOR_SYS_GetRecordStream(int TaskID, string WorkTable, out string err);
        // 上传模板文件 ModelToFile
        string MIDETOR_SYS_ModelToFile(string ModelFileName, string TableName, string FieldName, string FileName, int Objid, string UserName, byte[] MydsByte, out string err);
        // 文件上传
        string MIDETOR_SYS_Upload(byte[] ZipFileStream, string FileName, string FileExt, out string err);
        // 文件上传 非压缩
        string MIDETOR_SYS_UploadNZ(byte[] ZipFileStream, string FileName, string FileExt, out string err);
        /// <summary>
        /// Unlike the IWFPDataSource version, it takes no encrypt or strkey arguments.
        /// </summary>
        DataSet MIDETOR_SYS_WFInport(byte[] dsdata, string username, out string err);
        void Abort();
        /// <summary>
        /// Dispose is declared here directly rather than inherited from IDisposable, so a variable
        /// typed as IPubDataSource cannot go in a using statement and must be disposed by an
        /// explicit call.
        /// </summary>
        void Dispose();
    }
}
