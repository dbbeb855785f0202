/*
 * Declares a second data-source contract whose operations parallel IPubDataSource but have no out
 * err parameter, returning results mostly as byte arrays. Most operations come as a family: a
 * plain form, a CHK form that appends encryptKey1 and encryptKey2, and for some an SE form whose
 * text arguments carry an E prefix and which also takes the two keys. The interface sets no call
 * order between these variants.
 */
using System.Data;
using System.Management;
using System.Xml.Serialization;
using System.Net.NetworkInformation;

namespace MIDETORDataSource
{
    /// <summary>
    /// It has no ServerUrl, Abort or Dispose, so nothing in this contract sets a target address or
    /// ends the source's lifetime.
    /// </summary>
    public interface IWFPDataSource
    {
        /// <summary>
        /// Same arguments as the IPubDataSource select call minus err, but the result comes back as
        /// a byte array instead of a DataSet.
        /// </summary>
        byte[] MIDETOR_SYS_ExeWTSelectSQL(string Objname, int TaskID, string Param, string UserName);
        /// <summary>
        /// The CHK form keeps the plain form's argument order and only appends the two keys.
        /// </summary>
        byte[] MIDETOR_SYS_ExeWTSelectSQLCHK(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2);
        string MIDETOR_SYS_DBStreamToFileCHK(string TableName, string FieldName, string FileName, int Objid, string UserName, byte[] MydsByte, string encryptKey1, string encryptKey2);
        byte[] MIDETOR_SYS_ExeWTDeleteSQL(string Objname, int TaskID, string Param, string UserName);
        byte[] MIDETOR_SYS_ExeWTDeleteSQLCHK(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2);
        byte[] MIDETOR_SYS_ExeWTUpdateSQL(string Objname, int TaskID, string Param, string UserName);
        byte[] MIDETOR_SYS_ExeWTUpdateSQLCHK(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2);
        byte[] MIDETOR_SYS_ExeWTInsertSQL(string Objname, int TaskID, string Param, string UserName);
        byte[] MIDETOR_SYS_ExeWTInsertSQLCHK(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2);
        bool MIDETOR_SYS_BuildExcel(int WorkAppID, string FilePath, string FileName, DataSet DS, string UserName);
        bool MIDETOR_SYS_BuildExcelCHK(int WorkAppID, string FilePath, string FileName, DataSet DS, string UserName, string encryptKey1, string encryptKey2);
        /// <summary>
        /// With a void return and no err parameter, the signature gives no way to report failure
        /// other than throwing.
        /// </summary>
        void MIDETOR_SYS_SaveRecordStream(string UserName, int TaskID, string Worktable, byte[] MydsByte);
        void MIDETOR_SYS_SaveRecordStreamCHK(string UserName, int TaskID, string Worktable, byte[] MydsByte, string encryptKey1, string encryptKey2);
        byte[] MIDETOR_SYS_GetRecordStream(int TaskID, string WorkTable);
        byte[] MIDETOR_SYS_GetRecordStreamCHK(int TaskID, string WorkTable, string encryptKey1, string encryptKey2);
        string MIDETOR_SYS_Upload(byte[] ZipFileStream, string FileName, string FileExt);
        string MIDETOR_SYS_UploadCHK(byte[] ZipFileStream, string FileName, string FileExt, string encryptKey1, string encryptKey2);
        /// <summary>
        /// UploadNZCHK and DownloadNZCHK have no plain counterpart here, so the NZ forms are
        /// reachable only with the two keys.
        /// </summary>
        string MIDETOR_SYS_UploadNZCHK(byte[] ZipFileStream, string FileName, string FileExt, string encryptKey1, string encryptKey2);
        byte[] MIDETOR_SYS_Download(string FileName);
        byte[] MIDETOR_SYS_DownloadCHK(string FileName, string encryptKey1, string encryptKey2);
        byte[] MIDETOR_SYS_DownloadNZCHK(string FileName, string encryptKey1, string encryptKey2);
        void MIDETOR_SYS_FileToDBStream(string FileName, string TableName, string FieldName, int Objid, string UserName);
        void MIDETOR_SYS_FileToDBStreamCHK(string FileName, string TableName, string FieldName, int Objid, string UserName, string encryptKey1, string encryptKey2);
        string MIDETOR_SYS_DBStreamToFile(string TableName, string FieldName, string FileName, int Objid, string UserName, byte[] MydsByte);
        string MIDETOR_SYS_ModelToFile(string ModelFileName, string TableName, string FieldName, string FileName, int Objid, string UserName, byte[] MydsByte);
        string MIDETOR_SYS_ModelToFileCHK(string ModelFileName, string TableName, string FieldName, string FileName, int Objid, string UserName, byte[] MydsByte, string encryptKey1, string encryptKey2); 
        /// <summary>
        /// Its extra strings are named encrypt and strkey rather than encryptKey1 and encryptKey2,
        /// so it does not follow the CHK naming pattern.
        /// </summary>
        byte[] MIDETOR_SYS_WFInport(byte[] dsdata, string username, string encrypt, string strkey);
        byte[] MIDETOR_SYS_ExeWTSelectSQLOut(string Objname, int TaskID, string Param, string UserName, byte[] updata);
        byte[] MIDETOR_SYS_ExeWTSelectSQLOutCHK(string Objname, int TaskID, string Param, string UserName, byte[] updata, string encryptKey1, string encryptKey2);
        /// <summary>
        /// Takes an integer EType instead of being split into one method per operation; the two
        /// keys come last, as in the other SE forms.
        /// </summary>
        byte[] MIDETOR_SYS_WTExecSQLSE(int EType, string EObjname, int TaskID, string EParam, string EUserName, string encryptKey1, string encryptKey2);
        bool MIDETOR_SYS_BuildExcelSE(int WorkAppID, string EFilePath, string EFileName, DataSet DS, string EUserName, string encryptKey1, string encryptKey2);
        void MIDETOR_SYS_SaveRecordStreamSE(string EUserName, int TaskID, string EWorktable, byte[] MydsByte, string encryptKey1, string encryptKey2);
        byte[] MIDETOR_SYS_GetRecordStreamSE(int TaskID, string EWorkTable, string encryptKey1, string encryptKey2);
        byte[] MIDETOR_SYS_ExeWTSelectSQLOutSE(string EObjname, int TaskID, string EParam, string EUserName, byte[] updata, string encryptKey1, string encryptKey2);
        /// <summary>
        /// Matches the SE select-out call except that updata and the result are both DataSet
        /// instead of byte arrays.
        /// </summary>
        DataSet MIDETOR_SYS_ExeWTSelectSQLOutDSSE(string EObjname, int TaskID, string EParam, string EUserName, DataSet updata, string encryptKey1, string encryptKey2);
        /// <summary>
        /// SqlType and Param keep their plain names, while the word keys and user name carry the E
        /// prefix.
        /// </summary>
        byte[] MIDETOR_SYS_ExeWTRunSQLSE(string SqlType, string Param, string EWordKey1, string EWordKey2, string EWordKey3, string EUserName, string encryptKey1, string encryptKey2);
        /// <summary>
        /// The only member with a trailing int nettype after the two keys, and, unlike the select,
        /// insert, update and delete calls, it takes no TaskID.
        /// </summary>
        DataSet MIDETOR_SYS_ExeWTDPSSQLSE(string EObjname, string EParam, string EUserName, DataSet updata, string encryptKey1, string encryptKey2, int nettype);
        /// <summary>
        /// Returns the string directly, with no err parameter, unlike the IPubDataSource version.
        /// </summary>
        string internal_clientIP(string key1);
    }
}
