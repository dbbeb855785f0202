/*
 * Writes a DataTable to a quoted CSV file in GB2312 and supplies the folder helpers it uses.
 * createCsv normalizes the folder and file name and makes sure the folder exists through
 * CreateFilePath. It then writes one header line of column names, then one line per row, with each
 * field wrapped in double quotes and joined by commas. GetDllFilePath returns the startup folder
 * with a trailing separator so that a file name can be appended directly.
 */
namespace bririTra.BLL
{
    using DortaRo;
    using DortaRo.Common;
    using System;
    using System.Data;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    internal class IOCtrl
    {
        public static void createCsv(DataTable dt, string path, string name)
        {
            // The trailing separator lets path + name form a full path below. The .csv check
            // ignores letter case, so report.CSV is kept as it is.
            if (!path.EndsWith(Path.DirectorySeparatorChar.ToString())) path += Path.DirectorySeparatorChar;
            if (!name.ToLower().EndsWith(".csv")) name += ".csv";
            StringBuilder csv_String_Head = new StringBuilder();
            StringBuilder csv_String_Text = new StringBuilder();
            int string_Start_Point = 0;
            //创建CSV保存路径
            CreateFilePath(path);
            //保存csv全路径
            string realPath = path + name;
            //写入方式
            StreamWriter swriter = new StreamWriter(new FileStream(realPath, FileMode.Create), Encoding.GetEncoding("GB2312"));
            try
            {
                //写入表头
                for (string_Start_Point = 0; string_Start_Point <= dt.Columns.Count - 1; string_Start_Point++)
                {
                    csv_String_Head.Append("\"" + dt.Columns[string_Start_Point].ColumnName + "\"");
                    csv_String_Head.Append(",");
                }
                // Drops the last comma. With zero columns the builder is empty and Remove throws
                // ArgumentOutOfRangeException.
                csv_String_Head.Remove(csv_String_Head.Length - 1, 1);
                //写出表头
                swriter.WriteLine(csv_String_Head);
                //写出数据实体
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    try
                    {
                        // The row builder is reused, so it is emptied before each row.
                        csv_String_Text.Remove(0, csv_String_Text.Length);
                        for (string_Start_Point = 0; string_Start_Point <= dt.Columns.Count - 1; string_Start_Point++)
                        {
                            // Fields are cleaned, not escaped: single quotes are doubled, ASCII
                            // commas become full-width commas, and double quotes are removed. So
                            // a,"b" is written as "a，b" and never splits a column.
                            csv_String_Text.Append("\"" + dt.Rows[i][string_Start_Point].ToString().Replace("'", "''").Replace(",", "，").Replace("\"", "") + "\"");
                            csv_String_Text.Append(",");
                        }
                        csv_String_Text.Remove(csv_String_Text.Length - 1, 1);
                        swriter.WriteLine(csv_String_Text);
                    }
                    catch
                    {
                        throw;
                    }
                }
                //流关闭
                swriter.Close();
            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
                if (swriter != null)
                    swriter.Close();
            }
        }
        /// <summary>
        /// 文件路径使用
        /// </summary>
        /// <param name="pathname"></param>
        public static void CreateFilePath(string pathname)
        {
            //判断是否有文件有就不创建
            if (!Directory.Exists(pathname))
            {
                Directory.CreateDirectory(pathname);
            } 
        }

        public static string GetDllFilePath()
        {
            // OPDelivery puts this folder in front of each shop's DLL name.
            string value = Application.StartupPath;
            if (!value.EndsWith(Path.DirectorySeparatorChar.ToString())) value += Path.DirectorySeparatorChar;
            return value;
        }
    }
}
