/*
 * Shows the goods of one sorting batch in a read-only grid: the number typed on top is sent to
 * WFPUSER_T0502ServerBLL on load and on each query click, and table 1 of the result is bound to
 * the grid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using QualeNo.Server.BLL;

namespace QualeNo
{
    /// <summary>
    /// 分拣单：一个打印批次（分拣单号，空为最近一批）要拣的货品
    /// </summary>
    public class VelteLioSortingListAidForm : Form
    {
        public readonly TextBox txtOrder = new TextBox();
        public readonly DataGridView grdList = new DataGridView();

        public VelteLioSortingListAidForm()
        {
            Text = "分拣单";
            Width = 700;
            Height = 480;
            FlowLayoutPanel top = new FlowLayoutPanel();
            top.Dock = DockStyle.Top;
            top.Height = 32;
            top.Controls.Add(new Label { Text = "分拣单号", AutoSize = true });
            txtOrder.Width = 160;
            top.Controls.Add(txtOrder);
            Button btn = new Button();
            btn.Text = "查询";
            btn.Click += delegate { SelectList(); };
            top.Controls.Add(btn);
            grdList.Dock = DockStyle.Fill;
            grdList.ReadOnly = true;
            grdList.AllowUserToAddRows = false;
            Controls.Add(grdList);
            // The grid is added before the bar so the bar docks top first and the grid fills the
            // rest.
            Controls.Add(top);
            Load += delegate { SelectList(); };
        }

        public void SelectList()
        {
            WFPUSER_T0502ServerBLL bll = new WFPUSER_T0502ServerBLL();
            DataSet ds = bll.SelectListByOrder(txtOrder.Text.Trim());
            // On error the grid keeps its previous rows.
            if (bll.Err != "")
            {
                MyHelper.ShowMessage("读取分拣单失败：" + bll.Err);
                return;
            }
            // A result with fewer than two tables clears the grid by binding null.
            grdList.DataSource = ds != null && ds.Tables.Count > 1 ? ds.Tables[1] : null;
        }
    }
}
