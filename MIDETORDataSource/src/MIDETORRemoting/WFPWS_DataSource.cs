/*
 * Provides a remotable implementation of IWFPDataSource in which every member throws a plain
 * Exception with the same not-implemented message, so any call that reaches this class without an
 * override fails. Because it derives from MarshalByRefObject, a remoting host hands clients a
 * reference, and calls run in the host process with the exception returned to the caller. Every
 * member is virtual, so a derived class can override only the ones it serves and leave the rest
 * throwing. The class keeps no fields and needs no order of calls.
 */
using System;
using System.Data;
using System.Web;
using MIDETORDataSource;
using System.Runtime.Remoting.Lifetime;

namespace MIDETORRemoting
{
    /// <summary>
    /// Remoting-side class implementing IWFPDataSource through MarshalByRefObject, so remote
    /// clients get a proxy, not a copy. Every member throws. A client that selects linktype 1
    /// against this host gets an exception on every call, and the static facade turns that into err
    /// text. The members are virtual: the data server registers a subclass that answers them.
    /// </summary>
    public class WFPWS_DataSource : MarshalByRefObject, IWFPDataSource
    {
        #region IWFPDataSource 成员

        /// <summary>
        /// Binary query entry point. It has no implementation and always throws.
        /// </summary>
        public virtual byte[] MIDETOR_SYS_BytesSQL(byte[] argsBts)
        {
            // The thrown type is System.Exception, not NotImplementedException, so a catch written
            // only for NotImplementedException will not see it and only a catch of Exception will.
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// The four ExeWT members share one parameter list: object name, task id, parameter string
        /// and user name. No argument is read before the throw, so null, empty or zero inputs give
        /// the same exception as valid ones.
        /// </summary>
        public virtual byte[] MIDETOR_SYS_ExeWTSelectSQL(string Objname, int TaskID, string Param, string UserName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Delete differs from Select only by name here, and the body throws before any argument is
        /// touched.
        /// </summary>
        public virtual byte[] MIDETOR_SYS_ExeWTDeleteSQL(string Objname, int TaskID, string Param, string UserName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Update likewise throws without using its arguments, so no byte result is ever produced.
        /// </summary>
        public virtual byte[] MIDETOR_SYS_ExeWTUpdateSQL(string Objname, int TaskID, string Param, string UserName)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        /// <summary>
        /// Insert completes the four ExeWT forms. Overriding one of them leaves the other three
        /// still throwing.
        /// </summary>
        public virtual byte[] MIDETOR_SYS_ExeWTInsertSQL(string Objname, int TaskID, string Param, string UserName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Throws, so the client MIDETOR_SYS_BuildExcel reports false with the exception text in err.
        /// </summary>
        public virtual bool MIDETOR_SYS_BuildExcel(int WorkAppID, string FilePath, string FileName, System.Data.DataSet DS, string UserName)
        {
            // No path returns a value, so neither true nor false ever comes back from this class
            // itself.
            throw new Exception("The method or operation is not implemented.");
        }

        #region IWFPDataSource 成员

        /// <summary>
        /// The MydsByte array is neither read nor stored. A later GetRecordStream for the same task
        /// and work table cannot return it, because that member throws too.
        /// </summary>
        public virtual void MIDETOR_SYS_SaveRecordStream(string UserName, int TaskID, string Worktable, byte[] MydsByte)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public virtual byte[] MIDETOR_SYS_GetRecordStream(int TaskID, string WorkTable)
        {
            // GetRecordStream takes only the task id and work table name, with no user name, and
            // throws regardless of them.
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Upload and UploadNZ have identical parameter lists, and so do Download and DownloadNZ.
        /// Overriding one member of a pair leaves the other still throwing.
        /// </summary>
        public virtual string MIDETOR_SYS_Upload(byte[] ZipFileStream, string FileName, string FileExt)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public virtual string MIDETOR_SYS_UploadNZ(byte[] ZipFileStream, string FileName, string FileExt)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Download takes only a file name and declares a byte result, but no bytes are ever
        /// returned here.
        /// </summary>
        public virtual byte[] MIDETOR_SYS_Download(string FileName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public virtual byte[] MIDETOR_SYS_DownloadNZ(string FileName)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        #region IWFPDataSource 成员

        /// <summary>
        /// These three members relate a file name to a table field for the row identified by Objid.
        /// ModelToFile takes the same arguments as DBStreamToFile with a model file name placed in
        /// front.
        /// </summary>
        public virtual void MIDETOR_SYS_FileToDBStream(string FileName, string TableName, string FieldName, int Objid, string UserName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public virtual string MIDETOR_SYS_DBStreamToFile(string TableName, string FieldName, string FileName, int Objid, string UserName, byte[] MydsByte)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public virtual string MIDETOR_SYS_ModelToFile(string ModelFileName, string TableName, string FieldName, string FileName, int Objid, string UserName, byte[] MydsByte)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region IWFPDataSource 成员


		/// <summary>
		/// The client facade passes only dsdata and username. This signature adds encrypt and
		/// strkey, which the interface contract requires.
		/// </summary>
		public virtual byte[] MIDETOR_SYS_WFInport(byte[] dsdata, string username, string encrypt, string strkey)
		{
            // None of dsdata, username, encrypt or strkey is read before the throw.
            throw new Exception("The method or operation is not implemented.");
		}
		#region IWFPDataSource 成员

        /// <summary>
        /// The Out form adds an updata byte array after the ExeWTSelectSQL arguments, and it is not
        /// read here.
        /// </summary>
        public virtual byte[] MIDETOR_SYS_ExeWTSelectSQLOut(string Objname, int TaskID, string Param, string UserName, byte[] updata)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region IWFPDataSource 成员

        /// <summary>
        /// The CHK variants take two extra keys, matching encryptcode1 and encryptcode2 on the
        /// client side. Like the rest, they always throw here.
        /// </summary>
        public virtual byte[] MIDETOR_SYS_ExeWTSelectSQLCHK(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        #region IWFPDataSource 成员


        /// <summary>
        /// Each CHK member keeps its base member's parameters in the same order and appends
        /// encryptKey1 and encryptKey2 last, so the lists line up position by position with the
        /// non-CHK form.
        /// </summary>
        public virtual byte[] MIDETOR_SYS_ExeWTDeleteSQLCHK(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        #region IWFPDataSource 成员

        public virtual byte[] MIDETOR_SYS_ExeWTUpdateSQLCHK(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region IWFPDataSource 成员

        public virtual byte[] MIDETOR_SYS_ExeWTInsertSQLCHK(string Objname, int TaskID, string Param, string UserName, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        #region IWFPDataSource 成员

        /// <summary>
        /// BuildExcelCHK matches BuildExcel with the two keys appended. Like BuildExcel, it never
        /// returns a bool.
        /// </summary>
        public virtual bool MIDETOR_SYS_BuildExcelCHK(int WorkAppID, string FilePath, string FileName, DataSet DS, string UserName, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region IWFPDataSource 成员

        /// <summary>
        /// Void members throw as well, so callers see the failure only through the err text filled
        /// in by the client wrapper.
        /// </summary>
        public virtual void MIDETOR_SYS_SaveRecordStreamCHK(string UserName, int TaskID, string Worktable, byte[] MydsByte, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        #region IWFPDataSource 成员

        /// <summary>
        /// GetRecordStreamCHK appends the keys to the two-argument GetRecordStream form.
        /// </summary>
        public virtual byte[] MIDETOR_SYS_GetRecordStreamCHK(int TaskID, string WorkTable, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        #region IWFPDataSource 成员

        /// <summary>
        /// The CHK upload and download members throw before the keys are compared with anything, so
        /// matching and non-matching keys fail alike.
        /// </summary>
        public virtual string MIDETOR_SYS_UploadCHK(byte[] ZipFileStream, string FileName, string FileExt, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        #region IWFPDataSource 成员

        /// <summary>
        /// DownloadCHK appends the two keys after the file name.
        /// </summary>
        public virtual byte[] MIDETOR_SYS_DownloadCHK(string FileName, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region IWFPDataSource 成员

        /// <summary>
        /// FileToDBStreamCHK follows the FileToDBStream order and appends the two keys.
        /// </summary>
        public virtual void MIDETOR_SYS_FileToDBStreamCHK(string FileName, string TableName, string FieldName, int Objid, string UserName, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region IWFPDataSource 成员

        /// <summary>
        /// The MydsByte array keeps its place before the keys, matching the order in
        /// DBStreamToFile.
        /// </summary>
        public virtual string MIDETOR_SYS_DBStreamToFileCHK(string TableName, string FieldName, string FileName, int Objid, string UserName, byte[] MydsByte, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        #region IWFPDataSource 成员

        /// <summary>
        /// ModelToFileCHK keeps the model file name first and appends the keys after MydsByte.
        /// </summary>
        public virtual string MIDETOR_SYS_ModelToFileCHK(string ModelFileName, string TableName, string FieldName, string FileName, int Objid, string UserName, byte[] MydsByte, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        #region IWFPDataSource 成员

        /// <summary>
        /// This is the last CHK variant. The nested duplicate regions close below and have no
        /// effect on behaviour.
        /// </summary>
        public virtual byte[] MIDETOR_SYS_ExeWTSelectSQLOutCHK(string Objname, int TaskID, string Param, string UserName, byte[] updata, string encryptKey1, string encryptKey2)
        {
            // The updata array stays before the keys, as in ExeWTSelectSQLOut, and none of the
            // arguments is read.
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

		#endregion

        #endregion

        #region IWFPDataSource 成员 (SE forms the remoting transport calls)

        /// <summary>
        /// Unlike the four separate ExeWT members, this SE form puts an EType integer in front of
        /// the object name. No value of EType is checked, because the body throws first.
        /// </summary>
        public virtual byte[] MIDETOR_SYS_WTExecSQLSE(int EType, string EObjname, int TaskID, string EParam, string EUserName, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// BuildExcelSE has the same order as BuildExcelCHK, with the path, name and user arguments
        /// carrying an E prefix.
        /// </summary>
        public virtual bool MIDETOR_SYS_BuildExcelSE(int WorkAppID, string EFilePath, string EFileName, DataSet DS, string EUserName, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// SaveRecordStreamSE mirrors SaveRecordStreamCHK, and the MydsByte array is not read.
        /// </summary>
        public virtual void MIDETOR_SYS_SaveRecordStreamSE(string EUserName, int TaskID, string EWorktable, byte[] MydsByte, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// GetRecordStreamSE mirrors GetRecordStreamCHK with the work table name E-prefixed.
        /// </summary>
        public virtual byte[] MIDETOR_SYS_GetRecordStreamSE(int TaskID, string EWorkTable, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// ExeWTSelectSQLOutSE keeps the byte array updata of the Out form.
        /// </summary>
        public virtual byte[] MIDETOR_SYS_ExeWTSelectSQLOutSE(string EObjname, int TaskID, string EParam, string EUserName, byte[] updata, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// This form takes a DataSet for updata and declares a DataSet result instead of a byte
        /// array, so an override works with DataSet objects directly.
        /// </summary>
        public virtual DataSet MIDETOR_SYS_ExeWTSelectSQLOutDSSE(string EObjname, int TaskID, string EParam, string EUserName, DataSet updata, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// RunSQLSE replaces the object name and task id with a SqlType string and three EWordKey
        /// strings. The user name and the two keys follow.
        /// </summary>
        public virtual byte[] MIDETOR_SYS_ExeWTRunSQLSE(string SqlType, string Param, string EWordKey1, string EWordKey2, string EWordKey3, string EUserName, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Here the two keys are not last: an int nettype follows them, so this list does not line
        /// up with the CHK pattern.
        /// </summary>
        public virtual DataSet MIDETOR_SYS_ExeWTDPSSQLSE(string EObjname, string EParam, string EUserName, DataSet updata, string encryptKey1, string encryptKey2, int nettype)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// UploadNZCHK and DownloadNZCHK carry CHK names inside the SE group and append the two
        /// keys to the UploadNZ and DownloadNZ parameter lists.
        /// </summary>
        public virtual string MIDETOR_SYS_UploadNZCHK(byte[] ZipFileStream, string FileName, string FileExt, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public virtual byte[] MIDETOR_SYS_DownloadNZCHK(string FileName, string encryptKey1, string encryptKey2)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// internal_clientIP takes a single key and declares a string result, but it throws like
        /// every other member, so no caller gets a value from this class.
        /// </summary>
        public virtual string internal_clientIP(string key1)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
    }
}
