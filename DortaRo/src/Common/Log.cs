/*
 * Writes text log lines to files, masking phone numbers, payment accounts, keys, tokens and
 * secrets before anything reaches disk. It also reads such a file back into a de-duplicated table
 * and then empties the file. WriteLogs resolves the target path: relative paths go under UserData
 * beside the executable, and C: paths are moved to D: or the entry is diverted to a disk-error
 * file. It then writes through RegexReplace, and its second overload also applies a
 * caller-supplied plain substitution table. WriteLogs_Lock appends by locking a byte range at the
 * end of a shared file, and WriteLogs and WriteLogs_Lock each hand their own failures to the
 * other. The masking patterns live in two static tables that getRegexDic fills on first use.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Web;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DortaRo.Common.Helper;


namespace DortaRo.Common
{
    /// <summary>
    /// Log 的摘要说明。
    /// </summary>
    public class Log
    {
        /// <summary>
        /// Key-style masking patterns mapped to their replacement text, filled lazily by
        /// getRegexDic; each pattern needs 5 value characters, and RegexReplace applies this table
        /// before serDic.
        /// </summary>
        private static Dictionary<string, string> keyDic = null;
        /// <summary>
        /// Secret-style patterns (session, tokens, secrets) that need 7 value characters;
        /// RegexReplace applies them to text already masked by keyDic.
        /// </summary>
        private static Dictionary<string, string> serDic = null;


        public static void WriteLogs(RunInfo info)
        {
        }

        /// <summary>
        /// 写入日志
        /// </summary>
        public static void WriteLogs(string Type, string Url, string DataType, string Data, string Path, bool IsUseful = false)//测试方法
        {
            // A null or empty path falls back to the executable's folder, which then goes through
            // the same drive checks as any other path.
            if (string.IsNullOrEmpty(Path))
            {
                Path = Application.StartupPath;
            }
            // A path that doesn't start with a fixed-drive root is treated as relative, so "shop1"
            // becomes <startup folder>\UserData\shop1.
            if (!isStartWithDriveLetter(Path))
            {
                Path = Application.StartupPath + "\\UserData\\" + Path;
            }
            // Anything on C: is moved to D:. When no fixed D: drive exists, one note goes to a
            // dated file whose path starts with the startup folder plus 磁盘异常, and the entry itself
            // is not written.
            if (Path.Contains(@"C:\") || Path.Contains(@"c:\"))
            {
                List<string> allDrive = DriveHelper.GetAllFixedDrives();
                if (!allDrive.Contains(@"D:\") && !allDrive.Contains(@"d:\"))
                {
                    string path = string.Format("{0}{1:yyyy-MM-dd}.txt", Application.StartupPath + "\\磁盘异常", DateTime.Now);
                    string data = string.Format("[{0}]:找不到D盘，无法记录日志", DateTime.Now);
                    writeTxtLogs(path, data);
                    return;
                }
                else
                {
                    // The first segment is the drive ("C:"), and every occurrence of it is
                    // replaced, so C:\App\UserData\shop1 becomes D:\App\UserData\shop1.
                    string[] arrpath = Path.Split('\\');
                    string rootDrivePath = arrpath[0];
                    Path = Path.Replace(rootDrivePath, "D:");
                }
            }
            // Paths whose last backslash sits within the first four characters are dropped
            // silently: D:\log (backslash at index 2) writes nothing, while D:\logs\x (index 7)
            // passes.
            if (Path.LastIndexOf('\\') < 4)
                return;
            FileStream fs = null;
            StreamWriter sw = null;
            String strFilePath = null;
            try
            {
                // The _use file is one fixed file per path. Otherwise the current date in
                // yyyy-MM-dd form is appended directly to the path, with no separator, so each day
                // gets a new name.
                if (IsUseful)
                {
                    strFilePath = Path + "_use.txt";
                }
                else
                {
                    strFilePath = string.Format("{0}{1:yyyy-MM-dd}.txt", Path, DateTime.Now);
                }
                strFilePath = FileIO.NextFileName(strFilePath, "txt");
                // An existing file is opened at its end; a new file is created and written from
                // the start.
                if (FileIO.FileExists(strFilePath))
                    fs = new FileStream(strFilePath, FileMode.Append);
                else
                    fs = new FileStream(strFilePath, FileMode.OpenOrCreate);
                sw = new StreamWriter(fs, Encoding.GetEncoding("utf-8"));
                // Element contents are replaced by ****, so
                // <receiver_mobile>12345</receiver_mobile> becomes
                // <receiver_mobile>****</receiver_mobile>; RegexReplace then masks keys and
                // tokens.
                Data = Regex.Replace(Data, @"(?<=receiver_mobile>)(.*?)(?=</receiver_mobile>)", "****");  // 替换手机号
                Data = Regex.Replace(Data, @"(?<=buyer_alipay_no>)(.*?)(?=</buyer_alipay_no>)", "****");  //替换支付账号
                Data = RegexReplace(Data);
                if (IsUseful)
                {
                    sw.WriteLine(Data);
                }
                else
                {
                    // The line layout is [time]Type请求:Url方法:DataType结果:Data, and the URL is masked
                    // as well.
                    sw.WriteLine(string.Format("[{4}]{0}请求:{1}方法:{2}结果:{3}", Type, RegexReplace(Url), DataType, Data, DateTime.Now.ToString()));
                }
                sw.Close();
                fs.Close();
            }
            catch (Exception e)
            {
                // Failures, including an unopenable target, go through WriteLogs_Lock to
                // log\WriteLogError.log beside the executable; that path is used without the drive
                // redirection above.
                string s = string.Format("Path：{0},Ex.message：{1},StackTrace:{2}", Path, e.Message, e.StackTrace);
                WriteLogs_Lock(Type, Url, DataType, s, Application.StartupPath + "\\log\\WriteLogError.log", false);
            }
            finally
            {
                if (sw != null)
                    sw.Dispose();
                if (fs != null)
                    fs.Dispose();
            }
        }

        /// <summary>
        /// This overload does the same path resolution, file choice and masking as the one above,
        /// then applies encryptDictionary's literal substitutions to the text written.
        /// </summary>
        public static void WriteLogs(string Type, string Url, string DataType, string Data, string Path, bool IsUseful, Dictionary<string, string> encryptDictionary)
        {
            if (string.IsNullOrEmpty(Path))
            {
                Path = Application.StartupPath;
            }
            if (!isStartWithDriveLetter(Path))
            {
                Path = Application.StartupPath + "\\UserData\\" + Path;
            }
            if (Path.Contains(@"C:\") || Path.Contains(@"c:\"))
            {
                List<string> allDrive = DriveHelper.GetAllFixedDrives();
                if (!allDrive.Contains(@"D:\") && !allDrive.Contains(@"d:\"))
                {
                    string path = string.Format("{0}{1:yyyy-MM-dd}.txt", Application.StartupPath + "\\磁盘异常", DateTime.Now);
                    string data = string.Format("[{0}]:找不到D盘，无法记录日志", DateTime.Now);
                    writeTxtLogs(path, data);
                    return;
                }
                else
                {
                    string[] arrpath = Path.Split('\\');
                    string rootDrivePath = arrpath[0];
                    Path = Path.Replace(rootDrivePath, "D:");
                }
            }
            if (Path.LastIndexOf('\\') < 4)
                return;
            FileStream fs = null;
            StreamWriter sw = null;
            String strFilePath = null;
            try
            {
                if (IsUseful)
                {
                    strFilePath = Path + "_use.txt";
                }
                else
                {
                    strFilePath = string.Format("{0}{1:yyyy-MM-dd}.txt", Path, DateTime.Now);
                }
                strFilePath = FileIO.NextFileName(strFilePath, "txt");
                if (FileIO.FileExists(strFilePath))
                    fs = new FileStream(strFilePath, FileMode.Append);
                else
                    fs = new FileStream(strFilePath, FileMode.OpenOrCreate);
                sw = new StreamWriter(fs, Encoding.GetEncoding("utf-8"));
                Data = Regex.Replace(Data, @"(?<=receiver_mobile>)(.*?)(?=</receiver_mobile>)", "****");  // 替换手机号
                Data = Regex.Replace(Data, @"(?<=buyer_alipay_no>)(.*?)(?=</buyer_alipay_no>)", "****");  //替换支付账号
                Data = RegexReplace(Data);
                if (IsUseful)
                {
                    // In the _use branch only Data is substituted; otherwise the whole formatted
                    // line, including type, time and URL, is substituted.
                    Data = getEncryptString(encryptDictionary, Data);
                    sw.WriteLine(Data);
                }
                else
                {
                    string msg = string.Format("[{4}]{0}请求:{1}方法:{2}结果:{3}", Type, RegexReplace(Url), DataType, Data, DateTime.Now);
                    msg = getEncryptString(encryptDictionary, msg);
                    sw.WriteLine(msg);
                }
                sw.Close();
                fs.Close();
            }
            catch (Exception e)
            {
                string s = string.Format("Path：{0},Ex.message：{1},StackTrace:{2}", Path, e.Message, e.StackTrace == null ? "" : e.StackTrace);
                WriteLogs_Lock(Type, Url, DataType, s, Application.StartupPath + "\\log\\WriteLogError.log", false);
            }
            finally
            {
                if (sw != null)
                    sw.Dispose();
                if (fs != null)
                    fs.Dispose();
            }
        }

        /// <summary>
        /// Applies each pair as a literal, case-sensitive Replace in enumeration order, so later
        /// pairs see earlier output: {"ab":"x","xb":"y"} turns "abb" into "y". A null or empty
        /// dictionary returns the input unchanged.
        /// </summary>
        private static string getEncryptString(Dictionary<string, string> encryptDictionary, string strLogData)
        {
            if (encryptDictionary == null || encryptDictionary.Count == 0)
                return strLogData;
            foreach (KeyValuePair<string, string> kpair in encryptDictionary)
            {
                strLogData = strLogData.Replace(kpair.Key, kpair.Value);
            }
            return strLogData;
        }


        /// <summary>
        /// 方法主要用于判断路径字符串是否是以盘符作为开头（兼容unix）
        /// </summary>
        /// <returns></returns>
        private static bool isStartWithDriveLetter(string path)
        {
            // Only fixed drives count, and only the path is upper-cased, so "d:\logs" matches a
            // drive listed as "D:\". A path on any other kind of drive, or a UNC path, returns
            // false and is later treated as relative.
            List<string> allDrive = DriveHelper.GetAllFixedDrives();
            foreach (string disk in allDrive)
            {
                if (path.ToUpper().StartsWith(disk))
                    return true;
            }
            return false;
        }


        /// <summary>
        /// Writes the disk-error note with the same open-or-append handling and key masking as
        /// WriteLogs, but with no path checks; any failure is swallowed.
        /// </summary>
        private static void writeTxtLogs(string path, string data)
        {
            string strFilePath = FileIO.NextFileName(path, "txt");
            FileStream fs = null;
            StreamWriter sw = null;
            try
            {
                if (FileIO.FileExists(strFilePath))
                    fs = new FileStream(strFilePath, FileMode.Append);
                else
                    fs = new FileStream(strFilePath, FileMode.OpenOrCreate);
                sw = new StreamWriter(fs, Encoding.GetEncoding("utf-8"));
                sw.WriteLine(RegexReplace(data));
                sw.Close();
                fs.Close();
            }
            catch
            {
            }
            finally
            {
                if (sw != null)
                    sw.Dispose();
                if (fs != null)
                    fs.Dispose();
            }
        }




        /// <summary>
        /// Maps the start offset of each byte range held by WriteLogs_Lock to its length; an entry
        /// is added after fs.Lock succeeds and removed after the write, in both cases under
        /// lock(lockDic).
        /// </summary>
        static Dictionary<long, long> lockDic = new Dictionary<long, long>();
        /// <summary>
        /// ThreadStatic gives each thread its own flag, so one thread's fallback does not block
        /// another thread's fallback.
        /// </summary>
        [ThreadStatic]
        private static bool inLockFallback;
        /// <summary>
        /// Appends one line by claiming the byte range just past the current end of a file that
        /// other writers may hold open too; the path is used as given, without WriteLogs'
        /// relative-path, drive or length handling.
        /// </summary>
        public static void WriteLogs_Lock(string Type, string Url, string DataType, string Data, string Path, bool IsUseful = false)//测试方法
        {
            try
            {
                String strFilePath = null;
                if (IsUseful)
                {
                    strFilePath = Path + "_use.txt";
                }
                else
                {
                    strFilePath = string.Format("{0}{1:yyyy-MM-dd}.txt", Path, DateTime.Now);
                }
                strFilePath = FileIO.NextFileName(strFilePath, "txt");
                // The format is [time.millisecond]Type请求:Url方法:DataType结果:Data plus a newline, and
                // the whole line is masked at once.
                string msg = string.Format("[{4}.{6}]{0}请求:{1}方法:{2}结果:{3}{5}", Type, Url, DataType, Data, DateTime.Now.ToString(), Environment.NewLine, DateTime.Now.Millisecond);
                msg = RegexReplace(msg);
                // FileShare.ReadWrite lets several writers keep the file open together; the
                // byte-range lock below keeps their lines from landing on the same offset.
                FileStream fileStream = new FileStream(strFilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite, 8, FileOptions.Asynchronous);
                using (FileStream fs = fileStream)
                {
                    Byte[] info = Encoding.UTF8.GetBytes(msg);
                    bool lockSucceed = true;
                    long lockLength = info.Length;
                    long lockStart = 0L;
                    // Loops until a lock at or past the current end succeeds. With a 120-byte file
                    // and a 40-byte line, the first pass moves lockStart to 120 and the second
                    // locks bytes 120–159. A Lock that throws because another writer holds the
                    // range is caught, and the loop tries again.
                    while (lockSucceed)
                    {
                        try
                        {
                            if (lockStart >= fs.Length)
                            {
                                fs.Lock(lockStart, lockLength);
                                lock (lockDic)
                                {
                                    lockDic[lockStart] = lockLength;
                                }
                                lockSucceed = false;
                            }
                            else
                            {
                                lockStart = fs.Length;
                            }
                        }
                        catch
                        { }
                    }
                    // Writes at the claimed offset rather than at the stream's current position.
                    fs.Seek(lockStart, SeekOrigin.Begin);

                    fs.Write(info, 0, info.Length);
                    lock (lockDic)
                    {
                        lockDic.Remove(lockStart);
                    }
                    fs.Close();

                }

            }
            catch (Exception ex)
            {
                // On failure this falls back to WriteLogs once per thread; a failure raised again
                // from inside that fallback is not passed back to WriteLogs.
                if (!inLockFallback)
                {
                    inLockFallback = true;
                    try
                    {
                        WriteLogs("", "", "", "WriteLogs_Lock 方法异常" + ex.ToString() + ex.Source, Application.StartupPath + "\\rundebug.log", false);
                    }
                    finally
                    {
                        inLockFallback = false;
                    }
                }
            }
            finally
            {

            }
        }

        /// <summary>
        /// Returns one row per distinct message in column 请求, where a message is the trimmed text
        /// before the first '|', or the whole trimmed line; blank lines are skipped and count
        /// equals the rows added. Lines "a | 1", "a | 2" and "b" give rows a and b, with count 2.
        /// </summary>
        public static DataTable ReadLog(string file, out int count)
        {
            StreamReader sr = null;
            DataTable ds = new DataTable("requestLog");
            DataColumn dc = new DataColumn("请求", Type.GetType("System.String"));
            ds.Columns.Add(dc);
            count = 0;
            Dictionary<string, string> uqList = new Dictionary<string, string>();
            if (FileIO.FileExists(file))
            {
                sr = new StreamReader(file);
                String line;
                sr.BaseStream.Seek(0, SeekOrigin.End);
                sr.BaseStream.Seek(0, SeekOrigin.Begin);
                while ((line = sr.ReadLine()) != null)
                {
                    if (!string.IsNullOrEmpty(line.Trim()))
                    {
                        string msg;
                        if (line.Contains("|"))
                            msg = line.Split('|')[0].Trim();
                        else
                            msg = line.Trim();
                        if (!uqList.ContainsKey(msg))//过滤日志重复
                        {
                            count++;
                            uqList.Add(msg, msg);
                            DataRow dr = ds.NewRow();
                            dr["请求"] = msg;
                            ds.Rows.Add(dr);
                        }
                    }
                }
            }
            if (sr != null)
            {
                sr.Close();
                sr.Dispose();
            }
            // The file is emptied after reading, so the next call returns only lines logged since
            // this one.
            ClearTxt(file);
            return ds;
        }

        /// <summary>
        /// 清空文本内容
        /// </summary>
        /// <param name="file"></param>
        public static void ClearTxt(string file)
        {
            if (FileIO.FileExists(file))
            {
                // Truncates the file to zero length but keeps it; a missing file stays missing.
                File.WriteAllText(file, "");
            }
        }
        /// <summary>
        /// 过滤密钥token等
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string RegexReplace(string data)
        {
            // Masking only happens when both tables are non-empty. Every matching pattern
            // in each table is applied in turn.
            getRegexDic();
            if (keyDic == null || keyDic.Count == 0 || serDic == null || serDic.Count == 0)
                return data;
            foreach (KeyValuePair<string, string> kp in keyDic)
            {
                // The pattern consumes 5 characters after the key and the rest of the value up to
                // a delimiter, so "appkey=abcde12&v=2" becomes "appkey=*******&v=2".
                Regex reg = new Regex(kp.Key + @"[^&""<,;|}\s]*");
                if (reg.IsMatch(data))
                {
                    data = reg.Replace(data, kp.Value);
                }
            }
            // Secret patterns run on the already key-masked text: "token=abcdefg9&x" becomes
            // "token=**********&x".
            foreach (KeyValuePair<string, string> kp in serDic)
            {
                Regex reg = new Regex(kp.Key + @"[^&""<,;|}\s]*");
                if (reg.IsMatch(data))
                {
                    data = reg.Replace(data, kp.Value);
                }
            }
            return data;
        }

        /// <summary>
        /// Fills each table only when it is null or empty, so the patterns are built on the first
        /// RegexReplace call and reused after that. Keys are regex fragments that RegexReplace
        /// extends. Most replacements write '=' whatever separator matched, so "app_key:abcde" is
        /// logged as "app_key=*******".
        /// </summary>
        private static void getRegexDic()
        {
            if (keyDic == null || keyDic.Count == 0)
            {
                keyDic = new Dictionary<string, string>();
                keyDic.Add(@"[aA][pP][pP]_[kK][eE][yY][:=][\x21-\x7eA-Za-z0-9]{5}", @"app_key=*******");
                keyDic.Add(@"[aA][pP][pP][kK][eE][yY][=][\x21-\x7eA-Za-z0-9]{5}", @"appkey=*******");
                keyDic.Add(@"[aA][pP][pP][kK][eE][yY][:][\x21-\x7eA-Za-z0-9]{5}", @"appkey:*******");
                keyDic.Add(@"[aA][pP][pP]_[iI][dD][:=][\x21-\x7eA-Za-z0-9]{5}", @"app_id=*******");
                // Only the entries above accept any letter case; from here on, key names must
                // match the exact case written.
                keyDic.Add(@"venderId[:=][\x21-\x7e|A-Za-z0-9]{5}", @"venderId=*******");
                keyDic.Add(@"client_id[:=][\x21-\x7e|A-Za-z0-9]{5}", @"client_id=*******");
                keyDic.Add(@"AWSAccessKeyId[:=][\x21-\x7e|A-Za-z0-9]{5}", @"AWSAccessKeyId=*******");
                keyDic.Add(@"password[""][:][""][!-~|A-Za-z0-9]{5}", @"password"":""*******");
                keyDic.Add(@"jCusKey[:=][\x21-\x7e|A-Za-z0-9]{5}", @"jCusKey=*******");
                keyDic.Add(@"loginName[:=][\x21-\x7e|A-Za-z0-9]{5}", @"loginName=*******");
                keyDic.Add(@"appid[:=][\x21-\x7e|A-Za-z0-9]{5}", @"appid=*******");

            }
            if (serDic == null || serDic.Count == 0)
            {
                serDic = new Dictionary<string, string>();
                serDic.Add(@"session[:=][\x21-\x7eA-Za-z0-9]{7}", @"session=**********");
                serDic.Add(@"access_token[:=][\x21-\x7eA-Za-z0-9]{7}", @"access_token=**********");
                serDic.Add(@"secretKey[:=][\x21-\x7eA-Za-z0-9]{7}", @"secretKey=**********");
                serDic.Add(@"secrets[:=][\x21-\x7eA-Za-z0-9]{7}", @"secrets=**********");
                serDic.Add(@"auth_code[:=][\x21-\x7eA-Za-z0-9]{7}", @"auth_code=**********");
                serDic.Add(@"sessionKey[:=][\x21-\x7eA-Za-z0-9]{7}", @"sessionKey=**********");
                serDic.Add(@"appSecret[:=][\x21-\x7eA-Za-z0-9]{7}", @"appSecret=**********");
                serDic.Add(@"client_key[:=][\x21-\x7eA-Za-z0-9]{7}", @"client_key=**********");
                serDic.Add(@"token"":""[!-ߪ-Za-z0-9]{7}", @"token"":""=**********");
                serDic.Add(@"token=[\x21-\x7eA-Za-z0-9]{7}", @"token=**********");
            }
        }
    }
}

namespace DortaRo.UnitTest
{
    public class UtilTest
    {


        public void Test1()
        {
            string subStr = StringHelper.SubStringByByteLength("哈1郭看1s9", 8);

        }

    }
}
