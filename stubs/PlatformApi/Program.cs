// Stand-in for the e-commerce platform gateways that plug-ins 001-003 call: the console program
// that starts the Gateway.
using System;
using System.Threading;

namespace PlatformApi
{
    internal static class Program
    {
        /// <summary>
        /// mono PlatformApi.exe --port N --data DIR
        /// </summary>
        private static int Main(string[] args)
        {
            int port = 8190;
            string data = "PlatformApiData";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--data") data = args[i + 1];
                else
                {
                    Console.Error.WriteLine("usage: PlatformApi.exe --port N --data DIR");
                    return 2;
                }
            }
            new Gateway(new Store(data)).Start(port);
            Console.WriteLine("PlatformApi: http://127.0.0.1:{0}/ (TOP /router/rest, PaiPai /deal, /item), store {1}", port, data);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
