/*
 * Gives a GridView's date or time columns a plain text editor when they have none.
 */
using System;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace TALVENO.Helper
{
    /// <summary>
    /// DevGridView的辅助类
    /// </summary>
    public class DevGridViewHelper
    {
        public void ColunmsToDateTime(GridView grdwList)
        {
            for (int i = 0; i < grdwList.Columns.Count; i++)
            {
                // The match is on the column's Name, not its FieldName or caption, checking for 时间
                // or 日期.
                if (grdwList.Columns[i].Name.Contains("时间") || grdwList.Columns[i].Name.Contains("日期"))
                {
                    if (grdwList.Columns[i].ColumnEdit == null)
                    {
                        grdwList.Columns[i].ColumnEdit = new RepositoryItemTextEdit();
                    }
                    else
                    {
                        // The first matching column that already has an editor ends the whole
                        // loop, so later columns are not visited.
                        return;
                    }
                }
            }
        }
    }
}
