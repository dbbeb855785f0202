/*
 * Dialog for recalling orders held in the local store. A search by order number and date range
 * fills the upper grid, and clicking a row records its order number and loads that order's lines
 * into the lower grid. 取单 then copies those lines into the shared sale model, deletes the held
 * order and closes the dialog. Deleting an order also empties the sale model when it holds that
 * order. The number kept in mAc0018 links the row click to both buttons, so a row must be clicked
 * first.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TALVENO.MODEL;
using System.Data;

namespace PelnoTix.View
{
    public partial class PosGetOrder : Form
    {
        /// <summary>
        /// The sale model shared with the caller; 取单 and delete write into it rather than returning
        /// a result.
        /// </summary>
        private WFPUSER_T0404Model modelT0404;
        PelnoTix.MODEL.WFPUSER_T0408Model t0408 = new PelnoTix.MODEL.WFPUSER_T0408Model();
        /// <summary>
        /// Number of the order last clicked; null means no selection and makes both buttons prompt
        /// instead of acting.
        /// </summary>
        private string mAc0018 = null;

        /// <summary>
        /// 搜索订单
        /// </summary>
        public PosGetOrder()
        {
            SetCommonInfo();
        }

        /// <summary>
        /// 搜索订单
        /// </summary>
        /// <param name="myModelT0404"></param>
        public PosGetOrder(WFPUSER_T0404Model myModelT0404)
        {
            modelT0404 = myModelT0404;
            SetCommonInfo();
        }

        /// <summary>
        /// 初始化设置订单时间
        /// </summary>
        protected void SetCommonInfo()
        {
            // Controls are built first, then the default range is set: ten days back to one month
            // ahead of now.
            this.InitializeComponent();
            dateFrom.Value = DateTime.Now.AddDays(-10);
            dateTo.Value = DateTime.Now.AddMonths(1);
        }



        /// <summary>
        /// 搜索订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearchT0404_Click(object sender, EventArgs e)
        {
            DataTable dtblOrderT0404 = new DataTable();
            PelnoTix.Localhost.BLL.WFPUSER_T0404LocalhostBLL t0404 = new PelnoTix.Localhost.BLL.WFPUSER_T0404LocalhostBLL();
            string myDateTimeTo = "";
            // Picker values carry a time of day, so only their dates are compared. When both fall
            // on the same day, the upper bound becomes the next day's bare date. The lower
            // bound is always a bare date.
            if (dateFrom.Value.Date == dateTo.Value.Date)
            {
                // For example, both pickers on the same day at 15:30 give an upper bound of the
                // next day with no time part.
                myDateTimeTo = dateTo.Value.AddDays(1).ToString("yyyy-MM-dd");
            }
            else {
                myDateTimeTo = dateTo.Value.ToString("yyyy-MM-dd HH:mm:ss");
            }
            // The typed order number is trimmed before it is passed as a filter together with both
            // bounds.
            dtblOrderT0404 = t0404.GetOrdersT0404(txtAC0018.Text.Trim(), dateFrom.Value.ToString("yyyy-MM-dd"), myDateTimeTo);
            
            // Binding the new table replaces the previous search result in the upper grid.
            this.gcT0404.DataSource = dtblOrderT0404;
            
        }

        /// <summary>
        /// 把订单明细信息更新到modelT0408中
        /// </summary>
        /// <param name="rowsCount"></param>
        protected void InitializateModelT0408(int rowsCount)
        {
            // Taken once, so every copied line carries the same timestamp.
            DateTime nowTime = System.DateTime.Now;

            // Rows are read by position from the detail grid, which holds the lines of the order
            // last clicked.
            for (int j = 0; j < rowsCount; j++)
            {
                DataRow myRow = gvT0408.GetDataRow(j);

                PelnoTix.MODEL.WFPUSER_T0408Model moT0408 = new PelnoTix.MODEL.WFPUSER_T0408Model();

                moT0408.TD0502 = myRow["品牌"].ToString();
                moT0408.TC0013 = myRow["产品明细编号"].ToString();
                moT0408.AC0016 = myRow["仓库编号"].ToString();
                moT0408.EC0155 = myRow["产品名称"].ToString();
                moT0408.EC0123 = myRow["产品规格"].ToString();
                moT0408.AC2037 = myRow["条形码"].ToString();
                moT0408.AI0030 = myRow["可用库存"].ToString();
                // An empty cell becomes an empty string here, and this parse or the decimal parses
                // below then throw FormatException, which the caller catches.
                moT0408.EI0734 = int.Parse(myRow["订货数量"].ToString());
                moT0408.AI0013 = int.Parse(myRow["发货数量"].ToString());
                moT0408.EQ0147 = nowTime;
                moT0408.AM0024 = decimal.Parse(myRow["销售单价"].ToString());
                moT0408.TM0030 = decimal.Parse(myRow["等级价格"].ToString());

                // Lines are appended; the caller clears the list before this loop runs.
                modelT0404.T0408.Add(moT0408);
            }

        }

        /// <summary>
        /// 得到选中的订单单号
        /// </summary>
        /// <returns></returns>
        private string SetControlValue()
        {
            string ac0018 = null;

            // With an empty search grid the user is prompted and null is returned.
            if (gvT0404.RowCount != 0)
            {
                ac0018 = gvT0404.GetFocusedRowCellValue("订单编号").ToString();
                mAc0018 = ac0018;
            }
            else
            {
                MessageBox.Show("请选择订单。", "提示");
            }
            return ac0018;
        }

        /// <summary>
        /// 取单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGetPay_Click(object sender, EventArgs e)
        {
            if (mAc0018 != null)
            {
                PelnoTix.Localhost.BLL.WFPUSER_T0404LocalhostBLL bll = new PelnoTix.Localhost.BLL.WFPUSER_T0404LocalhostBLL();
                string err = "";
                // Header and lines are reset before copying so that nothing from the previous sale
                // is mixed in.
                this.modelT0404.refresh();
                this.modelT0404.T0408.Clear();
                
                try
                {
                    InitializateModelT0408(gvT0408.RowCount);
                }
                catch (FormatException)
                {
                    // Lines copied before the bad row are removed, and the early return leaves the
                    // held order undeleted.
                    this.modelT0404.T0408.Clear();
                    MessageBox.Show("订单明细数据有误。", "提示");
                    return;
                }
                // The held order is deleted only after its lines are copied into the sale.
                bll.DeleteLocalOrderByAC0018(mAc0018);
                err = bll.Err;

                // Closing hands control back to the caller, which reads the filled modelT0404.
                this.Close();
            }
            else
            {
                MessageBox.Show("请选择一条订单。", "提示");
            }

            
        }


        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteOrder_Click(object sender, EventArgs e)
        {
            if (mAc0018 != null)
            {
                // Deletion goes ahead only after the user confirms with OK.
                DialogResult myResult = MessageBox.Show("确定删除本地挂起的订单吗？", "提示", MessageBoxButtons.OKCancel);

                if (myResult == DialogResult.OK) {

                    PelnoTix.Localhost.BLL.WFPUSER_T0404LocalhostBLL bll = new PelnoTix.Localhost.BLL.WFPUSER_T0404LocalhostBLL();

                    string err = "";
                    bll.DeleteLocalOrderByAC0018(mAc0018);
                    err = bll.Err;
                    // The sale in progress is emptied only when it is the order deleted.
                    if (this.modelT0404.AC0018 == mAc0018)
                    {
                        this.modelT0404.refresh();
                        this.modelT0404.T0408.Clear();
                    }

                    // Re-running the search refreshes the list so the deleted order disappears.
                    if (string.IsNullOrEmpty(err))
                    {
                        MessageBox.Show("删除订单成功。", "提示");
                        btnSearchT0404_Click(this, new EventArgs());
                    }
                    else {
                    }
                }
                else {
                    return;
                }
                          
            }
            else {
                MessageBox.Show("请选择一条订单。", "提示");
            }
        }

        /// <summary>
        /// 搜索订单明细的单元格被点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvT0404_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
            DataRow r = this.gvT0404.GetDataRow(e.RowHandle);

            // Clicks that yield no data row, or a table without the 订单编号 column, change nothing.
            if (r != null && r.Table.Columns.Contains("订单编号"))
            {
                   // This becomes the order that both buttons act on.
                   mAc0018 = r["订单编号"].ToString();

                    DataTable dtblT0408 = new DataTable();
                    dtblT0408 = GetDetailsOrdersT0408(mAc0018);
                    // The lower grid now shows the lines that 取单 will copy.
                    this.gcT0408.DataSource = dtblT0408;
            }
        }

        /// <summary>
        /// 根据订单单号搜索订单明细
        /// </summary>
        /// <param name="_ac0018"></param>
        /// <returns></returns>
        private DataTable GetDetailsOrdersT0408(string _ac0018)
        {
            DataTable dtblT0408 = new DataTable();
            PelnoTix.Localhost.BLL.WFPUSER_T0408LocalhostBLL t0408 = new PelnoTix.Localhost.BLL.WFPUSER_T0408LocalhostBLL();
            // Fetches the lines of the given order from the local store.
            dtblT0408 = t0408.SelectOrdersDetailT0408(_ac0018);

            return dtblT0408;
        }
    }
}
