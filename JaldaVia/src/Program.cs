using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using MIDETORUtility;




namespace JaldaVia
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            bool isRuning = false;

            string exePath = Application.ExecutablePath;


            // 构造名称,名称指修复程序实例所在的精确路径，包括盘符，路径等
            exePath = exePath.Replace(Path.VolumeSeparatorChar, '_');
            exePath = exePath.Replace(Path.DirectorySeparatorChar, '_');
            exePath = exePath.Replace('.', '_');


            // The mutex name is the updater's full path with separators and dots replaced,
            // lowercased, so one copy runs per install folder. For example, C:\App\JaldaVia.exe
            // becomes c__app_jaldavia_exe.
            using (Mutex mutex = new Mutex(true, exePath.ToLower(), out isRuning))
            {
                // The flag is false when another process already owns this mutex, so this instance
                // exits without touching files.
                if (isRuning == false)
                {
                    RunLog.WriteLog("检测到之前运行过启动程序，本应用实例已直接退出");
                    return;
                }


                // Backups are removed before the form loads, while this instance holds the mutex.
                deleteOld();

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new frmMain(args));

                mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// 删除更新文件
        /// </summary>
        static void deleteOld()
        {
            string path = Application.StartupPath;
            string[] arExeFile = new string[] { "JaldaVia.exe", "MIDETORUtility.dll", "DrabeTras.dll"};

            foreach (string exeFile in arExeFile)
            {
                string title = Path.GetFileNameWithoutExtension(exeFile);
                string ext = Path.GetExtension(exeFile);

                // For example, JaldaVia.exe maps to JaldaVia_o.exe.
                string oldFileFullName = Path.Combine(path, title + "_o" + ext);

                if (File.Exists(oldFileFullName))
                    File.Delete(oldFileFullName);
            }

        }



    }
}
