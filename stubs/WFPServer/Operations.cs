// Stand-in for the data server's operations (the SOAP and remoting calls that 016 sends).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MIDETORPublic;
using MIDETORPublic.BytesQuery;

namespace WFPServer
{
    /// <summary>
    /// One method per operation, named and with parameters named as in 016's proxy. A failure is
    /// thrown and reaches the client as a SOAP fault (or remoting exception) with its message.
    /// </summary>
    public class Operations
    {
        private readonly Store store;

        public Operations(Store store)
        {
            this.store = store;
        }

        #region keys and parameters

        /// <summary>The text keys of SYS_KEYSET's sets, a list for each of the three.</summary>
        private class KeySet
        {
            public List<string> EncKey1 = new List<string>(), EncKey2 = new List<string>(), EncKey3 = new List<string>();
        }

        /// <summary>
        /// Checks that encryptKey1 and encryptKey2 each carry a code of a key set (encrypted with
        /// the set's key) and gives the text keys of every set: the parts of one process share the
        /// facade's static key settings, which DortaRo's shop threads set to two sets at once, so a
        /// call may carry the codes of one set and texts of another. Other codes are refused.
        /// </summary>
        private KeySet Keys(string encryptKey1, string encryptKey2)
        {
            KeySet k = new KeySet();
            bool code1 = false, code2 = false;
            using (SQLiteConnection con = store.Open())
            using (SQLiteCommand cmd = new SQLiteCommand("SELECT Code1, Code2, EncryptKey, EncKey1, EncKey2, EncKey3 FROM SYS_KEYSET", con))
            using (SQLiteDataReader r = cmd.ExecuteReader())
            {
                while (r.Read())
                {
                    code1 |= encryptMeg.Decrypt(encryptKey1, r.GetString(2)) == r.GetString(0);
                    code2 |= encryptMeg.Decrypt(encryptKey2, r.GetString(2)) == r.GetString(1);
                    k.EncKey1.Add(r.GetString(3));
                    k.EncKey2.Add(r.GetString(4));
                    k.EncKey3.Add(r.GetString(5));
                }
            }
            if (!code1 || !code2)
                throw new UnauthorizedAccessException("密钥错误，拒绝访问");
            return k;
        }

        /// <summary>The text decrypted with the first of the keys that made it, else null.</summary>
        private static string Plain(string text, List<string> keys)
        {
            return keys.Select(key => encryptMeg.Decrypt(text, key)).FirstOrDefault(p => p != null);
        }

        private static string Dec(string text, List<string> keys)
        {
            if (text == null)
                return null;
            string plain = Plain(text, keys);
            if (plain == null)
                throw new UnauthorizedAccessException("参数解密失败，密钥错误");
            return plain;
        }

        /// <summary>
        /// Reads a parameter string: entries 'name','value' joined by [##]. The value runs to the
        /// last quote, so it may hold quotes and commas; the name is bound as @name with the
        /// characters other than letters, digits and _ left out (so 'AGT_TRAD.' is @AGT_TRAD).
        /// Other entries are ignored; a later entry of the same name wins.
        /// </summary>
        public static Dictionary<string, object> ParseParams(string param)
        {
            Dictionary<string, object> d = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            if (string.IsNullOrEmpty(param))
                return d;
            foreach (string entry in param.Split(new[] { "[##]" }, StringSplitOptions.RemoveEmptyEntries))
            {
                Match m = Regex.Match(entry.Trim(), @"^'(.*?)','(.*)'$", RegexOptions.Singleline);
                if (m.Success)
                    d[BindName(m.Groups[1].Value)] = m.Groups[2].Value;
            }
            return d;
        }

        private static string BindName(string name)
        {
            return Regex.Replace(name, @"[^\p{L}\p{N}_]", "");
        }

        #endregion

        #region work tables

        /// <summary>
        /// Runs a work table and packs the reply: a header table (work table, rows changed), then
        /// one table per statement that returns rows.
        /// </summary>
        private DataSet Exec(string objname, string section, Dictionary<string, object> parms, string user, int taskID, DataSet upload, bool header)
        {
            parms["WFPUSER"] = user;
            parms["TaskID"] = taskID;
            string sql = store.Script(objname, parms, section, "select");
            int changes;
            List<DataTable> tables = store.Run(sql, parms, upload, out changes);
            DataSet ds = new DataSet("WFPWS");
            if (header)
            {
                DataTable h = ds.Tables.Add("Header");
                h.Columns.Add("WorkTable");
                h.Columns.Add("Changes", typeof(int));
                h.Columns.Add("Tables", typeof(int));
                h.Rows.Add(objname, changes, tables.Count);
            }
            foreach (DataTable t in tables)
                ds.Tables.Add(t);
            return ds;
        }

        private static readonly string[] ETypes = { null, "select", "insert", "update", "delete" };

        public byte[] MIDETOR_SYS_WTExecSQLSE(int EType, string EObjname, int TaskID, string EParam, string EUserName, string encryptKey1, string encryptKey2)
        {
            KeySet k = Keys(encryptKey1, encryptKey2);
            if (EType < 1 || EType > 4)
                throw new ArgumentException("EType 无效: " + EType);
            string objname = Dec(EObjname, k.EncKey1);
            return DataCtrl.ZipDataset(Exec(objname, ETypes[EType], ParseParams(Dec(EParam, k.EncKey2)), Dec(EUserName, k.EncKey3), TaskID, null, true));
        }

        /// <summary>Select with a DataSet sent along (section "out", else "select").</summary>
        public byte[] MIDETOR_SYS_ExeWTSelectSQLOutSE(string EObjname, int TaskID, string EParam, string EUserName, byte[] updata, string encryptKey1, string encryptKey2)
        {
            KeySet k = Keys(encryptKey1, encryptKey2);
            DataSet up = updata == null ? null : DataCtrl.UnzipDataset(updata);
            return DataCtrl.ZipDataset(Exec(Dec(EObjname, k.EncKey1), "out", ParseParams(Dec(EParam, k.EncKey2)), Dec(EUserName, k.EncKey3), TaskID, up, true));
        }

        /// <summary>
        /// Runs section SqlType of work table WordKey1 (e.g. LinkAlertExp of a link); WordKey2 and
        /// WordKey3 are bound as @WordKey2 and @WordKey3. The reply has no header table.
        /// </summary>
        public byte[] MIDETOR_SYS_ExeWTRunSQLSE(string SqlType, string Param, string EWordKey1, string EWordKey2, string EWordKey3, string EUserName, string encryptKey1, string encryptKey2)
        {
            KeySet k = Keys(encryptKey1, encryptKey2);
            Dictionary<string, object> parms = ParseParams(Param);
            parms["WordKey2"] = Dec(EWordKey2, k.EncKey2);
            parms["WordKey3"] = Dec(EWordKey3, k.EncKey3);
            return DataCtrl.ZipDataset(Exec(Dec(EWordKey1, k.EncKey1), SqlType, parms, Dec(EUserName, k.EncKey3), 0, null, false));
        }

        /// <summary>
        /// The binary call: work table EObjname (section named after the RunSqlType, else
        /// "select"), parameters from the ParaList, UpData loaded as temporary tables.
        /// </summary>
        public byte[] MIDETOR_SYS_BytesSQL(byte[] argsBts)
        {
            ExeSQLSEResult result = new ExeSQLSEResult();
            try
            {
                ExeSQLSEArgs a = ExeSQLSEArgs.FromBytes(argsBts);
                Keys(a.EncryptKey1, a.EncryptKey2);
                Dictionary<string, object> parms = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                foreach (KeyValuePair<string, string> p in a.Parameters)
                    parms[BindName(p.Key)] = p.Value;
                DataSet up = null;
                if (a.UpData != null)
                {
                    using (DataSetParse dp = new DataSetParse())
                    {
                        string err = "";
                        if (!dp.Parse(a.UpData, true, ref err))
                            throw new ArgumentException(err);
                        up = dp.DataSet;
                    }
                }
                DataSet ds = Exec(a.EObjname, a.SqlType.ToString(), parms, a.EUserName, a.TaskID, up, true);
                result.ResultArray = BytesQuery.QueryDataSet(3, ds);
                result.Sucess = true;
            }
            catch (Exception ex)
            {
                result.InfoMessage = ex.Message;
            }
            return result.ToBytes();
        }

        /// <summary>Imports each table of a zipped DataSet into the table of the same name; replies with the rows imported per table.</summary>
        public byte[] MIDETOR_SYS_WFInport(byte[] Bakdata, string UserName, string encrypt, string strkey)
        {
            DataSet ds = DataCtrl.UnzipDataset(Bakdata);
            DataSet reply = new DataSet("WFPWS");
            DataTable counts = reply.Tables.Add("Inport");
            counts.Columns.Add("TableName");
            counts.Columns.Add("Rows", typeof(int));
            using (SQLiteConnection con = store.Open())
            using (SQLiteTransaction tx = con.BeginTransaction())
            {
                foreach (DataTable t in ds.Tables)
                {
                    List<string> cols = new List<string>(), marks = new List<string>();
                    foreach (DataColumn c in t.Columns)
                    {
                        cols.Add(Store.Quote(c.ColumnName));
                        marks.Add("@p" + c.Ordinal);
                    }
                    using (SQLiteCommand cmd = new SQLiteCommand("INSERT INTO " + Store.Quote(t.TableName) + " (" + string.Join(",", cols) + ") VALUES (" + string.Join(",", marks) + ")", con, tx))
                    {
                        foreach (DataRow row in t.Rows)
                        {
                            cmd.Parameters.Clear();
                            foreach (DataColumn c in t.Columns)
                                cmd.Parameters.AddWithValue("@p" + c.Ordinal, row[c]);
                            cmd.ExecuteNonQuery();
                        }
                    }
                    counts.Rows.Add(t.TableName, t.Rows.Count);
                }
                tx.Commit();
            }
            return DataCtrl.ZipDataset(reply);
        }

        #endregion

        #region record streams, Excel

        public void MIDETOR_SYS_SaveRecordStreamSE(string EUserName, int TaskID, string EWorktable, byte[] MydsByte, string encryptKey1, string encryptKey2)
        {
            KeySet k = Keys(encryptKey1, encryptKey2);
            Sql("INSERT OR REPLACE INTO SYS_RECORDSTREAM (WorkTable, TaskID, UserName, Data, SavedAt) VALUES (@t, @id, @u, @d, datetime('now'))",
                "@t", Dec(EWorktable, k.EncKey1), "@id", TaskID, "@u", Dec(EUserName, k.EncKey3), "@d", MydsByte);
        }

        public byte[] MIDETOR_SYS_GetRecordStreamSE(int TaskID, string EWorkTable, string encryptKey1, string encryptKey2)
        {
            KeySet k = Keys(encryptKey1, encryptKey2);
            return Sql("SELECT Data FROM SYS_RECORDSTREAM WHERE WorkTable=@t AND TaskID=@id", "@t", Dec(EWorkTable, k.EncKey1), "@id", TaskID) as byte[];
        }

        public bool MIDETOR_SYS_BuildExcelSE(int WorkAppID, string EFilePath, string EFileName, DataSet DS, string EUserName, string encryptKey1, string encryptKey2)
        {
            KeySet k = Keys(encryptKey1, encryptKey2);
            return MIDETOR_SYS_BuildExcelCHK(WorkAppID, Dec(EFilePath, k.EncKey1), Dec(EFileName, k.EncKey2), DS, Dec(EUserName, k.EncKey3), encryptKey1, encryptKey2);
        }

        /// <summary>Writes the DataSet as an Excel XML workbook (one sheet a table) to files/FilePath/FileName.</summary>
        public bool MIDETOR_SYS_BuildExcelCHK(int WorkAppID, string FilePath, string FileName, DataSet DS, string UserName, string encryptKey1, string encryptKey2)
        {
            Keys(encryptKey1, encryptKey2);
            string path = store.FilePath(Path.Combine(FilePath ?? "", FileName));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, ExcelXml(DS));
            return true;
        }

        private static string ExcelXml(DataSet DS)
        {
            StringBuilder sb = new StringBuilder("<?xml version=\"1.0\"?><Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">");
            foreach (DataTable t in DS.Tables)
            {
                sb.Append("<Worksheet ss:Name=\"" + System.Security.SecurityElement.Escape(t.TableName) + "\"><Table><Row>");
                foreach (DataColumn c in t.Columns)
                    sb.Append("<Cell><Data ss:Type=\"String\">" + System.Security.SecurityElement.Escape(c.ColumnName) + "</Data></Cell>");
                sb.Append("</Row>");
                foreach (DataRow r in t.Rows)
                {
                    sb.Append("<Row>");
                    foreach (object v in r.ItemArray)
                        sb.Append("<Cell><Data ss:Type=\"String\">" + System.Security.SecurityElement.Escape(Convert.ToString(v)) + "</Data></Cell>");
                    sb.Append("</Row>");
                }
                sb.Append("</Table></Worksheet>");
            }
            sb.Append("</Workbook>");
            return sb.ToString();
        }

        #endregion

        #region files and blobs

        /// <summary>
        /// Stores an upload in files/ and returns its server name: FileName.FileExt, or a new
        /// name with FileExt when FileName is empty.
        /// </summary>
        private string Save(byte[] data, string FileName, string FileExt)
        {
            string ext = string.IsNullOrEmpty(FileExt) ? "" : "." + FileExt.TrimStart('.');
            string name = string.IsNullOrEmpty(FileName) ? Guid.NewGuid().ToString("N") + ext
                : FileName.EndsWith(ext, StringComparison.OrdinalIgnoreCase) ? FileName : FileName + ext;
            File.WriteAllBytes(store.FilePath(name), data ?? new byte[0]);
            return name;
        }

        public string MIDETOR_SYS_UploadCHK(byte[] ZipFileStream, string FileName, string FileExt, string encryptKey1, string encryptKey2)
        {
            Keys(encryptKey1, encryptKey2);
            return Save(DataCtrl.UnzipByte(ZipFileStream), FileName, FileExt);
        }

        public string MIDETOR_SYS_UploadNZCHK(byte[] FileStream, string FileName, string FileExt, string encryptKey1, string encryptKey2)
        {
            Keys(encryptKey1, encryptKey2);
            return Save(FileStream, FileName, FileExt);
        }

        /// <summary>The file zipped; null when there is no such file.</summary>
        public byte[] MIDETOR_SYS_DownloadCHK(string FileName, string encryptKey1, string encryptKey2)
        {
            return DataCtrl.ZipByte(MIDETOR_SYS_DownloadNZCHK(FileName, encryptKey1, encryptKey2));
        }

        public byte[] MIDETOR_SYS_DownloadNZCHK(string FileName, string encryptKey1, string encryptKey2)
        {
            Keys(encryptKey1, encryptKey2);
            string path = store.FilePath(FileName);
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        /// <summary>Puts the bytes of server file FileName into TableName.FieldName of row Objid (its rowid).</summary>
        public void MIDETOR_SYS_FileToDBStreamCHK(string FileName, string TableName, string FieldName, int Objid, string UserName, string encryptKey1, string encryptKey2)
        {
            Keys(encryptKey1, encryptKey2);
            byte[] data = File.ReadAllBytes(store.FilePath(FileName));
            string t = Store.Quote(TableName), f = Store.Quote(FieldName);
            Sql("INSERT OR IGNORE INTO " + t + " (rowid) VALUES (@id); UPDATE " + t + " SET " + f + "=@d WHERE rowid=@id", "@id", Objid, "@d", data);
        }

        /// <summary>
        /// Writes TableName.FieldName of row Objid (a stored file or template) to server file
        /// FileName and returns that name. When the zipped DataSet sent along holds tables, the
        /// file is the template filled with them: here an Excel XML workbook, a sheet a table
        /// (the template's own layout is not drawn: there is no Excel engine).
        /// </summary>
        public string MIDETOR_SYS_DBStreamToFileCHK(string TableName, string FieldName, string FileName, int Objid, string UserName, byte[] MydsByte, string encryptKey1, string encryptKey2)
        {
            Keys(encryptKey1, encryptKey2);
            DataSet filled = MydsByte == null ? null : DataCtrl.UnzipDataset(MydsByte);
            if (filled != null && filled.Tables.Count > 0)
            {
                File.WriteAllText(store.FilePath(FileName), ExcelXml(filled));
                return FileName;
            }
            byte[] data = Sql("SELECT " + Store.Quote(FieldName) + " FROM " + Store.Quote(TableName) + " WHERE rowid=@id", "@id", Objid) as byte[];
            if (data == null)
                throw new ArgumentException(string.Format("{0}.{1} 中没有 {2} 的数据", TableName, FieldName, Objid));
            File.WriteAllBytes(store.FilePath(FileName), data);
            return FileName;
        }

        /// <summary>As DBStreamToFile, the template being server file ModelFileName when one is given.</summary>
        public string MIDETOR_SYS_ModelToFileCHK(string ModelFileName, string TableName, string FieldName, string FileName, int Objid, string UserName, byte[] MydsByte, string encryptKey1, string encryptKey2)
        {
            if (string.IsNullOrEmpty(ModelFileName))
                return MIDETOR_SYS_DBStreamToFileCHK(TableName, FieldName, FileName, Objid, UserName, MydsByte, encryptKey1, encryptKey2);
            Keys(encryptKey1, encryptKey2);
            File.Copy(store.FilePath(ModelFileName), store.FilePath(FileName), true);
            return FileName;
        }

        #endregion

        /// <summary>
        /// Log-in. Nname is the user, Nparam the account (database), Nkey1/Nkey2 the key codes
        /// (the facade's encryptcode1/2), Nkey3 the password encrypted with the set's EncKey3;
        /// sign is not used. Replies with a zipped DataSet: table User (UserName, DisplayName,
        /// Account, DBSwitch). A wrong key, account, user or password is refused.
        /// </summary>
        public byte[] MIDETOR_SYS_CheckUser(string Nname, string Nkey1, string Nkey2, string Nkey3, string Nparam, string sign)
        {
            KeySet k = Keys(Nkey1, Nkey2);
            string password = Plain(Nkey3, k.EncKey3);
            DataSet ds = new DataSet("WFPWS");
            using (SQLiteConnection con = store.Open())
            using (SQLiteCommand cmd = new SQLiteCommand("SELECT u.UserName, u.DisplayName, u.Account FROM SYS_USER u JOIN SYS_ACCOUNT a ON a.Account=u.Account WHERE u.Account=@a AND u.UserName=@u AND u.Password=@p", con))
            {
                cmd.Parameters.AddWithValue("@a", Nparam ?? "");
                cmd.Parameters.AddWithValue("@u", Nname ?? "");
                cmd.Parameters.AddWithValue("@p", password ?? "");
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
                {
                    da.Fill(ds, "User");
                }
            }
            DataTable user = ds.Tables["User"];
            if (user.Rows.Count == 0)
                throw new UnauthorizedAccessException("帐套、用户名或密码错误");
            user.Columns.Add("DBSwitch");
            user.Rows[0]["DBSwitch"] = string.Format("'AGT_TRAD.','{0}'", user.Rows[0]["Account"]);
            return DataCtrl.ZipDataset(ds);
        }

        /// <summary>Runs one statement with name/value parameter pairs; returns its first value.</summary>
        private object Sql(string sql, params object[] nameValues)
        {
            using (SQLiteConnection con = store.Open())
            using (SQLiteCommand cmd = new SQLiteCommand(sql, con))
            {
                for (int i = 0; i < nameValues.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1] ?? DBNull.Value);
                object v = cmd.ExecuteScalar();
                return v == DBNull.Value ? null : v;
            }
        }
    }
}
