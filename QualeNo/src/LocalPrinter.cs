/*
 * Lists the machine's printers with the default one first, reading the default from the settings
 * of a single static PrintDocument.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;

namespace QualeNo
{
    /// <summary>
    /// 服务于PrintMainForm类
    /// </summary>
    public class LocalPrinter
    {
        /// <summary>
        /// A new PrintDocument's PrinterSettings point at the default printer, so its PrinterName
        /// serves as the default name.
        /// </summary>
        static PrintDocument fPrintDocument = new PrintDocument();


        /// <summary>
        /// 返回默认打印机名称
        /// </summary>
        public static string DefaultPrinter
        {
            get { return fPrintDocument.PrinterSettings.PrinterName; }
        }

        /// <summary>
        /// 返回打印机集合，list[0]永远是默认打印机
        /// </summary>
        /// <returns></returns>
        public static List<string> SelectLocalPrinters()
        {
            List<string> pks = new List<string>();
            pks.Add(DefaultPrinter);

            foreach (string pkname in PrinterSettings.InstalledPrinters)
            {
                // Contains skips the default printer when it reappears among the installed ones,
                // so no name is listed twice.
                if (!pks.Contains(pkname))
                    pks.Add(pkname);
            }
            return pks;
        }
    }
}
