// Stand-in for the company's data server (the WFPWS data service behind WFPWS_DataSource.asmx),
// which this project does not hold. It answers what 016's transports send: the SOAP 1.1 calls of
// the web transport (HttpListener on 127.0.0.1) and, on request, the .NET Remoting endpoint of the
// remoting transport, both on loopback. Data lives in one SQLite file in the data folder; work
// tables are SQL files (worktables/<name>.sql), DortaRo's procedures procs/<name>.sql.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Text;
using System.Threading;
using System.Xml;

namespace WFPServer
{
    /// <summary>
    /// The HTTP side: discovery document on GET, SOAP operations on POST. Each operation is the
    /// method of the same name on Operations, its arguments bound by element name.
    /// </summary>
    public class DataServer
    {
        public const string Ns = "http://midetor.example/";
        private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";

        private readonly Operations ops;
        private HttpListener listener;
        private TcpChannel channel;
        private RemotingEndpoint endpoint;

        public DataServer(string dataDir)
        {
            ops = new Operations(new Store(dataDir));
        }

        /// <summary>Listens on 127.0.0.1:port; with remotingPort > 0 also serves the remoting transport.</summary>
        public void Start(int port, int remotingPort = 0)
        {
            listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
            if (remotingPort > 0)
            {
                var props = new System.Collections.Hashtable();
                props["port"] = remotingPort;
                props["bindTo"] = "127.0.0.1";
                props["name"] = "WFPServer" + remotingPort;
                channel = new TcpChannel(props, null, new BinaryServerFormatterSinkProvider { TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full });
                ChannelServices.RegisterChannel(channel, false);
                endpoint = new RemotingEndpoint { Ops = ops };
                RemotingServices.Marshal(endpoint, "WFPWS_DataSource.asmx");
            }
        }

        public void Stop()
        {
            listener.Close();
            if (channel != null)
            {
                RemotingServices.Disconnect(endpoint);
                ChannelServices.UnregisterChannel(channel);
            }
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(delegate { Handle(ctx); });
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            string reply;
            int status = 200;
            string url = ctx.Request.Url.GetLeftPart(UriPartial.Path);
            if (ctx.Request.HttpMethod == "GET")
            {
                reply = "<?xml version=\"1.0\" encoding=\"utf-8\"?><discovery xmlns=\"http://schemas.xmlsoap.org/disco/\">"
                    + "<soap address=\"" + SecurityElementEscape(url) + "\" xmlns:q1=\"" + Ns + "\" binding=\"q1:WFPWS_DataSourceSoap\" xmlns=\"http://schemas.xmlsoap.org/disco/soap/\" />"
                    + "</discovery>";
            }
            else
            {
                try
                {
                    reply = Invoke(ctx.Request.InputStream);
                }
                catch (Exception ex)
                {
                    Exception inner = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                    status = 500;
                    reply = Envelope("<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + SecurityElementEscape(inner.Message) + "</faultstring></soap:Fault>");
                }
            }
            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            try
            {
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = "text/xml; charset=utf-8";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
            catch (IOException)
            {
                // The client has gone (closed or timed out): its reply is dropped, the server goes on.
            }
            catch (ObjectDisposedException)
            {
                // The server was stopped while the call ran: its reply is dropped.
            }
        }

        private string Invoke(Stream body)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(body);
            XmlElement call = null;
            foreach (XmlNode n in doc.GetElementsByTagName("Body", SoapNs)[0].ChildNodes)
            {
                if (n is XmlElement) { call = (XmlElement)n; break; }
            }
            MethodInfo m = typeof(Operations).GetMethod(call.LocalName);
            if (m == null)
                throw new InvalidOperationException("服务器不支持此操作: " + call.LocalName);
            ParameterInfo[] ps = m.GetParameters();
            object[] args = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
            {
                XmlElement e = call[ps[i].Name, Ns];
                args[i] = ReadValue(e, ps[i].ParameterType);
            }
            object result = m.Invoke(ops, args);
            string op = call.LocalName;
            StringBuilder sb = new StringBuilder();
            sb.Append("<" + op + "Response xmlns=\"" + Ns + "\">");
            if (m.ReturnType != typeof(void) && result != null)
                sb.Append("<" + op + "Result>" + WriteValue(result) + "</" + op + "Result>");
            sb.Append("</" + op + "Response>");
            return Envelope(sb.ToString());
        }

        private static object ReadValue(XmlElement e, Type t)
        {
            bool nil = e == null || e.GetAttribute("nil", "http://www.w3.org/2001/XMLSchema-instance") == "true";
            if (t == typeof(int))
                return nil ? 0 : XmlConvert.ToInt32(e.InnerText);
            if (nil)
                return null;
            if (t == typeof(byte[]))
                return Convert.FromBase64String(e.InnerText);
            if (t == typeof(DataSet))
            {
                DataSet ds = new DataSet();
                XmlElement schema = null, data = null;
                foreach (XmlNode n in e.ChildNodes)
                {
                    if (n.LocalName == "schema") schema = (XmlElement)n;
                    if (n.LocalName == "diffgram") data = (XmlElement)n;
                }
                if (schema != null)
                    ds.ReadXmlSchema(new XmlNodeReader(schema));
                if (data != null)
                    ds.ReadXml(new XmlNodeReader(data), XmlReadMode.DiffGram);
                return ds;
            }
            return e.InnerText;
        }

        private static string WriteValue(object v)
        {
            if (v is byte[])
                return Convert.ToBase64String((byte[])v);
            if (v is bool)
                return XmlConvert.ToString((bool)v);
            return SecurityElementEscape(v.ToString());
        }

        private static string Envelope(string body)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapNs
                + "\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><soap:Body>"
                + body + "</soap:Body></soap:Envelope>";
        }

        private static string SecurityElementEscape(string s)
        {
            return System.Security.SecurityElement.Escape(s);
        }
    }

    /// <summary>
    /// The remoting transport's server object: a subclass of 016's client-side type, answering the
    /// members that MIDETORDataRemoting calls with the same operations as the web side.
    /// </summary>
    public class RemotingEndpoint : MIDETORRemoting.WFPWS_DataSource
    {
        internal Operations Ops;

        public override byte[] MIDETOR_SYS_WTExecSQLSE(int EType, string EObjname, int TaskID, string EParam, string EUserName, string encryptKey1, string encryptKey2)
        { return Ops.MIDETOR_SYS_WTExecSQLSE(EType, EObjname, TaskID, EParam, EUserName, encryptKey1, encryptKey2); }

        public override byte[] MIDETOR_SYS_ExeWTSelectSQLOutSE(string EObjname, int TaskID, string EParam, string EUserName, byte[] updata, string encryptKey1, string encryptKey2)
        { return Ops.MIDETOR_SYS_ExeWTSelectSQLOutSE(EObjname, TaskID, EParam, EUserName, updata, encryptKey1, encryptKey2); }

        public override byte[] MIDETOR_SYS_ExeWTRunSQLSE(string SqlType, string Param, string EWordKey1, string EWordKey2, string EWordKey3, string EUserName, string encryptKey1, string encryptKey2)
        { return Ops.MIDETOR_SYS_ExeWTRunSQLSE(SqlType, Param, EWordKey1, EWordKey2, EWordKey3, EUserName, encryptKey1, encryptKey2); }

        public override bool MIDETOR_SYS_BuildExcelCHK(int WorkAppID, string FilePath, string FileName, DataSet DS, string UserName, string encryptKey1, string encryptKey2)
        { return Ops.MIDETOR_SYS_BuildExcelCHK(WorkAppID, FilePath, FileName, DS, UserName, encryptKey1, encryptKey2); }

        public override void MIDETOR_SYS_SaveRecordStreamSE(string EUserName, int TaskID, string EWorktable, byte[] MydsByte, string encryptKey1, string encryptKey2)
        { Ops.MIDETOR_SYS_SaveRecordStreamSE(EUserName, TaskID, EWorktable, MydsByte, encryptKey1, encryptKey2); }

        public override byte[] MIDETOR_SYS_GetRecordStreamSE(int TaskID, string EWorkTable, string encryptKey1, string encryptKey2)
        { return Ops.MIDETOR_SYS_GetRecordStreamSE(TaskID, EWorkTable, encryptKey1, encryptKey2); }

        public override string MIDETOR_SYS_UploadCHK(byte[] ZipFileStream, string FileName, string FileExt, string encryptKey1, string encryptKey2)
        { return Ops.MIDETOR_SYS_UploadCHK(ZipFileStream, FileName, FileExt, encryptKey1, encryptKey2); }

        public override string MIDETOR_SYS_UploadNZCHK(byte[] ZipFileStream, string FileName, string FileExt, string encryptKey1, string encryptKey2)
        { return Ops.MIDETOR_SYS_UploadNZCHK(ZipFileStream, FileName, FileExt, encryptKey1, encryptKey2); }

        public override byte[] MIDETOR_SYS_DownloadCHK(string FileName, string encryptKey1, string encryptKey2)
        { return Ops.MIDETOR_SYS_DownloadCHK(FileName, encryptKey1, encryptKey2); }

        public override byte[] MIDETOR_SYS_DownloadNZCHK(string FileName, string encryptKey1, string encryptKey2)
        { return Ops.MIDETOR_SYS_DownloadNZCHK(FileName, encryptKey1, encryptKey2); }

        public override void MIDETOR_SYS_FileToDBStreamCHK(string FileName, string TableName, string FieldName, int Objid, string UserName, string encryptKey1, string encryptKey2)
        { Ops.MIDETOR_SYS_FileToDBStreamCHK(FileName, TableName, FieldName, Objid, UserName, encryptKey1, encryptKey2); }

        public override string MIDETOR_SYS_DBStreamToFileCHK(string TableName, string FieldName, string FileName, int Objid, string UserName, byte[] MydsByte, string encryptKey1, string encryptKey2)
        { return Ops.MIDETOR_SYS_DBStreamToFileCHK(TableName, FieldName, FileName, Objid, UserName, MydsByte, encryptKey1, encryptKey2); }

        public override string MIDETOR_SYS_ModelToFileCHK(string ModelFileName, string TableName, string FieldName, string FileName, int Objid, string UserName, byte[] MydsByte, string encryptKey1, string encryptKey2)
        { return Ops.MIDETOR_SYS_ModelToFileCHK(ModelFileName, TableName, FieldName, FileName, Objid, UserName, MydsByte, encryptKey1, encryptKey2); }

        public override byte[] MIDETOR_SYS_WFInport(byte[] dsdata, string username, string encrypt, string strkey)
        { return Ops.MIDETOR_SYS_WFInport(dsdata, username, encrypt, strkey); }

        public override byte[] MIDETOR_SYS_BytesSQL(byte[] argsBts)
        { return Ops.MIDETOR_SYS_BytesSQL(argsBts); }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
