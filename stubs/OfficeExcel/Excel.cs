// Stand-in for Office Excel automation (Microsoft.Office.Interop.Excel), written from the one
// caller (009's ExcelOperatingHelper.ExportDataTableToExcel, which nothing calls). There is no
// Excel on this machine: starting it fails as it does where Excel is not installed.
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlWBATemplate { xlWBATWorksheet = -4167 }
    public enum XlHAlign { xlHAlignCenter = -4108 }
    public enum XlLineStyle { xlContinuous = 1 }
    public enum XlBorderWeight { xlThin = 2 }
    public enum XlColorIndex { xlColorIndexAutomatic = -4105 }
    public enum XlBordersIndex { xlInsideVertical = 11, xlInsideHorizontal = 12 }
    public enum XlFileFormat { xlExcel8 = 56 }
    public enum XlSaveAsAccessMode { xlNoChange = 1 }

    public class ApplicationClass
    {
        public ApplicationClass()
        {
            // Every construction throws in this stub, so Excel is never started; the real
            // ApplicationClass starts Excel and throws a COMException only where Excel is not
            // registered.
            throw new COMException("Excel is not installed on this machine.");
        }

        public Workbooks Workbooks { get { return null; } }
        public int Hwnd { get { return 0; } }
    }

    public class Workbooks
    {
        public _Workbook Add(object template) { throw new NotSupportedException(); }
    }

    public class _Workbook
    {
        public Sheets Worksheets { get { return null; } }

        public void SaveAs(object fileName, object fileFormat, object password, object writeResPassword, object readOnlyRecommended, object createBackup,
            XlSaveAsAccessMode accessMode, object conflictResolution, object addToMru, object textCodepage, object textVisualLayout, object local)
        {
            throw new NotSupportedException();
        }
    }

    public class Sheets
    {
        public object Add(object before, object after, object count, object type) { throw new NotSupportedException(); }
    }

    public class Worksheet
    {
        public string Name { get; set; }
        public Range Cells { get { return null; } }
    }

    public class Font
    {
        public object Bold { get; set; }
        public object Size { get; set; }
    }

    public class Border
    {
        public object Weight { get; set; }
    }

    public class Borders
    {
        public Border this[XlBordersIndex index] { get { return null; } }
    }

    public class Range
    {
        public object this[object row, object column] { get { return null; } set { } }
        public Font Font { get { return null; } }
        public object HorizontalAlignment { get; set; }
        public object ColumnWidth { get; set; }
        public Range EntireColumn { get { return null; } }
        public Borders Borders { get { return null; } }
        public object AutoFit() { return null; }
        public object BorderAround(object lineStyle, XlBorderWeight weight, XlColorIndex colorIndex, object color) { return null; }
    }
}
