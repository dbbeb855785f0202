/*
 * Moves DataTable contents between the application and Excel files. SelectDataTableByExcel uses
 * ExcelDataReader to read a .xls file into a table of strings, and reports failure through a null
 * result and its ref error string. ExportDataTableToExcel drives Excel through COM interop to
 * build a formatted sheet, saves it in Excel 8 format, then kills that Excel process by its window
 * handle. OutExcelList needs no Excel: it writes tab-separated text to the chosen .xls path and
 * leaves out the table's first column. Both export methods ask for the path with a SaveFileDialog
 * that proposes a timestamp name, and on success hand the saved path to MyHelper.RunPath.
 */
using System;
using System.Text;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using DataTable = System.Data.DataTable;
namespace QualeNo.Helper.VelteLio
{
    public class ExcelOperatingHelper
    {
        /// <summary>
        /// Win32 call that gives the id of the process owning a window; the export uses it to find
        /// the Excel process from excel.Hwnd.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]

        public static extern int GetWindowThreadProcessId(IntPtr hwnd, out int ID);

        /// <summary>
        /// 将Excel文件导入到Datatable里面;
        /// </summary>
        /// <param name="path">Excel文件路径名</param>
        /// <param name="strErr">返回结果错误提示：如果未空，则说明导入成功；否则，提示错误信息</param>
        /// <returns></returns>
        public DataTable SelectDataTableByExcel(string path, ref string strErr)
        {
            DataTable mytb = null;
            try
            {
                // A null path throws at Trim and is reported through the catch, like any other
                // failure.
                string ExtensionName = new FileInfo(path.Trim()).Extension; //文件扩展名称
                // The extension check ignores case, so .XLS also passes. Anything else, .xlsx
                // included, sets strErr and returns null without opening the file.
                if (ExtensionName.ToLower().Equals(".xls"))
                {
                    // The first sheet, read with ExcelDataReader (there is no Jet OLEDB here); its
                    // first row holds the column names, as Jet's Excel 8.0 reading took them.
                    mytb = new DataTable();
                    using (FileStream stream = File.Open(path.Trim(), FileMode.Open, FileAccess.Read))
                    using (ExcelDataReader.IExcelDataReader reader = ExcelDataReader.ExcelReaderFactory.CreateBinaryReader(stream))
                    {
                        // Only the first row read supplies column names; every later row becomes a
                        // data row.
                        bool header = true;
                        while (reader.Read())
                        {
                            if (header)
                            {
                                // A repeated header text makes Columns.Add throw a
                                // DuplicateNameException, which ends in the catch with strErr set
                                // and null returned.
                                for (int c = 0; c < reader.FieldCount; c++)
                                    mytb.Columns.Add(Convert.ToString(reader.GetValue(c)));
                                header = false;
                                continue;
                            }
                            DataRow row = mytb.NewRow();
                            // Fields beyond the header's column count are dropped, and a short row
                            // leaves its remaining columns DBNull. Each value is stored in its
                            // string form, so a null cell becomes an empty string.
                            for (int c = 0; c < reader.FieldCount && c < mytb.Columns.Count; c++)
                                row[c] = Convert.ToString(reader.GetValue(c));
                            mytb.Rows.Add(row);
                        }
                    }
                    // strErr is not cleared on success, so it keeps whatever value the caller
                    // passed in.
                    return mytb;
                }
                else
                {
                    strErr = "请导入.xls格式文件，即 Excel 93-2003 类型工作表。";
                }
            }
            catch (Exception Ex)
            {
                strErr = "导入Excel异常：" + Ex.Message;
            }
            // Reached after the extension message or a caught exception; in both cases strErr
            // holds the reason.
            return null;
        }

        /// <summary>
        /// Excel导出
        /// </summary>
        /// <param name="mytb1"></param>
        /// <returns></returns>
        public bool ExportDataTableToExcel(DataTable mytb1)
        {
            bool isSuccess = false;
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            DateTime now = DateTime.Now;
            // Builds year, two-digit month and day, a dash, then two-digit hour, minute and
            // second. For a four-digit year this gives a 15-character name, which also becomes the
            // sheet name.
            string filename = now.Year.ToString().PadLeft(2) + now.Month.ToString().PadLeft(2, '0') + now.Day.ToString().PadLeft(2, '0') + "-" + now.Hour.ToString().PadLeft(2, '0') + now.Minute.ToString().PadLeft(2, '0') + now.Second.ToString().PadLeft(2, '0');
            saveFileDialog1.Title = "导出Excel文件到";
            saveFileDialog1.FileName = filename + ".xls";

            // Cancelling the dialog skips all Excel work and returns isSuccess, which is still
            // false.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                //创建Excel对象
                ApplicationClass excel = null;
                try
                {
                    // A COMException from creating ApplicationClass is treated as Excel being
                    // unavailable: it leads to the message below and a false result.
                    excel = new ApplicationClass();
                }
                catch (COMException)
                {
                    excel = null;
                }
                if (excel == null)
                {
                    System.Windows.Forms.MessageBox.Show("导出表格失败，请检查电脑是否已安装Excel。", "提示");
                    return false;
                }
                //创建Excel工作簿
                Workbooks wbs = excel.Workbooks;
                // xlWBATWorksheet creates a new workbook holding a single worksheet.
                _Workbook wb = wbs.Add(XlWBATemplate.xlWBATWorksheet);

                //添加工作表

                Worksheet ws = null;
                if (ws == null)
                {
                    // Adds one more sheet, placed before the active sheet because Before and After
                    // are both missing, and names it with the timestamp string.
                    ws = (Worksheet)wb.Worksheets.Add(Type.Missing, Type.Missing, 1, Type.Missing);
                    ws.Name = filename;
                }

                //填充数据
                Range range = null;
                long totalCount = mytb1.Rows.Count;
                long rowRead = 0;
                float percent = 0;
                // Row 1 holds the column names in bold, centred and with a thin border. Excel
                // cells are 1-based, so table column i goes to Excel column i + 1.
                for (int i = 0; i < mytb1.Columns.Count; i++)
                {
                    ws.Cells[1, i + 1] = mytb1.Columns[i].ColumnName;
                    range = (Microsoft.Office.Interop.Excel.Range)ws.Cells[1, i + 1];
                    range.Font.Bold = true;
                    range.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                    range.BorderAround(Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic, null);

                    // The fixed width is set first; AutoFit then resizes the whole column to the
                    // content it holds so far.
                    range.ColumnWidth = 4.63;
                    range.EntireColumn.AutoFit();
                }
                // Data row r goes to Excel row r + 2, below the header; for example, table row 0
                // lands in row 2. Each cell is written, given a 9-point font and a border, and its
                // column refitted, one COM call at a time.
                for (int r = 0; r < mytb1.Rows.Count; r++)
                {
                    for (int i = 0; i < mytb1.Columns.Count; i++)
                    {
                        ws.Cells[r + 2, i + 1] = mytb1.Rows[r][i];
                        range = (Microsoft.Office.Interop.Excel.Range)ws.Cells[r + 2, i + 1];
                        range.Font.Size = 9;
                        range.BorderAround(Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic, null);

                        range.EntireColumn.AutoFit();
                    }
                    rowRead++;
                    percent = ((float)(100 * rowRead)) / totalCount;
                }
                // range still refers to the last cell written by the loops, so these inside-border
                // settings apply to that range.
                range.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlInsideHorizontal].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                // Vertical inside borders are set only when there is more than one column.
                if (mytb1.Columns.Count > 1)
                {
                    range.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlInsideVertical].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                }

                //存储这个工作簿
                try
                {
                    // xlExcel8 is the 97-2003 binary format that matches the .xls name; xlNoChange
                    // keeps the access mode.
                    wb.SaveAs(saveFileDialog1.FileName, Microsoft.Office.Interop.Excel.XlFileFormat.xlExcel8, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                }
                catch (Exception ex)
                {
                    // On a save error the exception text is shown, the Excel process is killed so
                    // the instance does not stay running, and false is returned.
                    System.Windows.Forms.MessageBox.Show(ex.ToString(), "提示");
                    int pid = 0;
                    GetWindowThreadProcessId(new IntPtr(excel.Hwnd), out pid);
                    System.Diagnostics.Process.GetProcessById(pid).Kill();
                    return false;
                }
                // After a successful save the workbook is not closed through COM. Instead, the
                // Excel process found from its window is killed, which ends that instance.
                if (excel != null)
                {
                    int id = 0;
                    GetWindowThreadProcessId(new IntPtr(excel.Hwnd), out id);
                    System.Diagnostics.Process p = System.Diagnostics.Process.GetProcessById(id);

                    p.Kill();
                }
                // The saved file path goes to MyHelper.RunPath before true is returned.
                MyHelper.RunPath(saveFileDialog1.FileName);
                return true;
            }
            return isSuccess;
        }

        public bool OutExcelList(DataTable dgv)
        {
            bool isSuccess = false;
            string fName = "";

            SaveFileDialog sfd = new SaveFileDialog();
            DateTime now = DateTime.Now;
            string filename = now.Year.ToString().PadLeft(2) + now.Month.ToString().PadLeft(2, '0') + now.Day.ToString().PadLeft(2, '0') + "-" + now.Hour.ToString().PadLeft(2, '0') + now.Minute.ToString().PadLeft(2, '0') + now.Second.ToString().PadLeft(2, '0');
            sfd.Title = "导出Excel文件到";
            sfd.FileName = filename + ".xls";
            sfd.FilterIndex = 0;
            sfd.RestoreDirectory = true;
            sfd.CreatePrompt = false;
            DialogResult dialogResult = sfd.ShowDialog();
            // Goes on only when the dialog returns OK and the name is not the bare ".xls" string.
            if (dialogResult == DialogResult.OK && sfd.FileName != ".xls")
            {
                Stream fst = null;
                try
                {
                    // OpenFile opens the chosen file for writing. A file held open elsewhere
                    // throws here and is handled by the outer catch.
                    fst = sfd.OpenFile();
                    fName = sfd.FileName;
                    if (fName.Equals(""))
                        return false;
                    // Only full paths (a drive letter on Windows, "/" on Linux) go on to be written.
                    if (!Path.IsPathRooted(fName))
                        return false; //被点了取消。fName为空说明
                    StreamWriter sw = null;

                    string stringItem = "";
                    // The writer uses Encoding.GetEncoding(0), the system default code page, so
                    // the output is plain tab-separated text with an .xls name.
                    try
                    {
                        //写标题  
                        sw = new StreamWriter(fst, System.Text.Encoding.GetEncoding(0));
                        // Column 0 is never written, because both the header loop and the data
                        // loop start at index 1. A tab goes before every field except the first
                        // one written.
                        for (int idx = 1; idx < dgv.Columns.Count; idx++)
                        {
                            //列标题  
                            if (idx > 1)
                            {
                                stringItem += "\t";
                            }
                            stringItem += dgv.Columns[idx].ColumnName;
                        }
                        sw.WriteLine(stringItem);
                        for (int i = 0; i < dgv.Rows.Count; i++)
                        {
                            string tempStr = "";
                            for (int j = 1; j < dgv.Columns.Count; j++)
                            {
                                if (j > 1)
                                {
                                    tempStr += "\t";
                                }
                                // Link and image cells contribute their Value or ToolTipText, and
                                // a null leaves tempStr unchanged, so the field stays empty. Any
                                // other value is appended by string concatenation, where DBNull
                                // gives an empty string.
                                if (dgv.Rows[i][j] is DataGridViewLinkCell)
                                {
                                    if (((DataGridViewLinkCell)dgv.Rows[i][j]).Value != null)
                                        tempStr += ((DataGridViewLinkCell)dgv.Rows[i][j]).Value.ToString();
                                    else
                                        tempStr = tempStr ?? "";
                                }
                                else if (dgv.Rows[i][j] is DataGridViewImageCell)
                                {
                                    if (((DataGridViewImageCell)dgv.Rows[i][j]).ToolTipText != null)
                                        tempStr += ((DataGridViewImageCell)dgv.Rows[i][j]).ToolTipText.ToString();
                                    else
                                        tempStr = tempStr ?? "";
                                }
                                else
                                {
                                    tempStr += dgv.Rows[i][j];
                                }
                            }
                            sw.WriteLine(tempStr);
                        }
                        sw.Close();
                        fst.Close();
                        isSuccess = true;
                        // Success is flagged and reported with the row count before the file is
                        // handed to MyHelper.RunPath.
                        MessageBox.Show("导出Excel成功," + "共计" + dgv.Rows.Count.ToString() + "条数据。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        MyHelper.RunPath(sfd.FileName);
                    }
                    catch (Exception ex)
                    {
                        // Write errors are shown with the full exception text, and isSuccess stays
                        // false.
                        MessageBox.Show("导出失败，错误消息如下：\t\n" + ex.ToString());
                    }
                    finally
                    {
                        sw.Close();
                        fst.Close();
                    }
                }
                catch (Exception ex)
                {
                    // Errors from opening the file are sorted by their message. A message
                    // containing the in-use text "正由另一进程使用" gets the close-then-overwrite hint;
                    // other errors get a generic hint, but only when the stream was opened.
                    if (ex.Message.IndexOf("正由另一进程使用") > -1) //出现进程访问错误
                        MessageBox.Show("导出覆盖失败，该文档已经打开，请先关闭后再覆盖。", "失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else if (fst != null)
                        MessageBox.Show("导出失败，请先确认该Excel文档没有被打开。", "失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            return isSuccess;
        }
    }
}
