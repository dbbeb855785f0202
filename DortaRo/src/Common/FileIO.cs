/*
 * Helpers for local files and folders: stripping invalid characters from file names, picking a
 * numbered next file name when same-named files grow too large or pile up, deleting files older
 * than a day count, creating folders, and writing a DataTable out as a quoted CSV. NextFileName
 * and createCsv both call PathExists first, so the target folder exists before it is listed or
 * written. DeleteFileDay is the only instance state, and Delete_File reads it, so set it before
 * calling DeleteFile. The other members are static and share nothing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;
using System.Runtime.InteropServices;

namespace DortaRo.Common
{
    /// <summary>   
    /// File Operate   
    /// </summary>   
    public class FileIO
    {
        /// <summary>  
        /// 文件大小上限
        /// </summary>
        private const int MaxFileLength = 20971520;//20M

        private int deleteFileDay = 15;

        public int DeleteFileDay
        {
            get
            {
                return deleteFileDay;
            }
            set
            {
                deleteFileDay = value;
            }
        }

     
        /// <summary>
        /// 获取合法的文件名
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static string GetRightFileName(string filename)
        {
            // The IndexOfAny scan returns an already valid name unchanged without building new
            // strings; otherwise each invalid character is removed, so on Windows a:b?.txt becomes
            // ab.txt.
            if (filename.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                foreach (char c in Path.GetInvalidFileNameChars())
                {
                    filename = filename.Replace(c.ToString(), "");
                }
            }

            return filename;
        }

        /// <summary>  
        /// 获取下一个文件名  
        /// </summary>  
        /// <param name="file"></param>  
        /// <returns></returns>  
        public static string NextFileName(string file, string filetype)
        {
            // Uses mode 1, which counts only same-named files larger than MaxFileLength.
            return NextFileName(file, filetype, 1);
        }

        /// <summary>  
        /// 获取下一个文件名  
        /// </summary>  
        /// <param name="file"></param>  
        /// <returns></returns>  
        public static string NextFileName(string file, string filetype, int type)
        {
            // With no backslash there is no folder to search, and an empty string is returned
            // instead of a file name.
            if (!file.Contains("\\")) return "";

            // Splits at the last backslash, so logs\run.txt gives path logs and filename run.txt.
            string path = file.Substring(0, file.LastIndexOf("\\"));

            string filename = file.Replace(path + "\\", "");
            //检测路径是否存在，如果不存在创建路径
            PathExists(path);

            DirectoryInfo di = new DirectoryInfo(path);
            FileInfo[] fi;
            if (!string.IsNullOrEmpty(filetype))
            {
                fi = di.GetFiles("*." + filetype);//如果有文件类型，查找特定文件
            }
            else
            {
                fi = di.GetFiles();//查找目录下的所有文件
            }

            int File_Nextnum = 0;//文件流水号
            foreach (FileInfo fsinfo in fi)
            {
                // A file counts as same-named when its name contains the target name without .txt,
                // so run.txt, run_1.txt and run_2.txt all match run.txt.
                if (fsinfo.Name.Contains(filename.Replace(".txt", "")))//查找同名的文件
                {
                    // Mode 1 counts only matches over 20 MB: with run.txt at 25 MB and run_1.txt
                    // at 3 MB the count is 1 and logs\run_1.txt is returned. Mode 2 counts every
                    // match: with two matches it returns logs\run_2.txt. Any other type counts
                    // nothing and returns file unchanged.
                    if (fsinfo.Length > MaxFileLength && type == 1)//type ==1 文件大小超过20M则计数，type ==2 按文件数计数
                    {
                        File_Nextnum++;
                    }
                    else if (type == 2)
                    {
                        File_Nextnum++;
                    }
                }
            }

            //返回文件名称

            return File_Nextnum == 0 ? file : string.Format("{0}_{1}.txt", file.Replace(".txt", ""), File_Nextnum);
        }

        /// <summary>
        /// 删除路径下文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="filetype"></param>
        public void DeleteFile(string path, string filetype)
        {
            // Only *.filetype files are listed when a type is given. Listing errors, such as a
            // missing folder, reach the caller, because only the deletion step is inside the try.
            DirectoryInfo di = new DirectoryInfo(path);
            FileInfo[] fi;
            if (!string.IsNullOrEmpty(filetype))
            {
                fi = di.GetFiles("*." + filetype);//如果有文件类型，查找特定文件
            }
            else
            {
                fi = di.GetFiles();//查找目录下的所有文件
            }

            // Deletion failures are swallowed. Delete_File stops at the first exception, so files
            // after the failing one stay until a later call.
            try
            {
                Delete_File(fi);
            }
            catch
            {
            }
        }

        private void Delete_File(FileInfo[] fi)
        {
            foreach (FileInfo fsinfo in fi)
            {
                // Age is measured from today's midnight, not from now. A file last written 16 days
                // ago at 10:00 is 15.58 days old and is deleted at the default of 15; one written
                // 15 days ago at 10:00 is 14.58 days old and stays.
                System.TimeSpan Nowt = DateTime.Today.Subtract(fsinfo.LastWriteTime);

                if (Nowt.TotalDays > deleteFileDay)
                {
                    fsinfo.Delete();
                }
            }
        }

        /// <summary>   
        /// 检查路径是否存在,不存在就创建该路径   
        /// </summary>   
        /// <param name="path"></param>   
        public static void PathExists(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>   
        /// 检查文件是否存在   
        /// </summary>   
        /// <param name="file"></param>   
        /// <returns></returns>   
        public static bool FileExists(string file)
        {
            if (!File.Exists(file))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Does the same check-then-create as PathExists.
        /// </summary>
        public static void CreateFilePath(string pathname)
        {
            if (!Directory.Exists(pathname))
            {
                Directory.CreateDirectory(pathname);
            }

        }


        /// <summary> 
        /// 将DataTable数据写入CSV文件中。 
        /// </summary> 
        /// <param name="dt">数据源</param> 
        /// <param name="path">创建CSV的路径</param> 
        /// <param name="filename">csv名称</param> 
        /// <param name="IsMd5">是否生成MD5</param>
        public static void createCsv(DataTable dt, string path, string filename,bool IsMd5)
        {
            StringBuilder sb_title = new StringBuilder();
            StringBuilder sb = new StringBuilder();

            int index = 0;

            // Writes path + filename + .csv in GB2312: a header row of quoted column names, then
            // one quoted line per DataRow.
            if (string.IsNullOrEmpty(path)) return;
            // Paths whose last backslash comes before index 4 are ignored without notice: C:\
            // (index 2) returns, C:\data\ (index 7) proceeds, and a path with no backslash (-1)
            // returns.
            if (path.LastIndexOf('\\') < 4) return;
            PathExists(path);

            // No separator is added here, so path must end with a backslash: C:\out\ and list give
            // C:\out\list.csv.
            filename = path + filename;


            // FileMode.Create overwrites any existing file of that name.
            using (StreamWriter sw =
                new StreamWriter(new FileStream((filename + ".csv"), FileMode.Create), Encoding.GetEncoding("GB2312")))
            {
                try
                {
                    index = 0;

                    //写入列名
                    for (; index <= dt.Columns.Count - 1; index++)
                    {
                        sb_title.Append(string.Format("\"{0}\"", dt.Columns[index].ColumnName));
                        sb_title.Append(",");
                    }
                    // Drops the trailing comma. With zero columns the builder is empty, Remove
                    // throws, and control goes to the outer catch.
                    sb_title.Remove(sb_title.Length - 1, 1);
                    sw.WriteLine(sb_title);
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        try
                        {
                            sb.Remove(0, sb.Length);
                            index = 0;
                            for (; index <= dt.Columns.Count - 1; index++)
                            {
                                // Each cell doubles single quotes, turns ASCII commas into
                                // full-width ones, removes double quotes and removes the platform
                                // newline sequence. For example, a,"b" is written as "a，b".
                                sb.Append(string.Format("\"{0}\"", dt.Rows[i][index].ToString().Replace("'", "''").Replace(",", "，").Replace("\"", "").Replace(Environment.NewLine, "")));
                                sb.Append(",");
                            }
                            // The hash covers the row text built so far, trailing comma included.
                            // It is appended as an extra unquoted last field that has no header
                            // column.
                            if (IsMd5)
                            {
                                string md5 = DortaRo.Common.Md5.Md5Hex(sb.ToString());

                                sb.Append(md5).Append(",");
                            }
                            
                            

                            // Removes the final comma, whether it follows the last cell or the
                            // hash.
                            sb.Remove(sb.Length - 1, 1);
                            sw.WriteLine(sb);
                        }
                        catch
                        { 
                            // A row that throws is skipped, and the remaining rows are still
                            // written.
                            continue;
                        }

                    }

                    if (sw != null) sw.Close();
                }
                catch (Exception)
                {
                    // This runs for failures outside the per-row handler, such as a table with no
                    // columns, and passes the csv's full name to Log.ClearTxt.
                    Log.ClearTxt(filename + ".csv");
                }
                finally
                {
                    if (sw != null) sw.Close();
                }
            }
        }

    }
}
