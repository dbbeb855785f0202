/*
 * Exposes the IWFPDataSource members as a MarshalByRefObject, so a caller in another application
 * domain works through a proxy and each call runs on this instance. Every member here throws a
 * plain Exception before reading any argument, so no data, file or flag reaches the caller.
 */
using System;


namespace MIDETORRemoting
{
    /// <summary>
    /// The class satisfies IWFPDataSource, so its signatures must stay identical to the
    /// interface's.
    /// </summary>
    public class WFPWS_DataSource : MarshalByRefObject, MIDETORDataSource.IWFPDataSource
    {

        /// <summary>
        /// The four SQL members share the parameters Objname, TaskID, Param and UserName and return
        /// bytes; here they throw before reading any of them.
        /// </summary>
        public byte[] MIDETOR_SYS_ExeWTSelectSQL(string Objname, int TaskID, string Param, string UserName)
        {
            // The thrown type is System.Exception itself, so a catch that filters on
            // NotImplementedException does not catch it.
            throw new Exception("The method or operation is not implemented.");
        }

        public byte[] MIDETOR_SYS_ExeWTDeleteSQL(string Objname, int TaskID, string Param, string UserName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public byte[] MIDETOR_SYS_ExeWTUpdateSQL(string Objname, int TaskID, string Param, string UserName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public byte[] MIDETOR_SYS_ExeWTInsertSQL(string Objname, int TaskID, string Param, string UserName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Throws, so the caller gets neither true nor false.
        /// </summary>
        public bool MIDETOR_SYS_BuildExcel(int WorkAppID, string FilePath, string FileName, System.Data.DataSet DS, string UserName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// This void member can signal only by throwing, which it always does.
        /// </summary>
        public void MIDETOR_SYS_SaveRecordStream(string UserName, int TaskID, string Worktable, byte[] MydsByte)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public byte[] MIDETOR_SYS_GetRecordStream(int TaskID, string WorkTable)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string MIDETOR_SYS_Upload(byte[] ZipFileStream, string FileName, string FileExt)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public byte[] MIDETOR_SYS_Download(string FileName)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        public void MIDETOR_SYS_FileToDBStream(string FileName, string TableName, string FieldName, int Objid, string UserName)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public string MIDETOR_SYS_DBStreamToFile(string TableName, string FieldName, string FileName, int Objid, string UserName, byte[] MydsByte)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        public string MIDETOR_SYS_ModelToFile(string ModelFileName, string TableName, string FieldName, string FileName, int Objid, string UserName, byte[] MydsByte)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Takes a byte payload, a user name, and the encrypt and strkey strings, and throws before
        /// reading any of them.
        /// </summary>
        public byte[] MIDETOR_SYS_WFInport(byte[] dsdata, string username, string encrypt, string strkey)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public byte[] MIDETOR_SYS_ExeWTSelectSQLOut(string Objname, int TaskID, string Param, string UserName, byte[] updata)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Each CHK member repeats a base member's parameters and adds encryptKey1 and encryptKey2;
        /// those keys are never inspected here.
        /// </summary>
        public byte[] MIDETOR_SYS_ExeWTSelectSQLCHK(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public byte[] MIDETOR_SYS_ExeWTDeleteSQLCHK(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public byte[] MIDETOR_SYS_ExeWTUpdateSQLCHK(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public byte[] MIDETOR_SYS_ExeWTInsertSQLCHK(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool MIDETOR_SYS_BuildExcelCHK(int WorkAppID, string FilePath, string FileName, System.Data.DataSet DS, string UserName, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void MIDETOR_SYS_SaveRecordStreamCHK(string UserName, int TaskID, string Worktable, byte[] MydsByte, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public byte[] MIDETOR_SYS_GetRecordStreamCHK(int TaskID, string WorkTable, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string MIDETOR_SYS_UploadCHK(byte[] ZipFileStream, string FileName, string FileExt, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public byte[] MIDETOR_SYS_DownloadCHK(string FileName, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void MIDETOR_SYS_FileToDBStreamCHK(string FileName, string TableName, string FieldName, int Objid, string UserName, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string MIDETOR_SYS_DBStreamToFileCHK(string TableName, string FieldName, string FileName, int Objid, string UserName, byte[] MydsByte, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string MIDETOR_SYS_ModelToFileCHK(string ModelFileName, string TableName, string FieldName, string FileName, int Objid, string UserName, byte[] MydsByte, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// This and the next member share a name and differ in updata: a byte[] argument selects
        /// this one, and a DataSet argument selects the one below. Passing the literal null is
        /// ambiguous and does not compile.
        /// </summary>
        public byte[] MIDETOR_SYS_ExeWTSelectSQLOutCHK(string Objname, int TaskID, string Param, string UserName, byte[] updata, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// This overload returns a DataSet rather than bytes, but like every member it only throws.
        /// </summary>
        public System.Data.DataSet MIDETOR_SYS_ExeWTSelectSQLOutCHK(string Objname, int TaskID, string Param, string UserName, System.Data.DataSet updata, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
