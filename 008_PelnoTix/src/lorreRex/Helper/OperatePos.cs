/*
 * Helpers for the receipt printer and its template. They make sure the relative folders
 * ../UserData/report and ../UserData/pos exist, upload the local pos.repx template through the
 * server web service, list installed printers, check a printer name against that list and create
 * an empty printer.xml settings file. The paths resolve against the current working directory, so
 * IsReportPathExists must run before a file in that folder is opened or written, as UploadPosModel
 * and CreateXmlFile do.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Xml;
using System.Data;
namespace lorreRex.Helper
{
    public class OperatePos
    {
        /// <summary>
        /// 打印机名称
        /// </summary>
        public static string printName = "";

        /// <summary>
        /// 调用WebService上传模板,返回上传是否成功
        /// </summary>
        /// <returns></returns>
        public bool UploadPosModel()
        {
            //上传是否成功标记
            bool IsSuccess = false;
            string Err = "";
            string FileName = Application.StartupPath + @"/UserData/report/pos.repx";
            IsReportPathExists();
            // OpenOrCreate means a missing template is created empty and uploaded as zero bytes
            // instead of failing.
            FileStream fs = new FileStream("../UserData/report/pos.repx", FileMode.OpenOrCreate);
            byte[] fileData = new byte[fs.Length];
            BinaryReader br = new BinaryReader(fs);
            br.Read(fileData, 0, fileData.Length);
            fs.Close();

            // The upload name joins a fixed prefix, the database name and "pos", so the name
            // differs for each database.
            string appName = "自定模版_" + midetor.classlibrary.MIDETORConfig.getDBname() + "pos";//获取数据库名称
            string appPath = "repx";
            string result = midetor.Server.WFPWS_DataSource.MIDETOR_SYS_Upload(MIDETORPublic.DataCtrl.ZipByte(fileData), appName, appPath, out Err);

            // Success is judged only by Err being null or empty after the call.
            if (string.IsNullOrEmpty(Err))
                IsSuccess = true;
            return IsSuccess;
        }

        /// <summary>
        /// 判断本地路径../UserData/report存不存在，如果不存在则建一个
        /// </summary>
        public static void IsReportPathExists()
        {
            if (!Directory.Exists("../UserData"))
            {
                Directory.CreateDirectory("../UserData");
            }
            if (!Directory.Exists("../UserData/report"))
            {
                Directory.CreateDirectory("../UserData/report");
            }
        }

        /// <summary>
        /// 判断是否存在../UserData\pos目录，如果不存在建一个
        /// </summary>
        public static void IsPosPathExists()
        {
            if (!Directory.Exists("../UserData"))
            {
                Directory.CreateDirectory("../UserData");
            }
            if (!Directory.Exists("../UserData/pos"))
            {
                Directory.CreateDirectory("../UserData/pos");
            }
        }

        /// <summary>
        /// 获取Windows系统的默认打印机
        /// </summary>
        /// <returns></returns>
        public static string GetDefaultPrinter()
        {
            PrintDocument printdoc = new PrintDocument();
            // A new PrintDocument starts with the system default printer, so the name read here is
            // the default printer's.
            return printdoc.PrinterSettings.PrinterName;
        }

        public static DataSet TowDataTable(DataTable myDatatable)
        {
            // Returns two empty tables named for order and order-detail data, in that order.
            DataTable dt = new DataTable("订单信息");
            DataTable dt2 = new DataTable("订单明细信息");
            DataSet ds = new DataSet();
            ds.Tables.Add(dt);
            ds.Tables.Add(dt2);
            return ds;
        }
        /// <summary>
        /// 获取本地机器所有打印机名称
        /// </summary>
        /// <returns></returns>
        public static List<string> GetLocalPrinters()
        {
            List<string> plist = new List<string>();
            PrintDocument printdocument = new PrintDocument();
            string defaultPrinter = printdocument.PrinterSettings.PrinterName;

            for (int i = 0; i < System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count; i++)
            {
                // Inserting at index i appends to the end, so the list keeps the InstalledPrinters
                // order.
                plist.Insert(i, PrinterSettings.InstalledPrinters[i].ToString());
            }
            return plist;
        }

        /// <summary>
        /// 创建printer.xml文件
        /// </summary>
        public static void CreateXmlFile()
        {
            //调用判断路径是否存在
            IsReportPathExists();

            XmlDocument xd = new XmlDocument();
            // An existing printer.xml is left as it is, and only a missing one is written.
            if (File.Exists("../UserData/report/printer.xml"))
            {
            }
            else
            {
                // The new file holds a PrintSetting root with empty date and name elements,
                // encoded as UTF-8.
                XmlTextWriter writer = new XmlTextWriter("../UserData/report/printer.xml", System.Text.Encoding.UTF8);
                writer.WriteStartDocument();
                writer.WriteStartElement("PrintSetting"); //<PrintSetting>
                writer.WriteStartElement("date");//<date>
                writer.WriteEndElement();//</date>
                writer.WriteStartElement("name");//<name>
                writer.WriteEndElement();//</name>
                writer.WriteEndElement();//</PrintSetting>
                writer.WriteEndDocument();
                writer.Close();
            }
        }

        /// <summary>
        /// 判断打印名是否存在，如果存在返回true,不存在返回false
        /// </summary>
        /// <param name="printName"></param>
        /// <returns></returns>
        public static bool CheckPrintName(string printName)
        {
            bool result = true;
            // An empty name returns false at once. A null name is not equal to "", so it reaches
            // Contains, which also gives false. Otherwise the name must exactly match an installed
            // printer, so "HP" checked against "HP LaserJet" gives false.
            if (printName != "")
            {
                if (!(GetLocalPrinters().Contains(printName)))
                {
                    result = false;
                }
            }
            else
            {
                return false;
            }
            return result;
        }

    }
}
