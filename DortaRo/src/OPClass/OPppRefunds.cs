/*
 * Provides path helpers and a row copier for refund downloads. fileTimeD builds a dated upload
 * folder under the program's startup directory, and fileTimeF gives a timestamp down to
 * ten-thousandths of a second. DataCopy copies a configuration row into a new table with the same
 * columns and sets empty page numbers to 0.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using ElogsCBase;
using System.Windows.Forms;
using System.Web.Services;
using System.Web;
using DortaRo.Interface;
using DortaRo.Common;
using System.Data.Common;

namespace DortaRo.OPClass
{
    public class OPppRefunds
    {
        /// <summary>
        /// 存入订单的文件地址
        /// </summary>
        /// <returns></returns>
        public static string fileTimeD()
        {
            // yyyyMMdd gives one folder per local calendar day, and the path ends with a backslash
            // so that a file name can be added directly.
            string DayTime = DateTime.Now.ToString("yyyyMMdd");
            return FilePath + "\\DownPro\\" + DayTime + "\\退货订单\\uploadfile\\";
        }
        /// <summary>
        /// 文件时间
        /// </summary>
        /// <returns></returns>
        public static string fileTimeF()
        {
            // ffff is ten-thousandths of a second, so two calls within the same 0.1 ms return the
            // same text.
            return DateTime.Now.ToString("yyyyMMddHHmmssffff");
        }
        /// <summary>
        /// Backed by ff; DataCopy does not read it.
        /// </summary>
        public DataRow Dr { get => ff; set => ff = value; }

        /// <summary>
        /// 创建转换后的新的数据行
        /// </summary>
        /// <param name="tableRow">数据行</param>
        /// <returns></returns>
        public DataRow DataCopy(DataRow tableRow)
        {
            DataTable cTable = new DataTable();//订单表
            cTable = tableRow.Table;
            // Clone copies the columns and constraints but no rows, so the copy lives in its own
            // table and changing it leaves the source table as it was.
            DataTable newTable = cTable.Clone();
            DataRow newRow = newTable.NewRow();
            try
            {
                for (int i = 0; i < cTable.Columns.Count; i++)
                {
                    string name = cTable.Columns[i].ColumnName;
                    // Values go through ToString, so DBNull becomes an empty string, which is
                    // converted back to each column's type when assigned.
                    string value = tableRow[cTable.Columns[i].ColumnName].ToString();
                    // Empty 开始页码 and 结束页码 become 0 before assignment, so a numeric page column
                    // receives a value it can convert.
                    if ((name == "开始页码" || name == "结束页码") && value == "")
                        value = "0";
                    newRow[name] = value;
                }
                // Adding the row gives it the state Added in newTable; without this step the
                // returned row would stay detached.
                newTable.Rows.Add(newRow);
                return newRow;
            }
            catch (Exception e)
            {
                // A failure on any cell is logged to 新数据行_err.log and the caller gets null.
                Log.WriteLogs("DataCopy", "DataCopy", "DataCopy", string.Format("{0:yyyy-MM-dd HH:mm:ss}:{1}", System.DateTime.Now, e.Message), string.Format("{0}\\{1}.log", Application.StartupPath, "新数据行_err"), false);
                newRow = null;
                return null;
            }
        }
        #region Message
        private static DataTable RefundsDT = new DataTable();
        private static StringBuilder SBWrongMessage = new StringBuilder();
        private static int TOTAL = 0;
        private static Dictionary<string, string> ThreadBase = new Dictionary<string, string>();
        private DataRow ff;

        /// <summary>
        /// Root of the paths fileTimeD builds, read once when the class is first used.
        /// </summary>
        private static String FilePath = Application.StartupPath;
        #endregion
    }
}
