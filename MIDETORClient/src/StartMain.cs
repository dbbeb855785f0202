/*
 * Applies pending updates staged in the JaldaVia folder to the WFPCJ run folder and then launches
 * WFPCJ\midetor.exe. Start calls updateFiles, which gives up if any *.updtmp file shows a download
 * still in progress. Otherwise renameUpdate puts three named files in place by timestamp, and
 * updateEachPath then copies everything else recursively, deleting each staged file. Finally, if
 * WFPCJ holds a newer MIDETORClient.exe, the current launcher is renamed to wfpclient_o.exe and
 * the new copy takes its name; that renamed file is deleted at the start of the next run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

namespace MIDETORClient
{
    class StartMain
    {

        public void Start()
        {
            string message = null;
            // A false result covers both an in-progress download and an exception; either way
            // startMidetor still runs.
            if (!updateFiles(out message))
            {
                RunLog.WriteLog(message);
            }
            startMidetor();
        }

        /// <summary>
        /// Returns true when updating finished or there was nothing to do. Returns false with
        /// infoMessage set when a temporary file is found or any step throws, leaving the later
        /// steps undone.
        /// </summary>
        private bool updateFiles(out string infoMessage)
        {
            try
            {
                infoMessage = null;
                string midetorRootPath = Application.StartupPath;
                string updatePath = Path.Combine(midetorRootPath, "JaldaVia");
                string runPath = getRunPathName(midetorRootPath);
                string wfpstartPath = Path.Combine(midetorRootPath, "MIDETORClient.exe");
                string wfpstartPath_o = Path.Combine(midetorRootPath, "wfpclient_o.exe");
                string wfpstartNewPath = Path.Combine(runPath, "MIDETORClient.exe");

                // Removes the launcher copy set aside by an earlier run's self-replacement.
                if (File.Exists(wfpstartPath_o))
                {
                    File.Delete(wfpstartPath_o);
                }

                if (Directory.Exists(updatePath))
                {
                    string[] files = Directory.GetFiles(updatePath, "*.updtmp", SearchOption.AllDirectories);
                    // The search covers all subfolders, so one partial file anywhere postpones the
                    // whole update and nothing is moved.
                    if (files != null && files.Length > 0)
                    {
                        infoMessage = "存在没有下载完成的临时文件，这表示正在下载中。";
                        return false;
                    }

                    // renameUpdate runs first and removes its three top-level files from staging
                    // in every branch, so updateEachPath only sees the remaining files.
                    renameUpdate(runPath, updatePath);
                    updateEachPath(midetorRootPath, updatePath);
                }

                if (File.Exists(wfpstartNewPath))
                {
                    FileInfo info = new FileInfo(wfpstartNewPath);
                    FileInfo info_start = new FileInfo(wfpstartPath);
                    // The launcher is renamed rather than overwritten, then the newer WFPCJ copy
                    // is copied to the original name and stays in WFPCJ. If wfpclient_o.exe still
                    // exists, File.Move throws and the catch reports the message.
                    if (info.LastWriteTime > info_start.LastWriteTime)
                    {
                        File.Move(wfpstartPath, wfpstartPath_o);
                        File.Copy(wfpstartNewPath, wfpstartPath);
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                infoMessage = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Every path into the run folder is built here, so WFPCJ is named in one place.
        /// </summary>
        static string getRunPathName(string midetorRootPath)
        {
            return Path.Combine(midetorRootPath, "WFPCJ");
        }

        /// <summary>
        /// runPath is the WFPCJ run folder. A newer update file
        /// replaces the existing one, an older or equal one is discarded, and an update file with
        /// no counterpart is simply moved in.
        /// </summary>
        void renameUpdate(string runPath, string updatePath)
        {
            // Only these top-level names are handled here; subfolders are left to updateEachPath.
            string[] updateFiles = new string[] { "JaldaVia.exe", "MIDETORUtility.dll", "DrabeTras.dll" };
            for (int i = 0; i < updateFiles.Length; i++)
            {
                string updateFileName = updateFiles[i];
                string updateFilePath = Path.Combine(updatePath, updateFileName);
                string newFileName = Path.Combine(runPath, updateFileName);
                if (File.Exists(updateFilePath))
                {
                    if (File.Exists(newFileName))
                    {
                        FileInfo info_1 = new FileInfo(updateFilePath);
                        FileInfo info_2 = new FileInfo(newFileName);
                        if (info_1.LastWriteTime > info_2.LastWriteTime)
                        {
                            string name = Path.GetFileNameWithoutExtension(newFileName);
                            string ext = Path.GetExtension(newFileName);
                            string newFileName_o = Path.Combine(runPath, name + "_o" + ext);

                            // The first replacement keeps the current file as name_o.ext, for
                            // example DrabeTras.dll becomes DrabeTras_o.dll. When that backup
                            // already exists it is kept and the current file is overwritten
                            // instead, so only the earliest backup survives.
                            if (!File.Exists(newFileName_o))
                            {
                                File.Move(newFileName, newFileName_o);

                                File.Move(updateFilePath, newFileName);
                            }
                            else
                            {
                                File.Copy(updateFilePath, newFileName, true);
                                File.Delete(updateFilePath);
                            }
                        }
                        else
                        {
                            File.Delete(updateFilePath);
                        }
                    }
                    else
                    {
                        File.Move(updateFilePath, newFileName);
                    }
                }
            }
        }

        void updateEachPath(string midetorRootPath, string updatePath)
        {
            // Subfolders are processed depth first, before this folder's files; directories are
            // never deleted, so empty folders remain in the staging tree.
            string[] subDirectorys = Directory.GetDirectories(updatePath);
            for (int i = 0; i < subDirectorys.Length; i++)
            {
                string subDirectory = subDirectorys[i];
                updateEachPath(midetorRootPath, subDirectory);
            }

            string[] updateFiles = Directory.GetFiles(updatePath);
            for (int i = 0; i < updateFiles.Length; i++)
            {
                string updateFile = updateFiles[i];

                // Resetting the attributes to Normal clears flags such as ReadOnly.
                File.SetAttributes(updateFile, FileAttributes.Normal);

                FileInfo info_new = new FileInfo(updateFile);
                string relativePath = Path.Combine(midetorRootPath, "JaldaVia\\");
                // The prefix is always root\JaldaVia\, even during recursion. For example,
                // root\JaldaVia\sub\a.dll becomes sub\a.dll, which then maps to
                // root\WFPCJ\sub\a.dll.
                string rPath = updateFile.Remove(0, relativePath.Length);
                string runPath = getRunPathName(midetorRootPath);
                string oldFile = Path.Combine(runPath, rPath);

                string dir = Path.GetDirectoryName(oldFile);
                // Creating the target directory lets new subfolders in the update appear under
                // WFPCJ.
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                // A staged file replaces the installed one unless it is strictly older, so equal
                // timestamps still copy; either way the staged file is deleted so it is not
                // applied again.
                bool needCopy = true;
                if (File.Exists(oldFile))
                {
                    FileInfo info_old = new FileInfo(oldFile);
                    if (info_new.LastWriteTime < info_old.LastWriteTime)
                    {
                        needCopy = false;
                    }
                }

                if (needCopy)
                {
                    File.Copy(updateFile, oldFile, true);
                }
                File.Delete(updateFile);
            }
        }

        /// <summary>
        /// Does nothing if midetor.exe is absent, and the launcher does not wait for the started
        /// process.
        /// </summary>
        void startMidetor()
        {
            string midetorRootPath = Application.StartupPath;
            string runPath = getRunPathName(midetorRootPath);
            string wfpstartPath = Path.Combine(runPath, "midetor.exe");
            if (File.Exists(wfpstartPath))
            {
                ProcessStartInfo start = new ProcessStartInfo(wfpstartPath);
                Process.Start(start);
            }
        }
    }
}
