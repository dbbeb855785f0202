using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

namespace MIDETORPublic.BytesQuery
{
    /// <summary>
    /// Named parameters of a binary SQL call, in the order they were added.
    /// </summary>
    public class ParaList : List<KeyValuePair<string, string>>
    {
        public void AddParameter(string name, string value)
        {
            Add(new KeyValuePair<string, string>(name, value));
        }

        /// <summary>The list in the string form of the work-table calls: 'name','value'[##]…</summary>
        public string MIDETORString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> p in this)
            {
                if (sb.Length > 0)
                    sb.Append("[##]");
                sb.AppendFormat("'{0}','{1}'", p.Key, p.Value);
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// Packing of DataSets for binary calls.
    /// </summary>
    public static class BytesQuery
    {
        /// <summary>
        /// Packs a DataSet: mode 1 sends the schema only, 2 the rows only, 3 both. The bytes are
        /// compressed; DataSetParse.Parse(bytes, true, …) reads them back.
        /// </summary>
        public static byte[] QueryDataSet(int mode, DataSet ds)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                ms.WriteByte((byte)mode);
                if (mode == 1)
                    ds.WriteXmlSchema(ms);
                else
                    ds.WriteXml(ms, mode == 2 ? XmlWriteMode.IgnoreSchema : XmlWriteMode.WriteSchema);
                return DataCtrl.ZipByte(ms.ToArray());
            }
        }
    }

    /// <summary>
    /// Reader of packed query results.
    /// </summary>
    public abstract class QueryParse : IDisposable
    {
        /// <summary>
        /// Reads data; zipped tells whether the bytes are compressed. False with err set when the
        /// bytes are missing or cannot be read.
        /// </summary>
        public abstract bool Parse(byte[] data, bool zipped, ref string err);

        public virtual void Dispose()
        {
        }
    }

    /// <summary>
    /// Reads bytes packed by BytesQuery.QueryDataSet back into a DataSet.
    /// </summary>
    public class DataSetParse : QueryParse
    {
        public DataSet DataSet { get; private set; }

        public override bool Parse(byte[] data, bool zipped, ref string err)
        {
            DataSet = null;
            if (data == null || data.Length == 0)
            {
                if (string.IsNullOrEmpty(err))
                    err = "没有返回数据";
                return false;
            }
            try
            {
                byte[] raw = zipped ? DataCtrl.UnzipByte(data) : data;
                DataSet ds = new DataSet();
                using (MemoryStream ms = new MemoryStream(raw, 1, raw.Length - 1))
                {
                    if (raw[0] == 1)
                        ds.ReadXmlSchema(ms);
                    else
                        ds.ReadXml(ms, raw[0] == 2 ? XmlReadMode.InferSchema : XmlReadMode.ReadSchema);
                }
                DataSet = ds;
                return true;
            }
            catch (Exception ex)
            {
                err = ex.Message;
                return false;
            }
        }
    }

    /// <summary>
    /// Arguments of the binary SQL call (MIDETOR_SYS_BytesSQL), packed into bytes for the wire.
    /// </summary>
    public class ExeSQLSEArgs
    {
        public RunSqlType SqlType;
        public string EObjname;
        public int TaskID;
        public string EUserName;
        public byte[] UpData;
        public ParaList Parameters;
        public string EncryptKey1;
        public string EncryptKey2;

        public ExeSQLSEArgs()
        {
        }

        public ExeSQLSEArgs(RunSqlType type, string objname, int taskID, string userName, byte[] updata, ParaList list, string encryptKey1, string encryptKey2)
        {
            SqlType = type;
            EObjname = objname;
            TaskID = taskID;
            EUserName = userName;
            UpData = updata;
            Parameters = list ?? new ParaList();
            EncryptKey1 = encryptKey1;
            EncryptKey2 = encryptKey2;
        }

        public byte[] ToBytes()
        {
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter w = new BinaryWriter(ms, Encoding.UTF8))
            {
                w.Write((int)SqlType);
                w.Write(EObjname ?? "");
                w.Write(TaskID);
                w.Write(EUserName ?? "");
                w.Write(UpData == null ? -1 : UpData.Length);
                if (UpData != null)
                    w.Write(UpData);
                w.Write(Parameters.Count);
                foreach (KeyValuePair<string, string> p in Parameters)
                {
                    w.Write(p.Key ?? "");
                    w.Write(p.Value ?? "");
                }
                w.Write(EncryptKey1 ?? "");
                w.Write(EncryptKey2 ?? "");
                w.Flush();
                return ms.ToArray();
            }
        }

        public static ExeSQLSEArgs FromBytes(byte[] data)
        {
            using (BinaryReader r = new BinaryReader(new MemoryStream(data), Encoding.UTF8))
            {
                ExeSQLSEArgs a = new ExeSQLSEArgs();
                a.SqlType = (RunSqlType)r.ReadInt32();
                a.EObjname = r.ReadString();
                a.TaskID = r.ReadInt32();
                a.EUserName = r.ReadString();
                int n = r.ReadInt32();
                a.UpData = n < 0 ? null : r.ReadBytes(n);
                a.Parameters = new ParaList();
                for (int i = r.ReadInt32(); i > 0; i--)
                    a.Parameters.AddParameter(r.ReadString(), r.ReadString());
                a.EncryptKey1 = r.ReadString();
                a.EncryptKey2 = r.ReadString();
                return a;
            }
        }
    }

    /// <summary>
    /// Reply of the binary SQL call: success flag, the server's message, and the packed result.
    /// </summary>
    public class ExeSQLSEResult
    {
        public bool Sucess;
        public string InfoMessage = "";
        public byte[] ResultArray;

        public byte[] ToBytes()
        {
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter w = new BinaryWriter(ms, Encoding.UTF8))
            {
                w.Write(Sucess);
                w.Write(InfoMessage ?? "");
                w.Write(ResultArray == null ? -1 : ResultArray.Length);
                if (ResultArray != null)
                    w.Write(ResultArray);
                w.Flush();
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Loads a reply. False when the bytes are unreadable (err tells why) or when the server
        /// reports a failure (err is its message).
        /// </summary>
        public bool LoadFromBytes(byte[] data, out string err)
        {
            err = "";
            if (data == null)
            {
                err = "服务器没有返回数据";
                return false;
            }
            try
            {
                using (BinaryReader r = new BinaryReader(new MemoryStream(data), Encoding.UTF8))
                {
                    Sucess = r.ReadBoolean();
                    InfoMessage = r.ReadString();
                    int n = r.ReadInt32();
                    ResultArray = n < 0 ? null : r.ReadBytes(n);
                }
            }
            catch (Exception ex)
            {
                err = ex.Message;
                return false;
            }
            if (!Sucess)
                err = InfoMessage;
            return Sucess;
        }
    }
}
