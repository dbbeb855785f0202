// Stand-in for the company's data server: the console program that starts DataServer.
using System;
using System.Threading;

namespace WFPServer
{
    internal static class Program
    {
        /// <summary>
        /// mono WFPServer.exe --port N --data DIR [--remoting-port M]
        /// </summary>
        private static int Main(string[] args)
        {
            int port = 8090, remotingPort = 0;
            string data = "WFPServerData";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--data") data = args[i + 1];
                else if (args[i] == "--remoting-port") remotingPort = int.Parse(args[i + 1]);
                else
                {
                    Console.Error.WriteLine("usage: WFPServer.exe --port N --data DIR [--remoting-port M]");
                    return 2;
                }
            }
            new DataServer(data).Start(port, remotingPort);
            Console.WriteLine("WFPServer: http://127.0.0.1:{0}/WFPWS_DataSource.asmx{1}, data in {2}", port,
                remotingPort > 0 ? string.Format(", remoting tcp://127.0.0.1:{0}/WFPWS_DataSource.asmx", remotingPort) : "", data);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
