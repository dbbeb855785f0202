/*
 * Runs the updater as a separate mono process against an update host that lives in this test
 * process, then checks by file system what it staged and what the host sent. The constructor picks
 * a free loopback port, starts the host serving m_Served, and copies the built run folder into
 * m_Root. Each test seeds served and local files, calls Start to write the settings and launch an
 * exe, then polls for files and reads the host's counters. Start replaces m_Updater, and Dispose
 * kills it if it is still running before stopping the host.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using JaldaVia;
using MIDETORUtility;
using UpdateServer;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// S3: the updater asks the config server for the update server, lists the files, downloads the
    /// changed ones into JaldaVia/ (with pause and resume), and the launcher (S1) applies them.
    /// The servers are the stand-in, in this process on a free loopback port.
    /// </summary>
    public class UpdaterTests : IDisposable
    {
        /// <summary>
        /// Served files stamped New and local files stamped Old count as changed; the first test
        /// gives served midetor.exe the same time and content as the local copy and checks that it
        /// is not downloaded.
        /// </summary>
        static readonly DateTime Old = new DateTime(2020, 1, 1), New = new DateTime(2024, 1, 1);
        const string LoginUrl = "http://127.0.0.1:8090";

        /// <summary>
        /// m_Root holds the WFPCJ run folder, the JaldaVia staging folder and the update notes;
        /// m_Served is the folder the host offers for download.
        /// </summary>
        readonly string m_Root = Repo.TempDir(), m_Served = Repo.TempDir();
        readonly Host m_Host;
        Process m_Updater;

        public UpdaterTests()
        {
            // Port 0 lets the OS choose a free port, which is read back and released so the host
            // can bind it.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // One port is given for both services; Start reads ConfigPort and UpdatePort back from
            // the host rather than reusing this value.
            m_Host = new Host(m_Served, port, port);
            m_Host.Start();

            // The run folder as built: the updater and its libraries; the main program is a probe.
            string run = Path.Combine(m_Root, "WFPCJ");
            Directory.CreateDirectory(run);
            foreach (string file in Directory.GetFiles(Repo.Out("WFPCJ"), "*.dll").Concat(new[] { Repo.Out("WFPCJ", "JaldaVia.exe") }))
                File.Copy(file, Path.Combine(run, Path.GetFileName(file)));
            // Probe.exe runs as midetor.exe, and the launcher test waits for midetor.started in
            // WFPCJ as proof that the launcher started it.
            File.Copy(Path.Combine(Repo.Bin, "Probe.exe"), Path.Combine(run, "midetor.exe"));
            File.Copy(Path.Combine(Repo.Bin, "UpdaterDriver.exe"), Path.Combine(run, "UpdaterDriver.exe"));
        }

        public void Dispose()
        {
            if (m_Updater != null && !m_Updater.HasExited) m_Updater.Kill();
            m_Host.Dispose();
        }

        // Points the program at the stand-in through its own settings file, as the settings dialog saves it.
        void Start(string exe, bool silent, params string[] args)
        {
            // Settings are saved against the path of the exe being started, so the driver run is
            // configured the same way as JaldaVia.exe.
            string path = Path.Combine(m_Root, "WFPCJ", exe), message = null;
            UpdateSettings settings = new UpdateSettings { ConfigServer = "127.0.0.1", ConfigServerPort = m_Host.ConfigPort, UpdateServerPort = m_Host.UpdatePort, Slient = silent };
            Assert.True(Settings<UpdateSettings>.Save(path, settings, ref message), message);
            // Each argument is wrapped in quotes so temp paths containing spaces reach args
            // intact.
            m_Updater = Process.Start(new ProcessStartInfo("mono", "\"" + path + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                WorkingDirectory = Path.GetDirectoryName(path)
            });
        }

        string Log()
        {
            string log = Path.Combine(m_Root, "WFPCJ", "Runlogs", "Runlog.log");
            // An empty string keeps the assertion messages usable when no log has been written
            // yet.
            return File.Exists(log) ? File.ReadAllText(log) : "";
        }

        [Fact]
        public void StartedWithServerUrlDownloadsChangedFilesThatTheLauncherApplies()
        {
            Repo.WriteFile(m_Root, "WFPCJ/sub/a.dll", "old a", Old);
            Repo.WriteFile(m_Served, "sub/a.dll", "new a", New);
            File.Copy(Path.Combine(m_Root, "WFPCJ", "midetor.exe"), Path.Combine(m_Served, "midetor.exe"));
            File.SetLastWriteTime(Path.Combine(m_Served, "midetor.exe"), File.GetLastWriteTime(Path.Combine(m_Root, "WFPCJ", "midetor.exe")));
            Repo.WriteFile(m_Served, "WFPCJ_Update.txt", "2.0: 新增功能", New);

            Start("JaldaVia.exe", true, LoginUrl);

            // Only the first wait gets 60 seconds; once a.dll is staged, the notes file is
            // expected to follow within the default wait.
            Assert.True(Repo.WaitForFile(Path.Combine(m_Root, "JaldaVia", "sub", "a.dll"), 60000), Log());
            Assert.True(Repo.WaitForFile(Path.Combine(m_Root, "WFPCJ_Update.txt")), Log());
            Assert.False(File.Exists(Path.Combine(m_Root, "JaldaVia", "midetor.exe")), "an unchanged file was downloaded");
            // The updater must be stopped before MIDETORClient runs, which then copies the staged
            // JaldaVia/sub/a.dll over WFPCJ/sub/a.dll.
            m_Updater.Kill();
            m_Updater.WaitForExit();

            File.Copy(Repo.Out("MIDETORClient.exe"), Path.Combine(m_Root, "MIDETORClient.exe"));
            Assert.Equal(0, Repo.RunMono(Path.Combine(m_Root, "MIDETORClient.exe")));
            Assert.True(Repo.WaitForFile(Path.Combine(m_Root, "WFPCJ", "midetor.started")));
            Assert.Equal("new a", File.ReadAllText(Path.Combine(m_Root, "WFPCJ", "sub", "a.dll")));
        }

        [Fact]
        public void PausedDownloadResumesFromWhereItStopped()
        {
            // 160 KiB is 163840 bytes; at a ChunkSize of 4096 that is 40 delayed chunks, slow
            // enough for the driver's 50 ms polling to pause partway through.
            byte[] data = new byte[160 * 1024];
            new Random(6).NextBytes(data);
            File.WriteAllBytes(Path.Combine(m_Served, "big.dat"), data);
            m_Host.ChunkSize = 4096;
            m_Host.ChunkDelay = 25;
            string staged = Path.Combine(m_Root, "JaldaVia", "big.dat"), paused = Path.Combine(m_Root, "paused.txt");

            // The threshold of 16384 is four chunks; silent is false so the window stays
            // interactive for the driver's button clicks.
            Start("UpdaterDriver.exe", false, LoginUrl, staged + ".udptmp", "16384", paused);

            Assert.True(Repo.WaitForFile(staged, 60000), Log());
            Assert.True(File.Exists(paused));
            long pausedAt = long.Parse(File.ReadAllText(paused));
            // A length between the threshold and one byte short of the full file proves the pause
            // landed mid-download.
            Assert.InRange(pausedAt, 16384, data.Length - 1);
            Assert.Equal(data, File.ReadAllBytes(staged));
            // A total of exactly 163840 bytes sent shows that resuming did not resend what was
            // already on disk.
            Assert.Equal(data.Length, m_Host.Update.SentBytes);
        }

        [Fact]
        public void DownloadLeftUnfinishedByAnEarlierRunIsResumed()
        {
            byte[] data = new byte[64 * 1024];
            new Random(7).NextBytes(data);
            Directory.CreateDirectory(Path.Combine(m_Served, "sub"));
            File.WriteAllBytes(Path.Combine(m_Served, "sub", "b.dll"), data);
            File.SetLastWriteTime(Path.Combine(m_Served, "sub", "b.dll"), New);
            string staged = Path.Combine(m_Root, "JaldaVia", "sub", "b.dll");
            Directory.CreateDirectory(Path.GetDirectoryName(staged));
            // The 20000-byte partial file carries the served file's time, so only 65536 - 20000 =
            // 45536 bytes should be requested.
            File.WriteAllBytes(staged + ".udptmp", data.Take(20000).ToArray());
            File.SetLastWriteTime(staged + ".udptmp", New);

            Start("JaldaVia.exe", true, LoginUrl);

            Assert.True(Repo.WaitForFile(staged, 60000), Log());
            Assert.Equal(data, File.ReadAllBytes(staged));
            Assert.Equal(data.Length - 20000, m_Host.Update.SentBytes);
        }

        [Fact]
        public void UnfinishedDownloadOfAnOlderVersionIsReplacedWhole()
        {
            byte[] data = new byte[8000];
            new Random(8).NextBytes(data);
            File.WriteAllBytes(Path.Combine(m_Served, "c.dll"), data);
            File.SetLastWriteTime(Path.Combine(m_Served, "c.dll"), New);
            string staged = Path.Combine(m_Root, "JaldaVia", "c.dll");
            Directory.CreateDirectory(Path.GetDirectoryName(staged));
            // This partial file is stamped Old and is larger than the 8000-byte served file, so it
            // cannot be resumed and must be fetched whole.
            File.WriteAllBytes(staged + ".udptmp", new byte[20000]);
            File.SetLastWriteTime(staged + ".udptmp", Old);

            Start("JaldaVia.exe", true, LoginUrl);

            Assert.True(Repo.WaitForFile(staged, 60000), Log());
            Assert.Equal(data, File.ReadAllBytes(staged));
        }

        [Fact]
        public void DisabledServerStagesNothing()
        {
            Repo.WriteFile(m_Served, "a.dll", "new a", New);
            m_Host.Disabled = true;

            Start("JaldaVia.exe", true, LoginUrl);

            // Polls the log every 200 ms for up to 30 seconds until the disabled message appears.
            for (int waited = 0; waited < 30000 && !Log().Contains("下载服务已禁用"); waited += 200)
                System.Threading.Thread.Sleep(200);
            Assert.Contains("下载服务已禁用", Log());
            // GetFiles requires the JaldaVia folder to exist and then expects it to hold no files
            // at any depth.
            Assert.Empty(Directory.GetFiles(Path.Combine(m_Root, "JaldaVia"), "*", SearchOption.AllDirectories));
        }
    }
}
