/*
 * Allows one launcher per executable path: a named mutex derived from that path makes later copies
 * log and exit, while the first copy runs StartMain and then releases the mutex.
 */
using System;
using System.Windows.Forms;

using System.IO;

namespace MIDETORClient
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool isRunning = false;
            string AppGuid = Application.ExecutablePath;
            AppGuid = AppGuid.Replace(Path.VolumeSeparatorChar, '_');
            AppGuid = AppGuid.Replace(Path.DirectorySeparatorChar, '_');
            AppGuid = AppGuid.Replace('.', '_');
            // Lowercasing makes paths that differ only in letter case share one mutex; isRunning
            // is true only if this call created it.
            System.Threading.Mutex run = new System.Threading.Mutex(true, AppGuid.ToLower(), out isRunning);
            using (run)
            {
                if (!isRunning)
                {
                    RunLog.WriteLog("检测到之前运行过启动程序，本应用实例已直接退出");
                    return;
                }
                StartMain start = new StartMain();
                start.Start();
                run.ReleaseMutex();
            }
        }
    }
}
