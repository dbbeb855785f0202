/*
 * Tests of the launcher, each run in a fresh temporary root. MakeRoot lays out the built launcher,
 * an empty JaldaVia/ staging folder, and a probe copied in as WFPCJ/midetor.exe. Each test stages
 * files with the Old or New write time, calls Launch, and then checks which files were moved,
 * kept, renamed or logged. Launch runs the launcher under Mono and then waits for the marker file
 * the probe writes when it starts.
 */
using System;
using System.IO;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>S1: the launcher applies a staged update from JaldaVia/ into WFPCJ/, then starts WFPCJ/midetor.exe.</summary>
    public class LauncherTests
    {
        /// <summary>
        /// Write times used to order file versions: a file dated New counts as newer than one dated
        /// Old. The launcher compares these times to decide whether a staged file replaces the
        /// current one.
        /// </summary>
        static readonly DateTime Old = new DateTime(2020, 1, 1), New = new DateTime(2024, 1, 1);

        // A root with the launcher, WFPCJ/midetor.exe (a probe that records its start) and an empty JaldaVia/.
        static string MakeRoot()
        {
            string root = Repo.TempDir();
            File.Copy(Repo.Out("MIDETORClient.exe"), Path.Combine(root, "MIDETORClient.exe"));
            Directory.CreateDirectory(Path.Combine(root, "WFPCJ"));
            Directory.CreateDirectory(Path.Combine(root, "JaldaVia"));
            // The probe writes WFPCJ/midetor.started when it runs, which is how Launch detects
            // that the main program was started.
            File.Copy(Path.Combine(Repo.Bin, "Probe.exe"), Path.Combine(root, "WFPCJ", "midetor.exe"));
            return root;
        }

        static void Launch(string root)
        {
            // The launcher must exit with 0. The marker is then polled, because the started
            // program can write it after the launcher has returned.
            Assert.Equal(0, Repo.RunMono(Path.Combine(root, "MIDETORClient.exe")));
            Assert.True(Repo.WaitForFile(Path.Combine(root, "WFPCJ", "midetor.started")), "midetor.exe was not started");
        }

        [Fact]
        public void AppliesStagedUpdateAndStartsMainProgram()
        {
            string root = MakeRoot();
            Repo.WriteFile(root, "JaldaVia/sub/a.dll", "new a", New);
            Repo.WriteFile(root, "JaldaVia/JaldaVia.exe", "new updater", New);
            // The current updater in WFPCJ/ is older than the staged one. After the update it is
            // kept as JaldaVia_o.exe, while the staged copy takes its name.
            Repo.WriteFile(root, "WFPCJ/JaldaVia.exe", "old updater", Old);

            Launch(root);

            Assert.Equal("new a", File.ReadAllText(Path.Combine(root, "WFPCJ", "sub", "a.dll")));
            // Applied files are moved out of JaldaVia/, not copied, so the staged copy no longer
            // exists.
            Assert.False(File.Exists(Path.Combine(root, "JaldaVia", "sub", "a.dll")));
            Assert.Equal("new updater", File.ReadAllText(Path.Combine(root, "WFPCJ", "JaldaVia.exe")));
            Assert.Equal("old updater", File.ReadAllText(Path.Combine(root, "WFPCJ", "JaldaVia_o.exe")));
        }

        [Fact]
        public void UnfinishedDownloadStopsTheUpdateButNotTheStart()
        {
            string root = MakeRoot();
            Repo.WriteFile(root, "JaldaVia/a.dll", "new a", New);
            // An .updtmp file marks an unfinished download. It holds back the whole update, so
            // even the complete a.dll stays staged, but the main program still starts.
            Repo.WriteFile(root, "JaldaVia/b.dll.updtmp", "part", New);

            Launch(root);

            Assert.False(File.Exists(Path.Combine(root, "WFPCJ", "a.dll")));
            Assert.True(File.Exists(Path.Combine(root, "JaldaVia", "a.dll")));
            Assert.Contains("临时文件", File.ReadAllText(Path.Combine(root, "Runlogs", "Runlog.log")));
        }

        [Fact]
        public void StrictlyOlderStagedFileIsDiscarded()
        {
            string root = MakeRoot();
            Repo.WriteFile(root, "WFPCJ/a.dll", "current", New);
            // The staged copy is strictly older than the current file, so it is deleted and the
            // current file is left unchanged.
            Repo.WriteFile(root, "JaldaVia/a.dll", "older", Old);

            Launch(root);

            Assert.Equal("current", File.ReadAllText(Path.Combine(root, "WFPCJ", "a.dll")));
            Assert.False(File.Exists(Path.Combine(root, "JaldaVia", "a.dll")));
        }

        [Fact]
        public void NewerLauncherInRunFolderReplacesItself()
        {
            string root = MakeRoot();
            // The running launcher is dated Old, so the WFPCJ/ copy is newer. That copy takes its
            // place, and the previous launcher is kept as wfpclient_o.exe.
            File.SetLastWriteTime(Path.Combine(root, "MIDETORClient.exe"), Old);
            Repo.WriteFile(root, "WFPCJ/MIDETORClient.exe", "next launcher", New);

            Launch(root);

            Assert.Equal("next launcher", File.ReadAllText(Path.Combine(root, "MIDETORClient.exe")));
            Assert.True(File.Exists(Path.Combine(root, "wfpclient_o.exe")));
        }
    }
}
