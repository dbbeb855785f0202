/*
 * Helpers for a WinForms client. They locate and create a local data folder beside the startup
 * folder, and read CSV files and Excel sheet names through the Jet OLE DB provider. They export
 * tables and grids as GB2312 text or hand-written SpreadsheetML, and save or load DataSets as XML
 * under Datapath. They also number rows with objid and parentid, trim trailing zeros from numeric
 * text, and show message forms after an error sound. Datapath and loginuser are static fields
 * filled once when the class is initialized. Most members are static and independent of each
 * other, but GetExcelTableNames, ExportDataTableToExcel, DataToExcel and DataCode need an
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Web;
using System.Data;
using System.Drawing;

namespace TALVENO.Helper
{
    public class EdbPublic
    {

        /// <summary>
        /// Computed once at class initialization by GetDataPath, which also creates the folder.
        /// Every XML save and load in this class puts this path in front of the given file name.
        /// </summary>
        public static string Datapath=GetDataPath();//存放数据的文件夹

        //获取资源文件路径       
        public static string GetDataPath()
        {
            // Appends "Order/" to the config path, so "C:\App\UserData\" becomes
            // "C:\App\UserData\Order/". Windows file APIs accept the mixed separators.
            string path= GetConfigPath() + "Order/";
            // Creating the folder here means code reading Datapath finds an existing directory.
            // CreateDirectory also creates a missing UserData parent on the way.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }
        /// <summary>
        ///  获取配置文件的路径（例如：Xml文件、运行程序东、查询、图片）
        /// </summary>
        /// <returns></returns>
        public static string GetConfigPath()
        {
            // The data folder is a sibling of the startup folder: "C:\\App\\bin" gives
            // "C:\\App\\UserData\\" (with this system's separator).
            string configPath = Path.Combine(Directory.GetParent(Application.StartupPath).FullName, "UserData") + Path.DirectorySeparatorChar;
            return configPath;
        }


        /// <summary>
        /// 设置窗体的标题栏显示的图标
        /// </summary>
        /// <param name="form">要设置图标的窗体</param>
        public static void SetFormICO(System.Windows.Forms.Form form)
        {
            // Relative file names resolve against the current working directory, first there and
            // then one level up. If neither file exists, the form keeps the icon it already has.
            if (System.IO.File.Exists("renlenor.ico"))
                form.Icon = new Icon("renlenor.ico");
            else if (System.IO.File.Exists("../renlenor.ico"))
                form.Icon = new Icon("../renlenor.ico");
        }
         /// <summary>
        /// 当前机构数据库名称DBName,服务器xb0101的是wfpcode_td,gb0601的是wfpcode_jg
        /// </summary>
        public static string DBName
        {
            get
            {
                // Drops dots and single quotes from the switch text and splits it on commas, so
                // "'s1','db1'" becomes "s1,db1" and "db1" is returned. Any split that gives other
                // than exactly two parts yields an empty string.
                string[] aa = midetor.Server.WFPWS_DataSource.DBSwitch.Replace(".", "").Replace("'", "").Split(new char[] { ',' });
                if (aa.Length == 2)
                {
                    return aa[1];
                }
                return "";
            }
        }

        /// <summary>
        /// 读取csv文件到内存表
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static DataTable ReadCsv(string path)
        {
            // 获取文件所在的物理路径
            int a = path.LastIndexOf("\\");
            // Keeps everything up to and including the last backslash: "C:\data\a.csv" gives the
            // folder "C:\data\" as the Jet data source and "a.csv" as the table. A path without a
            // backslash gives an empty folder and uses the whole path as the table name.
            string newPath = path.Substring(0, a + 1); ;
            // 建立OleDbConnection对象读取CSV文件
            string strConn = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + newPath + @";Extended Properties='text;HDR=YES;FMT=Delimited;'";
            // The file name is the table of the SELECT, and HDR=YES in the connection string makes
            // the first CSV line the column names.
            string strSQL = @"select * from " + path.Replace(newPath, "");

            System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(strConn);
            conn.Open();
            System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter(strSQL, conn);
            DataTable dt = new DataTable();
            da.Fill(dt);

            return dt;

        }

        /// <summary>
        /// 导出内存表到csv格式
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="path"></param>
        public static void Table2CSV(DataTable dt, string path)
        {
            // The old file has to go first, because FileMode.CreateNew below throws when the file
            // already exists.
            if (System.IO.File.Exists(path))
            {
                System.IO.File.Delete(path);
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            System.Text.StringBuilder sbline = new System.Text.StringBuilder();
            int i = 0;
            try
            {
                // The whole file is written as GB2312 text.
                System.IO.StreamWriter sw = new System.IO.StreamWriter(new System.IO.FileStream(path, System.IO.FileMode.CreateNew), System.Text.Encoding.GetEncoding("gb2312"));
                //写表头
                for (i = 0; i <= dt.Columns.Count - 1; i++)
                {
                    sb.Append(dt.Columns[i].ColumnName.Replace("\"", "\"\""));//表格里如果正好有一个单元格里有“,”，那么当系统保存时，会自动用双引号把该单元格括起，然后显示值里的双引号使用两个双引号代替。
                    // Each value is followed by the three-character separator quote, comma, quote.
                    // The opening quote of the line is added when the line is written.
                    sb.Append("\",\"");
                }
                // Removes the last comma and quote but keeps a closing quote: for columns A and B
                // the buffer A","B"," becomes A","B", and the line written is "A","B". A table
                // with no columns makes Remove throw, because the buffer is shorter than 2.
                sb.Remove(sb.Length - 2, 2);
                sw.WriteLine("\"" + sb);             

                foreach (DataRow dr in dt.Rows)
                {
                    // One buffer is cleared and reused for every row. Values come from ToString,
                    // so DBNull becomes an empty quoted field.
                    sbline.Remove(0, sbline.Length);

                    for (i = 0; i <= dt.Columns.Count - 1; i++)
                    {
                        sbline.Append(dr[i].ToString().Replace("\"", "\"\""));
                        sbline.Append("\",\"");
                    }
                    sbline.Remove(sbline.Length - 2, 2);
                    sw.WriteLine("\"" + sbline);

                }
                sw.Close();
            }
            catch
            {
                // Exceptions reach the caller unchanged.
                throw;
            }
        }
        /// <summary>
        /// 获取excel的sheet页名称集合
        /// </summary>
        /// <param name="excelFileName">excel路径</param>
        /// <returns></returns>
        public DataTable GetExcelTableNames(string excelFileName)
        {
            DataTable AllTable = null;
            if (File.Exists(excelFileName))
            {
                // Excel 8.0 through Jet opens .xls workbooks, and the Tables schema lists the
                // workbook's tables in the TABLE_NAME column.
                using (System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Extended Properties=""Excel 8.0"";Data Source=" + excelFileName))
                {
                    conn.Open();
                    AllTable = conn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, null);
                    conn.Close();
                }

            }

            // AllTable is still null when the file does not exist, so null is returned then.
            if (AllTable == null)
                return null;
            for (int i = 0; i < AllTable.Rows.Count; i++)
            {

                // WName runs from the last "$" to the end of the name. "Sheet1$" gives "$" and is
                // kept. A name whose last "$" is followed by an underscore, or a name without any
                // "$", gives a WName that removes the row.
                int NameLength = AllTable.Rows[i]["TABLE_NAME"].ToString().LastIndexOf("$");
                string WName = "";
                if (AllTable.Rows[i]["TABLE_NAME"].ToString().Contains("$"))
                {
                    WName = AllTable.Rows[i]["TABLE_NAME"].ToString().Substring(NameLength, AllTable.Rows[i]["TABLE_NAME"].ToString().Length - NameLength);
                }
                if (WName.Contains("_") || WName == "")
                {

                    // After RemoveAt the next row moves into index i, so i is decremented to look
                    // at that row on the next pass.
                    AllTable.Rows.RemoveAt(i);
                    i--;

                }

            }
            // Marks the remaining rows unchanged before the table is returned.
            AllTable.AcceptChanges();

            return AllTable;
        }

        /// <summary>
        /// 导出内存表到excel
        /// </summary>
        /// <param name="mytb1"></param>
        public void ExportDataTableToExcel(DataTable mytb1)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Execl  files  (*.xls)|*.xls";
            saveFileDialog.FilterIndex = 0;
            // Restores the current directory after the dialog closes. SetFormICO and Createfolder
            // resolve their relative paths against that directory.
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.CreatePrompt = true;
            saveFileDialog.Title = "导出Excel文件到";
            DateTime nowdatetime = System.DateTime.Now;
            // The default name is the current time as yyyyMMdd-HHmmss. Every part after the year
            // is left-padded with '0', so month 3 becomes "03", while PadLeft(2) leaves the
            // four-digit year as it is.
            saveFileDialog.FileName = nowdatetime.Year.ToString().PadLeft(2) + nowdatetime.Month.ToString().PadLeft(2, '0') + nowdatetime.Day.ToString().PadLeft(2, '0') + "-" + nowdatetime.Hour.ToString().PadLeft(2, '0') + nowdatetime.Minute.ToString().PadLeft(2, '0') + nowdatetime.Second.ToString().PadLeft(2, '0');
            // Cancelling returns before any file is opened or written.
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return;
            System.IO.Stream myStream;
            // OpenFile is reached only when the dialog is confirmed.
            myStream = saveFileDialog.OpenFile();
            // Despite the .xls filter, the output is tab-separated GB2312 text with one header
            // line and one line per row. Values are not quoted, so a tab inside a value starts a
            // new column.
            StreamWriter sw = new StreamWriter(myStream, Encoding.GetEncoding("gb2312"));
            //选择了要导出修改为execl列的头
            string str = "";
            try
            {
                for (int i = 0; i < mytb1.Columns.Count; i++)
                {
                    if (i > 0)
                    {
                        str += "\t";
                    }
                    //写入列标题
                    str += mytb1.Columns[i].ColumnName;
                }
                sw.WriteLine(str);
                //写数据
                for (int j = 0; j < mytb1.Rows.Count; j++)
                {
                    string tempStr = "";
                    for (int k = 0; k < mytb1.Columns.Count; k++)
                    {
                        if (k > 0)
                        {
                            tempStr += "\t";
                        }

                        tempStr += mytb1.Rows[j][k].ToString();
                    }
                    sw.WriteLine(tempStr);
                }
                sw.Close();
                myStream.Close();
                MessageBox.Show("导出成功");
            }
            catch (Exception e)
            {
                // Errors appear as a message box with the full exception text instead of being
                // thrown to the caller.
                System.Windows.Forms.MessageBox.Show(e.ToString());
            }
            finally
            {
                // Closes the writer and the stream on both the success path and the error path.
                sw.Close();
                myStream.Close();
            }
        }

        /// <summary>
        /// 导出DataGridView到execl
        /// </summary>
        /// <param name="dataGridview1"></param>
        public static void ExportDataGridViewToExcel(DataGridView dataGridview1)
        {
            // Same dialog, default file name and tab-separated GB2312 output as
            // ExportDataTableToExcel. Here headers come from HeaderText and values from the grid's
            // cells.
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Execl  files  (*.xls)|*.xls";
            saveFileDialog.FilterIndex = 0;
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.CreatePrompt = true;
            saveFileDialog.Title = "导出Excel文件到";
            DateTime nowdatetime = System.DateTime.Now;
            saveFileDialog.FileName = nowdatetime.Year.ToString().PadLeft(2) + nowdatetime.Month.ToString().PadLeft(2, '0') + nowdatetime.Day.ToString().PadLeft(2, '0') + "-" + nowdatetime.Hour.ToString().PadLeft(2, '0') + nowdatetime.Minute.ToString().PadLeft(2, '0') + nowdatetime.Second.ToString().PadLeft(2, '0');
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return;
            System.IO.Stream myStream;
            myStream = saveFileDialog.OpenFile();
            StreamWriter sw = new StreamWriter(myStream, Encoding.GetEncoding("gb2312"));
            //选择了要导出修改为execl列的头
            string str = "";
            try
            {
                for (int i = 0; i < dataGridview1.ColumnCount; i++)
                {
                    if (i > 0)
                    {
                        str += "\t";
                    }
                    //写入列标题
                    str += dataGridview1.Columns[i].HeaderText;
                }
                sw.WriteLine(str);
                //写数据
                for (int j = 0; j < dataGridview1.Rows.Count; j++)
                {
                    string tempStr = "";
                    for (int k = 0; k < dataGridview1.Columns.Count; k++)
                    {
                        if (k > 0)
                        {
                            tempStr += "\t";
                        }

                        // A cell whose Value is null leaves an empty field between the tabs, which
                        // keeps the columns aligned.
                        if (dataGridview1.Rows[j].Cells[k].Value != null)
                            tempStr += dataGridview1.Rows[j].Cells[k].Value.ToString();
                        
                    }
                    
                    sw.WriteLine(tempStr);
                }
                sw.Close();
                myStream.Close();
                MessageBox.Show("导出成功");
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.ToString());
            }
            finally
            {
                sw.Close();
                myStream.Close();
            }
        }

        /// <summary>
        /// Writes a SpreadsheetML workbook by hand: a style block, a bold header row on Sheet1,
        /// then one Row per DataRow. Each cell's style and data type are chosen from the runtime
        /// type of its value.
        /// </summary>
        public  void  DataToExcel(DataTable source, string fileName)
        {
           // A StreamWriter built from a path alone overwrites an existing file and writes UTF-8.
           System.IO.StreamWriter excelDoc = new System.IO.StreamWriter(fileName);


            int rowCount = 0;
            int sheetCount = 1;
            excelDoc.Write("<?xml version=\"1.0\"?> <Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\"  xmlns:o=\"urn:schemas-microsoft-com:office:office\"  xmlns:x=\"urn:schemas-    microsoft-com:office:excel\"  xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">  <Styles>  <Style ss:ID=\"Default\" ss:Name=\"Normal\">  <Alignment ss:Vertical=\"Bottom\"/>  <Borders/>  <Font/>  <Interior/>  <NumberFormat/>  <Protection/>  </Style>  <Style ss:ID=\"BoldColumn\">  <Font x:Family=\"Swiss\" ss:Bold=\"1\"/>  </Style>  <Style     ss:ID=\"StringLiteral\">  <NumberFormat ss:Format=\"@\"/>  </Style>  <Style ss:ID=\"Decimal\">  <NumberFormat ss:Format=\"0.0000\"/>  </Style>  <Style ss:ID=\"Integer\">  <NumberFormat ss:Format=\"0\"/>  </Style>  <Style ss:ID=\"DateLiteral\">  <NumberFormat ss:Format=\"mm/dd/yyyy;@\"/>  </Style>  </Styles>  ");
            excelDoc.Write("<Worksheet ss:Name=\"Sheet" + sheetCount + "\">");         
            excelDoc.Write("<Table>");         
            excelDoc.Write("<Row>");
           for  (int x=0;x<source.Columns.Count;x++)
          {
              excelDoc.Write("<Cell ss:StyleID=\"BoldColumn\"><Data ss:Type=\"String\">");
              excelDoc.Write(source.Columns[x].ColumnName);
              excelDoc.Write("</Data></Cell>");
          }
           excelDoc.Write("</Row>");
            foreach (DataRow x in source.Rows)
            {
                rowCount++;
                //if the number of rows is > 64000 create a new page to continue output
                if (rowCount == 64000)
                {
                    // rowCount reaches 64000 on the 64000th data row, which opens Sheet2 and
                    // becomes its first row. Sheet1 therefore holds the header plus 63999 rows,
                    // and each later sheet holds up to 64000 rows without a header.
                    rowCount = 0;
                    sheetCount++;
                    excelDoc.Write("</Table>");
                    excelDoc.Write(" </Worksheet>");
                    excelDoc.Write("<Worksheet ss:Name=\"Sheet" + sheetCount + "\">");
                    excelDoc.Write("<Table>");
                }
                excelDoc.Write("<Row>");
                for (int y = 0; y < source.Columns.Count; y++)
                {
                    System.Type rowType;
                    rowType = x[y].GetType();
                    // The switch compares full type names. Any type not listed, such as
                    // System.Single or System.Guid, throws and stops the export.
                    switch (rowType.ToString())
                    {
                        case "System.String":
                            string XMLstring =x[y].ToString();
                            // Strings are trimmed before escaping, so leading and trailing spaces
                            // are lost.
                            XMLstring = XMLstring.Trim();
                            // '&' must be escaped first, or the '&' in "&gt;" and "&lt;" would be
                            // escaped a second time.
                            XMLstring = XMLstring.Replace("&", "&amp;");
                            XMLstring = XMLstring.Replace(">", "&gt;" );
                            XMLstring = XMLstring.Replace("<", "&lt;" );
                            excelDoc.Write("<Cell ss:StyleID=\"StringLiteral\"><Data ss:Type=\"String\">");
                            excelDoc.Write(XMLstring);
                            excelDoc.Write("</Data></Cell>");
                            break;
                        case "System.DateTime":
                            //Excel has a specific Date Format of YYYY-MM-DD followed by  the   
                             //letter 'T' then hh:mm:sss.lll   Example 2005-01-31T24:01:21.000  
                            DateTime XMLDate = (DateTime)x[y];
                            string XMLDatetoString ="";
                            // Month, day, hour, minute and second are zero-padded to two digits,
                            // so month 7 becomes "07". Milliseconds are always written as .000.
                            XMLDatetoString = XMLDate.Year.ToString() + "-"
                                + ((XMLDate.Month >= 10)? (XMLDate.Month.ToString()) : ("0" + XMLDate.Month.ToString()))+ "-"
                             
                                + ((XMLDate.Day >= 10) ? (XMLDate.Day.ToString()) : ("0" + XMLDate.Day.ToString()))                                
                                + "T"
                                +((XMLDate.Hour >= 10) ? (XMLDate.Hour.ToString()) : ("0" + XMLDate.Hour.ToString()))                             
                                + ":"
                                + ((XMLDate.Minute >= 10) ? (XMLDate.Minute.ToString()) : ("0" + XMLDate.Minute.ToString()))                          
                                + ":"
                                + ((XMLDate.Second >= 10) ? (XMLDate.Second.ToString()) : ("0" + XMLDate.Second.ToString()))                                
                                + ".000";
                            excelDoc.Write("<Cell ss:StyleID=\"DateLiteral\"><Data ss:Type=\"DateTime\">");
                            excelDoc.Write(XMLDatetoString);
                            excelDoc.Write("</Data></Cell>");
                            break;
                        case "System.Boolean": 
                            excelDoc.Write("<Cell ss:StyleID=\"StringLiteral\"><Data ss:Type=\"String\">");
                            // Booleans are written as the text True or False in a string cell.
                            excelDoc.Write(x[y].ToString());
                            excelDoc.Write("</Data></Cell>");
                            break;
                        case "System.Int16":
                        case "System.Int32":
                        case "System.Int64":
                        case "System.Byte":
                            excelDoc.Write("<Cell ss:StyleID=\"Integer\"><Data ss:Type=\"Number\">");
                            // Integer types become Number cells with the "0" format. Decimal and
                            // Double use the "0.0000" style in the next case.
                            excelDoc.Write(x[y].ToString());
                            excelDoc.Write("</Data></Cell>");
                            break;
                        case "System.Decimal":
                        case "System.Double":
                            excelDoc.Write("<Cell ss:StyleID=\"Decimal\"><Data ss:Type=\"Number\">");
                            excelDoc.Write(x[y].ToString());
                            excelDoc.Write("</Data></Cell>");
                            break;
                        case "System.DBNull":
                            excelDoc.Write("<Cell ss:StyleID=\"StringLiteral\"><Data ss:Type=\"String\">");
                            // DBNull writes an empty string cell, so the row keeps one cell per
                            // column.
                            excelDoc.Write("");
                            excelDoc.Write("</Data></Cell>");
                            break;
                        default:
                            throw (new Exception(rowType.ToString() + " not handled."));
                    }

                }
                excelDoc.Write("</Row>");
            }
            // Closes the last sheet and the workbook; this also runs for a table with no rows.
            excelDoc.Write("</Table>");           
            excelDoc.Write(" </Worksheet>");
            excelDoc.Write("</Workbook>");
            excelDoc.Close();
        }

        /// <summary>
        ///  Datatable存储到本地
        /// </summary>
        /// <param name="table"></param>
        /// <param name="filename"></param>
        public static void DatatoXml(DataTable table, string filename)
        {
            // Createfolder uses its own relative paths, separate from Datapath. The file itself is
            // written to Datapath plus the given name.
            Createfolder();
            table.WriteXml(Datapath + filename);
        }

        /// <summary>
        /// Dataset存储到本地
        /// </summary>
        /// <param name="myset1"></param>
        /// <param name="filename"></param>
        public static void DatatoXml(DataSet myset1, string filename)
        {
            Createfolder();
            myset1.WriteXml(Datapath + filename);
        }
        /// <summary>
        /// 读取Xml到Dataset
        /// </summary>
        /// <param name="myset1"></param>
        /// <param name="filename"></param>
        public static void XmltoData(ref DataSet myset1, string filename)
        {
            Createfolder();
            // ReadXml loads into the DataSet the caller passed; the ref parameter is never
            // reassigned.
            myset1.ReadXml(Datapath + filename);
        }
        /// <summary>
        /// 读取Xml到DataTable
        /// </summary>
        /// <param name="table"></param>
        /// <param name="filename"></param>
        public static void XmltoData(ref DataTable table, string filename)
        {
            DataSet myset1 = new DataSet();
            Createfolder();
            myset1.ReadXml(Datapath + filename);
            // The caller's table is replaced only when the file yields at least one table;
            // otherwise the caller keeps its old reference.
            if (myset1 != null && myset1.Tables.Count > 0)
                table = myset1.Tables[0];
        }
        public static void Createfolder()
        {
            // A leading slash resolves to the root of the current drive. When WFPV2 exists there,
            // the folders are made at that root; otherwise they are made one level above the
            // current directory.
            if (Directory.Exists("/WFPV2"))
            {
                if (!Directory.Exists("/UserData"))
                {
                    Directory.CreateDirectory("/UserData");
                }
                if (!Directory.Exists("/UserData/Order"))
                {
                    Directory.CreateDirectory("/UserData/Order");
                }
            }
            else
            {
                if (!Directory.Exists("../UserData"))
                {
                    Directory.CreateDirectory("../UserData");
                }
                if (!Directory.Exists("../UserData/Order"))
                {
                    Directory.CreateDirectory("../UserData/Order");
                }
            }
        }

        /// <summary>
        /// 从预算到下单生成Objid字段
        /// </summary>
        /// <returns></returns>
        public DataTable DataCode(DataTable mytb)
        {
            int i = 1;
            // If both columns already exist, the table is returned untouched. Otherwise missing
            // columns are added as int and every row is renumbered, which overwrites an existing
            // objid when only parentid was missing.
            if (mytb != null && mytb.Columns.Contains("objid") && mytb.Columns.Contains("parentid"))
            {
            }
            else 
            {
            
            if (!mytb.Columns.Contains("objid"))
            {
                mytb.Columns.Add("objid", typeof(int));
                
            }
            if (!mytb.Columns.Contains("parentid"))
            {
                mytb.Columns.Add("parentid", typeof(int));
            }
            foreach (DataRow dr in  mytb.Rows)
            {
                // objid counts 1, 2, 3 in row order, and parentid is set to 0 for every row.
                dr["objid"]=i++;
                dr["parentid"] = 0;
            }
            }
            return mytb;
        }


        /// <summary>
        /// Read once when the class is initialized, so a later change to the login is not seen
        /// through this field.
        /// </summary>
        public static string loginuser = midetor.classlibrary.MIDETORConfig.Login_Usr;//当前用户卡号

        /// <summary>
        /// 判断是否为非零开头的数据
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        public static string GetNotZro(object a)
        {
            string b= a.ToString();
            // "0" and one-character texts are returned as they are. Example: decimal 1.500 gives
            // "1.500", and dropping the last character gives "1.50" with the same value, so the
            // method recurses to "1.50" and then "1.5". From "1.5" the value would change, so
            // "1.5" is returned. "10" stops at once because 1 differs from 10.
            if (b != "0" && b.Length>1)
            {
                // A value or shortened text that cannot convert to decimal throws into the empty
                // catch, and the current text is returned.
                try
                {
                    string newstr = b.Substring(0, b.Length - 1);
                    if (Convert.ToDecimal(a) == Convert.ToDecimal(newstr))
                    {
                        return  GetNotZro(Convert.ToDecimal(newstr));
                    }
                }
                catch (Exception)
                {

                   
                }
            }
            return b;
        }

        /// <summary>
        /// 显示message模式窗口
        /// </summary>
        /// <param name="message">消息文字】</param>
        public static void ShowMessage(string message)
        {
            PelnoTix.View.MessageForm form = new PelnoTix.View.MessageForm(message);
            // The sound plays before the form opens. Show returns at once, so the caller continues
            // while the message stays visible.
            SysFailedPlay();
            form.Show();
        }

        /// <summary>
        /// message模式窗口（模式对话框）
        /// </summary>
        /// <param name="message"></param>
        public static void ShowDialogMessage(string message)
        {
            PelnoTix.View.MessageForm form = new PelnoTix.View.MessageForm(message);
            SysFailedPlay();
            // ShowDialog blocks the caller until the message form closes.
            form.ShowDialog();      
        }

        /// <summary>
        /// 确定取消按钮提示模式对话框
        /// </summary>
        /// <param name="message">消息文</param>
        /// <returns>returnVal = "1"--确定,returnVal = "0"--取消</returns>
        public static string ShowDialogMsgOKCancel(string message)
        {
            TALVENO.View.MsgOkCanelForm form = new TALVENO.View.MsgOkCanelForm(message);
            SysFailedPlay();
            // The form is centered on its parent. ShowDialog blocks until the form closes, and
            // then its IsPrint string becomes the result.
            form.StartPosition = FormStartPosition.CenterParent;
            form.ShowDialog();
            return form.IsPrint;
        }

        /// <summary>
        /// 校验失败声音提示
        /// </summary>
        public static void SysFailedPlay()
        {
            // Plays the Windows Hand system sound, used before each of the three message forms.
            System.Media.SystemSounds.Hand.Play();
        }

    }
}
