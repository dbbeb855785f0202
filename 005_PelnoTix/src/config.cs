/*
 * Holds application-wide settings paths and appends to or reads a plain-text error log in the YH
 * configuration folder.
 */
using System.Text;
using TALVENO.Helper;
using System.Windows.Forms;
using PelnoTix.Helper;
using System.IO;

namespace PelnoTix
{
    public class config
    {
        public static bool isChoiTrial = false;
        /// <summary>
        /// Computed once when the class is first used, by the same concatenation of config path and
        /// "YH" that the XML config helper uses.
        /// </summary>
        public static string PathConfig = ZendazoPublic.GetConfigPath() + Path.Combine("YH", "YhConfig.xml");
        public static string pathErr = ZendazoPublic.GetConfigPath() + Path.Combine("YH", "ErrorMsg.txt");
        public static void WriteErrLogs(string text)
        {
            FileInfo fi = new FileInfo(pathErr);
            if (!fi.Exists) fi.Create().Close();
            // Append mode adds each line to the end of the existing log.
            FileStream fss = new FileStream(pathErr, FileMode.Append);
            // UTF-8, as ReadErrLogs reads it.
            StreamWriter sww = new StreamWriter(fss, Encoding.GetEncoding("utf-8"));
            sww.WriteLine(text);
            sww.Close();
            fss.Close();
        }

        public static string ReadErrLogs()
        {
            string fileContent = "";
            // OpenOrCreate turns a missing log into an empty file, so the result is then an empty
            // string; FileShare.None makes other opens of the file fail while it is being read.
            using (FileStream fs = File.Open(pathErr, FileMode.OpenOrCreate, FileAccess.Read, FileShare.None))
            {
                using (StreamReader sr = new StreamReader(fs, Encoding.UTF8))
                {
                    fileContent = sr.ReadToEnd();
                    sr.Close();
                }
                fs.Close();
            }
            return fileContent;
            
        }
    }
}
