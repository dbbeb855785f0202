using System;
using System.Configuration;
using System.Diagnostics;
using System.Threading;
using DortaRo;

namespace DortaRoService
{
    /// <summary>
    /// The service that runs the order-sync engine (MonitorWinService, one service a function
    /// type: ZendazoSdkWin_Trade, _Delivery, _Item, _UpDown, _Others), as a console program:
    ///
    ///     DortaRoService.exe [Trade|Delivery|Item|UpDown|Others]
    ///
    /// runs the jobs of that function type (all jobs when none is given) until the process is
    /// stopped (Ctrl+C or a signal). The engine reads the connection from web.config beside the program
    /// (ConfigPath) and its settings from DortaRoService.exe.config; the appSettings dbname,
    /// isservice and version are handed to ExcuteAllOp. The watchdog (BaseExcute.ThreadGuardByDic, its
    /// System.Timers.Timer form) runs every 15 minutes, as the thread-pool runner's timer does: a worker
    /// past its expiry is stopped and removed, and the next shop-list pass starts it again.
    /// </summary>
    public static class Program
    {
        static System.Timers.Timer guard;

        public static int Main(string[] args)
        {
            Start(args.Length > 0 ? args[0] : "");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        /// <summary>Starts the engine for one function type; its threads run on in the background.</summary>
        public static BaseExcute Start(string funType)
        {
            BaseExcute engine = new BaseExcute
            {
                ConfigPath = AppDomain.CurrentDomain.BaseDirectory,
                FunType = funType,
                EventLog = new EventLog("Application", ".", "DortaRoService")
            };
            engine.ExcuteAllOp(ConfigurationManager.AppSettings["dbname"] ?? "", ConfigurationManager.AppSettings["isservice"] ?? "1", ConfigurationManager.AppSettings["version"] ?? "1");
            guard = new System.Timers.Timer(900000);
            guard.Elapsed += engine.ThreadGuardByDic;
            guard.Start();
            Console.WriteLine("DortaRoService {0} started", string.IsNullOrEmpty(funType) ? "(all jobs)" : funType);
            return engine;
        }
    }
}
