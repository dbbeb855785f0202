/*
 * Moves data between Excel 97-2003 workbooks and DataTables. SelectDataTableByExcel reads the
 * first worksheet listed by the Jet OLE DB schema of an .xls file into a DataTable, and reports
 * problems through the ref error string and a null result. ExportDataTableToExcel asks the user
 * for a target path and drives Excel through COM interop to write a bold header row and bordered
 * data cells. It then saves the workbook as .xls and ends the Excel process through the
 * window-handle lookup declared by GetWindowThreadProcessId. The two methods share no state.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace DrameVan
{
    /// <summary>
    /// 程序辅助类
    /// </summary>
    public class ExcelOperatingHelper
    {
        /// <summary>
        /// Win32 call that writes into ID the id of the process owning window hwnd; the export
        /// passes Excel's Hwnd to find and kill the Excel process it started.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern int GetWindowThreadProcessId(IntPtr hwnd, out int ID);

        /// <summary>
        /// 选择本地Excel表格指定的工作表，返回指定工作表数据表able
        /// </summary>
        /// <param name="path">选择的本机Excel表格的路径</param>
        /// <returns></returns>
        public DataTable SelectDataTableByExcel(string path, ref string strErr)
        {
            // Stays null unless the read completes; every failure path falls through to the final
            // return null with strErr set.
            DataTable dt = null;
            try
            {
                string fileExt = new FileInfo(path.Trim()).Extension;
                // Only .xls is accepted, compared case-insensitively, because the connection
                // string below uses the Jet 4.0 provider with Excel 8.0 properties; any other
                // extension gets an error message instead.
                if (fileExt.ToLower().Equals(".xls"))
                {
                    DataTable dtTmp = new DataTable();
                    ArrayList arraylist = new ArrayList();
                    string strCon = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path.Trim() + ";Extended Properties=Excel 8.0;"; //设定连接Excel数据源 格式Excel 97-03
                    OleDbConnection myConn = new OleDbConnection(strCon);
                    myConn.Open();
                    // Column 2 of each schema row holds the table name. If the workbook exposes no
                    // tables, Rows[0] throws and the catch turns that into strErr.
                    DataTable sheetsName = myConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null); //得到所有SheetName
                    // The first schema row's name is used raw, apart from whitespace trimming, so
                    // the bracketed query below names the table exactly as the provider reported
                    // it.
                    string sheet1 = sheetsName.Rows[0][2].ToString().Trim();
                    for (int i = 0; i < sheetsName.Rows.Count; i++)
                    {
                        // Strips a leading quote and any trailing quotes or dollar signs, so a
                        // name reported as 'Sheet 1$' in quotes becomes Sheet 1.
                        arraylist.Add(sheetsName.Rows[i][2].ToString().TrimStart('\'').Trim('\'', '$'));
                    }
                    arraylist.Sort();//将工作表按 字母顺序排序  
                    //设定sheet1为要查询的工作表，获得的DataTable只含指定工作表数据
                    System.Data.OleDb.OleDbCommand myCommand = new System.Data.OleDb.OleDbCommand("Select * From [" + sheet1 + "]", myConn);
                    dt = new DataTable();
                    OleDbDataAdapter da = new OleDbDataAdapter("Select * From [" + sheet1 + "]", myConn);
                    da.Fill(dt);//此处导出指定的第几个sheet的信息
                    myConn.Close();
                    return dt;
                }
                else
                {
                    // Non-.xls input returns null without opening a connection.
                    strErr = "请导入.xls格式文件，即 Excel 93-2003 类型工作表。";
                }
            }
            catch (Exception ex)
            {
                // Any exception from opening, schema reading or filling ends up here, so the
                // caller sees null plus the message.
                strErr = "导入Excel异常：" + ex.Message;
            }
            return null;
        }


        /// <summary>/// 将DataTable导出到本地Excel表格返回导出成功与否/// </summary>
        /// <param name="mytb1">需要导出到Excel的数据表</param>
        /// <returns></returns>
        public bool ExportDataTableToExcel(DataTable mytb1)
        {
            bool expCsg = true; //是否导出成功
            SaveFileDialog savefiledialog = new SaveFileDialog();
            DateTime now = DateTime.Now;
            // Builds a yyyyMMdd-HHmmss stamp in which month, day, hour, minute and second are
            // zero-padded to two digits and the year is left as is. The stamp names both the
            // default file and the new worksheet.
            string sTime = now.Year.ToString().PadLeft(2) + now.Month.ToString().PadLeft(2, '0') + now.Day.ToString().PadLeft(2, '0') + "-" + now.Hour.ToString().PadLeft(2, '0') + now.Minute.ToString().PadLeft(2, '0') + now.Second.ToString().PadLeft(2, '0');
            savefiledialog.Title = "导出Excel文件到";

            savefiledialog.FileName = sTime + ".xls";
            // Everything below runs only when the user confirms a path; on cancel the method
            // returns expCsg without starting Excel.
            if (savefiledialog.ShowDialog() == DialogResult.OK)
            {
                Excel.Application xlApp = null;
                try
                {
                    // A COMException here is taken to mean Excel is not installed, which is
                    // reported to the user with a false result.
                    xlApp = new Excel.ApplicationClass();
                }
                catch (COMException)
                {
                    xlApp = null;
                }
                if (xlApp == null)
                {
                    MessageBox.Show("导出表格失败，请检查电脑是否已安装Excel。", "提示");
                    return false;
                }
                Excel.Workbooks workbooks = xlApp.Workbooks;
                Excel.Workbook workbook = workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
                Excel.Worksheet worksheet = null;
                if (worksheet == null)
                {
                    // Adds one worksheet to the workbook created from the single-sheet template
                    // and names it with the stamp; all cells below are written to it.
                    worksheet = (Excel.Worksheet)workbook.Worksheets.Add(Type.Missing, Type.Missing, 1, Type.Missing);//添加一个sheet1的表，并选中
                    worksheet.Name = sTime;// 设定该工作表标题
                }
                Excel.Range range = null;
                long totalCount = mytb1.Rows.Count;
                long rowRead = 0;
                float percent = 0;
                for (int i = 0; i < mytb1.Columns.Count; i++)
                {
                    // Excel cells are 1-based, so table column i goes to column i+1 of header row
                    // 1. Each header is bold, centred and boxed, and then its whole column is
                    // auto-fitted.
                    worksheet.Cells[1, i + 1] = mytb1.Columns[i].ColumnName;
                    range = (Excel.Range)worksheet.Cells[1, i + 1];
                    range.Font.Bold = true;
                    range.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
                    //展现Excel表格的边格
                    range.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, null);
                    range.ColumnWidth = 4.63;//宽度改变
                    range.EntireColumn.AutoFit();// 列宽自适应
                }
                for (int j = 0; j < mytb1.Rows.Count; j++)
                {
                    for (int k = 0; k < mytb1.Columns.Count; k++)
                    {
                        // Data starts on row 2 under the header. Table row j, column k lands in
                        // cell (j+2, k+1), so the first value of the first row goes to A2. Each
                        // cell gets a 9-point font and a thin box, and its column is auto-fitted
                        // again after every cell.
                        worksheet.Cells[j + 2, k + 1] = mytb1.Rows[j][k];
                        range = (Excel.Range)worksheet.Cells[j + 2, k + 1];
                        range.Font.Size = 9;
                        range.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, null);
                        range.EntireColumn.AutoFit();// 列宽自适应
                    }
                    rowRead++;
                    percent = (float)(100L * rowRead) / totalCount;
                }
                // range still points at the last cell written by the loops; the vertical inside
                // border is set only when the table has more than one column.
                range.Borders[Excel.XlBordersIndex.xlInsideHorizontal].Weight = Excel.XlBorderWeight.xlThin;
                if (mytb1.Columns.Count > 1)
                {
                    range.Borders[Excel.XlBordersIndex.xlInsideVertical].Weight = Excel.XlBorderWeight.xlThin;
                }

                try
                {
                    // xlExcel8 writes the Excel 97-2003 format that matches the .xls default name.
                    workbook.SaveAs(savefiledialog.FileName, Excel.XlFileFormat.xlExcel8, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);//保存文件到选择路径
                }
                catch (Exception ex)
                {
                    // On a failed save the error is shown, the Excel process is found through its
                    // main window handle and killed, and false is returned.
                    MessageBox.Show(ex.ToString(), "提示");
                    int pid = 0;
                    GetWindowThreadProcessId(new IntPtr(xlApp.Hwnd), out pid);
                    Process.GetProcessById(pid).Kill();
                    return false;
                }
                if (xlApp != null)//在活动进程中保持存在操作类的问题
                {
                    int id = 0;
                    // After a successful save, the Excel instance is ended the same way: the
                    // process id behind xlApp.Hwnd is resolved and that process is killed.
                    GetWindowThreadProcessId(new IntPtr(xlApp.Hwnd), out  id);
                    Process myProcess = Process.GetProcessById(id);
                    myProcess.Kill();
                }
            }
            return expCsg;
        }
    }
}
