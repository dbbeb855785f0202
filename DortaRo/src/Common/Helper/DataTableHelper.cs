/*
 * Pagination helpers for DataTable: PageCount turns a row count and a page size into a number of
 * pages, and GetPagedTable copies one 1-based page of rows into a new table with the same columns.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DortaRo.Common.Helper
{
    /// <summary>
    /// DataTable帮助类
    /// 指定取出的页数和页码，可以分页显示
    /// </summary>
    public class DataTableHelper
    {
        /// <summary>
        /// 分页计算页数
        /// </summary>
        /// <param name="count">总条数</param>
        /// <param name="pageye">单页总条数</param>
        /// <returns></returns>
        public static int PageCount(int count, int pageye)
        {
            int PAGELIST = 0;
            int i = pageye;

            // Ceiling division with at least one page: 25 rows at 10 per page give 2 + 1 = 3, and
            // 0 rows give 0, which is raised to 1 below; pageye 0 throws DivideByZeroException.
            if (count % i == 0)
            {
                PAGELIST = count / i;
            }
            else
            {
                PAGELIST = (count / i) + 1;

            }
            if (PAGELIST == 0)
            {
                PAGELIST = PAGELIST + 1;
            }
            return PAGELIST;
        }

        /// <summary>
        /// 获取分页表
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="pageIndex">当前页位置</param>
        /// <param name="pageSize">页结条数</param>
        /// <returns></returns>
        public static DataTable GetPagedTable(DataTable dt, int pageIndex, int pageSize)
        {
            // Page 0 returns the source table itself, not a copy.
            if (pageIndex == 0)
                return dt;
            DataTable newdt = dt.Copy();
            newdt.Clear();

            // Page 3 of size 10 covers rows 20 to 29; a start past the last row returns the empty
            // copy, and a short last page stops at Rows.Count.
            int rowbegin = (pageIndex - 1) * pageSize;
            int rowend = pageIndex * pageSize;

            if (rowbegin >= dt.Rows.Count)
                return newdt;

            if (rowend > dt.Rows.Count)
                rowend = dt.Rows.Count;
            for (int i = rowbegin; i <= rowend - 1; i++)
            {
                DataRow newdr = newdt.NewRow();
                DataRow dr = dt.Rows[i];
                foreach (DataColumn column in dt.Columns)
                {
                    newdr[column.ColumnName] = dr[column.ColumnName];
                }
                newdt.Rows.Add(newdr);
            }
            return newdt;
        }
       
    }
}
