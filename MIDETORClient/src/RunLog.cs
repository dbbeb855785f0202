/*
 * Appends timestamped lines to Runlogs\Runlog.log under the application base folder. WriteLog
 * builds the line and calls WriteText. Under one shared lock, WriteText renames the file aside
 * once it passes a size limit and then appends, so threads in this process never interleave a
 * rotation with a write.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace MIDETORClient
{
    public static class RunLog
    {
        static object lockObject = new Object();

        /// <summary>
        /// A fileMaxSize of zero or less turns rotation off; the size is checked before appending,
        /// so a file can exceed the limit by one line.
        /// </summary>
        public static void WriteText(string fileName, string text, int fileMaxSize)
        {
            lock (lockObject)
            {
                if (File.Exists(fileName))
                {
                    FileInfo file = new FileInfo(fileName);
                    if (fileMaxSize > 0 && file.Length > fileMaxSize)
                    {
                        string reName = Path.GetFileNameWithoutExtension(fileName) + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss");
                        string pName = Path.Combine(file.DirectoryName, reName);
                        // If a file with this second-resolution stamp already exists, the highest
                        // number after the first character following the stamp is found among
                        // matching files and one is added. For example, with stamp_1 and stamp_3
                        // present the new name is stamp_4; the unsuffixed file fails to parse and
                        // leaves the count at 0.
                        if (File.Exists(pName + file.Extension))
                        {
                            int count = 0;
                            string[] oFiles = Directory.GetFiles(file.DirectoryName,
                                                                 reName + "*" + file.Extension,
                                                                 SearchOption.TopDirectoryOnly);
                            foreach (string oFile in oFiles)
                            {
                                int newC = 0;
                                string suffix = Path.GetFileNameWithoutExtension(oFile).Remove(0, reName.Length);
                                if (suffix.Length > 0)
                                {
                                    suffix = suffix.Substring(1);
                                }
                                if (int.TryParse(suffix, out newC))
                                {
                                    if (newC > count)
                                    {
                                        count = newC;
                                    }
                                }
                            }
                            pName = pName + "_" + (count + 1).ToString();
                        }
                        file.MoveTo(pName + file.Extension);
                    }
                }

                using (TextWriter writer = new StreamWriter(fileName, true))
                {
                    writer.WriteLine(text);
                }
            }
        }

        /// <summary>
        /// Returns true for null or empty text without writing, and false only when an exception
        /// was thrown and swallowed; the rotation limit is 2 * 1024 * 1024 = 2097152 bytes.
        /// </summary>
        public static bool WriteLog(string text)
        {
            try
            {
                if (string.IsNullOrEmpty(text))
                    return true;

                string logSavePath = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase,
                                                  "Runlogs");
                if (!Directory.Exists(logSavePath))
                {
                    Directory.CreateDirectory(logSavePath);
                }
                string saveFile = Path.Combine(logSavePath, "Runlog.log");

                text = string.Format("{0}: {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), text);
                WriteText(saveFile, text, 2 * 1024 * 1024);
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }
    }
}
