/*
 * Pages rows into a DevExpress grid on demand. The constructor binds data_list as the grid's
 * source. PrepareData resets the list and loads a first batch, and drawing the last loaded row
 * appends the next page through GetData, which is the one place GetDataEvent is called.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;

namespace TALVENO.Controls
{
    public class GenericGridCreator<T> : BaseGridCreator
    {
        private List<T> data_list = new List<T>();

        private GridControl grid = null;

        public GenericGridCreator(GridControl gridctl)
        {
            grid = gridctl;
            (grid.MainView as GridView).CustomDrawCell += new RowCellCustomDrawEventHandler(GridCreator_CustomDrawCell);
            grid.DataSource = data_list;
        }

        void GridCreator_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // A fetch happens only when the row being drawn is the last one loaded and fewer than
            // row_count rows are held.
            if (data_list.Count > e.RowHandle + 1 || data_list.Count >= row_count) // e.RowHandle从0开始
            {

            }
            else
            {
                if (e.RowHandle + 1 <= data_list.Count)
                {
                    page_num++;
                    GetData();
                }
            }
        }

        public void PrepareData()
        {
            data_list.Clear();
            page_num = 1;
            // The first fetch asks for double size. With page_size 20 it loads 40 rows, page_num
            // then moves to 2, and the next draw-triggered fetch asks for page 3, rows 41–60.
            page_size *= 2;
            GetData();
            page_size /= 2;
            if (page_size < row_count)
            {
                page_num++;
            }
        }

        public void GetData()
        {
            List<T> l = GetDataEvent.Invoke(page_size, page_num, ShowOutofStock) as List<T>;
            data_list.AddRange(l);
            grid.RefreshDataSource();
        }
    }
}
