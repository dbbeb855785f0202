// Stand-in for the company's update servers: the command that starts them.
using System;
using System.Threading;

namespace UpdateServer
{
    static class Program
    {
        const string Usage = "usage: UpdateServer.exe --dir FOLDER [--port 8080] [--update-port PORT] [--update-host 127.0.0.1] [--chunk BYTES] [--max-clients N] [--disable]";

        static int Main(string[] args)
        {
            string dir = null, updateHost = "127.0.0.1";
            int port = 8080, updatePort = -1, chunk = 64 * 1024, maxClients = 0;
            bool disable = false;
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    switch (args[i])
                    {
                        case "--dir": dir = args[++i]; break;
                        case "--port": port = int.Parse(args[++i]); break;
                        case "--update-port": updatePort = int.Parse(args[++i]); break;
                        case "--update-host": updateHost = args[++i]; break;
                        case "--chunk": chunk = int.Parse(args[++i]); break;
                        case "--max-clients": maxClients = int.Parse(args[++i]); break;
                        case "--disable": disable = true; break;
                        default: throw new ArgumentException(args[i]);
                    }
                }
                if (dir == null) throw new ArgumentException("--dir");
            }
            catch (Exception)
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }

            Host host = new Host(dir, port, updatePort < 0 ? port : updatePort)
            {
                UpdateHost = updateHost,
                ChunkSize = chunk,
                Disabled = disable,
            };
            host.Update.MaxClients = maxClients;
            host.Start();
            Console.WriteLine("config server tcp://127.0.0.1:{0}/ConfigServerUrl, update server tcp://127.0.0.1:{1}/UpdateServerUrl, serving {2}",
                host.ConfigPort, host.UpdatePort, dir);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
