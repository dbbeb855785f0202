using System.Data;
using System.IO;
using System.IO.Compression;

namespace MIDETORPublic
{
    /// <summary>
    /// Compression of what goes over the wire to the data server: a DataSet travels as its XML
    /// (schema and rows) in GZip, plain bytes as GZip. Both ends (016 and the data server) use
    /// these same routines.
    /// </summary>
    public static partial class DataCtrl
    {
        public static byte[] ZipDataset(DataSet ds)
        {
            if (ds == null)
                return null;
            using (MemoryStream ms = new MemoryStream())
            {
                ds.WriteXml(ms, XmlWriteMode.WriteSchema);
                return ZipByte(ms.ToArray());
            }
        }

        public static DataSet UnzipDataset(byte[] data)
        {
            if (data == null)
                return null;
            DataSet ds = new DataSet();
            using (MemoryStream ms = new MemoryStream(UnzipByte(data)))
            {
                ds.ReadXml(ms, XmlReadMode.ReadSchema);
            }
            return ds;
        }

        public static byte[] ZipByte(byte[] data)
        {
            if (data == null)
                return null;
            using (MemoryStream ms = new MemoryStream())
            {
                using (GZipStream zs = new GZipStream(ms, CompressionMode.Compress))
                {
                    zs.Write(data, 0, data.Length);
                }
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Puts the values of a parameter string ('name','value'[##]…) into sql in place of the
        /// marks #name#; a mark with no parameter stays.
        /// </summary>
        public static string ParseSql(string sql, string param)
        {
            foreach (string entry in (param ?? "").Split(new[] { "[##]" }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                string[] pair = entry.Trim().Split(new[] { "','" }, 2, System.StringSplitOptions.None);
                if (pair.Length == 2)
                    sql = sql.Replace("#" + pair[0].TrimStart('\'') + "#", pair[1].TrimEnd('\''));
            }
            return sql;
        }

        public static byte[] UnzipByte(byte[] data)
        {
            if (data == null)
                return null;
            using (GZipStream zs = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (MemoryStream ms = new MemoryStream())
            {
                zs.CopyTo(ms);
                return ms.ToArray();
            }
        }
    }
}
