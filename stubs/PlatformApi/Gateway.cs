// Stand-in for the platform gateways (Taobao TOP at /router/rest, PaiPai at /deal/*.xhtml and
// /item/*.xhtml, JD's token service at /oauth/token). It listens on 127.0.0.1 only. Plain-http
// plug-ins reach it as their HTTP proxy (the request line then holds the gateway's absolute URL);
// others call it by its own address.
// Either way only the path and the parameters count.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;

namespace PlatformApi
{
    public class Gateway
    {
        private readonly Store store;
        private TcpListener listener;

        public Gateway(Store store)
        {
            this.store = store;
        }

        public void Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void Loop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        /// <summary>One request per connection: request line, headers, form body; the reply closes it.</summary>
        private void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    string[] request = ReadLine(stream).Split(' ');
                    var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    for (string line = ReadLine(stream); line.Length > 0; line = ReadLine(stream))
                    {
                        int colon = line.IndexOf(':');
                        if (colon > 0) headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                    }
                    string target = request[1];
                    if (target.StartsWith("http://") || target.StartsWith("https://"))
                        target = target.Substring(target.IndexOf('/', target.IndexOf("//") + 2));
                    int q = target.IndexOf('?');
                    string path = q < 0 ? target : target.Substring(0, q);
                    var parms = new Dictionary<string, string>();
                    if (q >= 0) AddForm(parms, target.Substring(q + 1));
                    string length;
                    // The body is read only by Content-Length: a body sent with Transfer-Encoding:
                    // chunked is not decoded here and never reaches the parameters, while HTTP
                    // servers accept chunked bodies.
                    if (headers.TryGetValue("Content-Length", out length) && int.Parse(length) > 0)
                    {
                        byte[] body = new byte[int.Parse(length)];
                        for (int read = 0; read < body.Length;)
                        {
                            int n = stream.Read(body, read, body.Length - read);
                            if (n <= 0) break;
                            read += n;
                        }
                        AddForm(parms, Encoding.UTF8.GetString(body));
                    }
                    string reply = path == "/router/rest" ? new Top(store).Handle(parms)
                        : path == "/oauth/token" ? new JdOauth(store).Handle(parms)
                        : new PaiPai(store).Handle(path, parms, headers);
                    Write(stream, reply == null ? "404 Not Found" : "200 OK", reply ?? "");
                }
                catch (Exception e)
                {
                    try { Write(stream, "500 Internal Server Error", e.Message); } catch (IOException) { }
                }
            }
        }

        private static void AddForm(Dictionary<string, string> parms, string form)
        {
            foreach (string pair in form.Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq <= 0) continue;
                parms[HttpUtility.UrlDecode(pair.Substring(0, eq), Encoding.UTF8)] = HttpUtility.UrlDecode(pair.Substring(eq + 1), Encoding.UTF8);
            }
        }

        private static string ReadLine(Stream stream)
        {
            var bytes = new List<byte>();
            for (int b = stream.ReadByte(); b >= 0 && b != '\n'; b = stream.ReadByte())
                if (b != '\r') bytes.Add((byte)b);
            return Encoding.UTF8.GetString(bytes.ToArray());
        }

        private static void Write(Stream stream, string status, string text)
        {
            byte[] body = Encoding.UTF8.GetBytes(text);
            byte[] head = Encoding.ASCII.GetBytes(string.Format(
                "HTTP/1.1 {0}\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: {1}\r\nConnection: close\r\n\r\n", status, body.Length));
            stream.Write(head, 0, head.Length);
            stream.Write(body, 0, body.Length);
        }
    }
}
