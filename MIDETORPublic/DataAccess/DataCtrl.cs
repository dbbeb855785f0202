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
