/*
 * Loads query results into a DevExpress grid page by page, using a fetch delegate and keyword and
 * time filters set by the caller. PrepareData loads a double-sized first page, and drawing the
 * last loaded row pulls in the next page. Every page is appended to one private table that is
 * bound to the grid once. The inherited page_num, page_size and row_count carry the paging state
 * between calls.
 */
using System;
using System.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors;


namespace PelnoTix.Controls
{
    public class BaseGridCreator : TALVENO.Controls.BaseGridCreator
    {
        private string _keyword;

        public string KeyWord
        {
            get { return _keyword; }
            set { _keyword = value; }
        }
        private string _fromtime;


        public string FromTime
        {
            get { return _fromtime; }
            set { _fromtime = value; }
        }
        private string _totime;


        public string ToTime
        {
            get { return _totime; }
            set { _totime = value; }
        }


        /// <summary>
        /// Gets the filters plus page size and page number as strings; SetDataSource uses the
        /// result only if it is a DataSet with two tables.
        /// </summary>
        public delegate object SelectOrdersByKeyWordAndTime(string keyword, string _fromTime, string _toTime, string page_size, string page_num);

        private SelectOrdersByKeyWordAndTime _DelegateSelectOrders;

        public SelectOrdersByKeyWordAndTime DelegateSelectOrders
        {
            get
            {
                return _DelegateSelectOrders;
            }
            set
            {
                _DelegateSelectOrders = value;
            }
        }
    }




    public class OverrideGridControl : BaseGridCreator
    {
        private DataTable _DataSource;

        public DataTable DataSource
        {
            get { return _DataSource; }
            set { _DataSource = value; }
        }

        /// <summary>
        /// Holds every fetched page and is what the grid shows, while DataSource holds only the
        /// latest page.
        /// </summary>
        private DataTable dataSource = new DataTable();
        private DevExpress.XtraGrid.GridControl grid = null;


        public OverrideGridControl(DevExpress.XtraGrid.GridControl myGrid)
        {
            this.dataSource.TableName = "mygrid";
            this.grid = myGrid;
            ((DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView).CustomDrawCell += new RowCellCustomDrawEventHandler(GridCreatorCustomDrawCell);
        }

        /// <summary>
        /// 设置数据源  （自动设置数据源）
        /// </summary>
        public virtual void SetDataSource()
        {
            DataSet myds = new DataSet();
            myds = DelegateSelectOrders(KeyWord, FromTime, ToTime, page_size.ToString(), page_num.ToString()) as DataSet;

            this.DataSource = null;
            if (myds != null)
            {
                // Only a result with exactly two tables is used; otherwise DataSource stays empty
                // and nothing is appended.
                if (myds.Tables.Count == 2)
                {
                    this.DataSource = myds.Tables[1];
                }
            }
        }


        /// <summary>
        /// 自动获取数据
        /// </summary>
        private void GridCreatorCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Together with the inner check, this matches only when RowHandle + 1 equals
            // Rows.Count, and only while fewer than row_count rows are loaded. For example, it
            // matches for row handle 39 with 40 rows loaded. Once the fetch adds rows, the other
            // cells of that row no longer match.
            if (dataSource.Rows.Count <= e.RowHandle + 1 && dataSource.Rows.Count < row_count)
            {
                if (e.RowHandle + 1 <= dataSource.Rows.Count)
                {
                    page_num++;
                    SelectData();
                }
            }
        }


        /// <summary>
        /// 查询后 把值查出来赋值给 界面上的数据源
        /// </summary>
        private void SelectData()
        {
            SetDataSource();
            DataTable temp_table3 = DataSource;
            if (temp_table3 != null)
            {
                if (dataSource.Columns.Count < 1)
                {

                    foreach (DataColumn mycol in temp_table3.Columns)
                    {
                        // Columns are added by name only, and only while the table has none, so
                        // the first page fixes the column set and source column types are not
                        // copied.
                        dataSource.Columns.Add(mycol.ColumnName);
                    }
                }


                foreach (DataRow myrow in temp_table3.Rows)
                {
                    dataSource.Rows.Add(myrow.ItemArray);
                }
            }
            // The grid is bound once; later pages land in the same table object.
            if (grid.DataSource == null)
            {
                grid.DataSource = dataSource;
            }
        }




        /// <summary>
        /// 第一次加载数据
        /// </summary>
        public void PrepareData()
        {
            this.dataSource.Rows.Clear();
            this.page_num = 1;
            // The first load fetches double the page size as page 1; for example, page_size 20
            // gets 40 rows, and page_size is then restored.
            page_size = page_size * 2;
            SelectData();
            page_size = page_size / 2;
            // Setting page_num to 2 here makes the next scroll fetch page 3; with 20-row pages
            // counted from 1, that fetch starts at row 40, just after the first load.
            if (page_size < row_count)
            {
                page_num++;
            }
        }



    }
}
