using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Enterprise.Tests
{
    /// <summary>Where the built program lies, and how to run one of its executables under Mono.</summary>
    public static class Repo
    {
        /// <summary>The folder of the test assembly (the runner runs without app domains).</summary>
        public static string Bin
        {
            get { return Path.GetDirectoryName(typeof(Repo).Assembly.Location); }
        }

        public static string Root
        {
            get
            {
                string dir = Bin;
                while (!File.Exists(Path.Combine(dir, "Enterprise.sln")))
                    dir = Path.GetDirectoryName(dir.TrimEnd('/'));
                return dir;
            }
        }

        public static string Out(params string[] parts)
        {
            return Path.Combine(Root, "out", Path.Combine(parts));
        }

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ent-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Writes a file below dir (folders made as needed) with the given last write time.</summary>
        public static string WriteFile(string dir, string rel, string text, DateTime time)
        {
            string path = Path.Combine(dir, rel);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            File.SetLastWriteTime(path, time);
            return path;
        }

        static int lastPort = new Random().Next(12000);

        /// <summary>
        /// A loopback port that no one listens on, for a server a test starts. The ports are taken
        /// in turn below the system's range for outgoing connections (32768 up), so that neither a
        /// connection nor another test's server takes one before its server binds it.
        /// </summary>
        public static int FreePort()
        {
            while (true)
            {
                int port = 20000 + Interlocked.Increment(ref lastPort) % 12000;
                var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, port);
                try
                {
                    listener.Start();
                    listener.Stop();
                    return port;
                }
                catch (System.Net.Sockets.SocketException)
                {
                }
            }
        }

        /// <summary>Runs a managed exe under Mono and waits for it to end.</summary>
        public static int RunMono(string exe, string args = "", int timeoutMs = 60000)
        {
            var info = new ProcessStartInfo("mono", "\"" + exe + "\" " + args)
            {
                UseShellExecute = false,
                WorkingDirectory = Path.GetDirectoryName(exe)
            };
            using (Process p = Process.Start(info))
            {
                if (!p.WaitForExit(timeoutMs)) { p.Kill(); throw new TimeoutException(exe); }
                return p.ExitCode;
            }
        }

        /// <summary>Waits until a file appears, for what a started process writes.</summary>
        public static bool WaitForFile(string path, int timeoutMs = 20000)
        {
            for (int waited = 0; waited < timeoutMs; waited += 100)
            {
                if (File.Exists(path)) return true;
                Thread.Sleep(100);
            }
            return File.Exists(path);
        }
    }
}
