/*
 * Lists the orders that an XML file in the program's start folder holds, submits the selected ones
 * to the server again, and drops the accepted ones from the file. One instance is kept through
 * GetInstance. LoadOrders reads the "Order" elements into the upper grid whenever the form loads
 * or is shown again. ShowProducts reads the focused order's part of the file into the lower grid.
 * Submitting walks the selected rows in turn, retrying a failed one for as long as the user asks.
 * Submit passes CurrentUser and ObjName to the server call as they stand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using PelnoTix.Helper;

namespace PelnoTix.View
{
    /// <summary>
    /// 重新上传订单: lists the inspected orders that could not be submitted and were saved in
    /// ExamineGoodsCompleted.xml beside the program, with the products of the focused one. The
    /// selected orders are submitted again through ObjName (WT_USR_T1006_04); each one the server
    /// takes is removed from the file. 删除 removes the selected orders without submitting them.
    /// </summary>
    public class ManualSubmitDataForm : Form
    {
        /// <summary>
        /// Lock for GetInstance, so that two threads cannot both build a new form.
        /// </summary>
        private static readonly object syncObj = new object();
        /// <summary>
        /// The kept instance; GetInstance replaces it once it has been disposed.
        /// </summary>
        private static ManualSubmitDataForm manualSubmitDataForm = null;
        private static readonly string SaveExamineGoodsCompleted = "ExamineGoodsCompleted.xml";

        private GridControl gControlOrder = new GridControl();
        private GridView gvOrder = new GridView();
        private GridControl gControlProduct = new GridControl();
        private SimpleButton sbSubmit = new SimpleButton();
        private SimpleButton sbDelete = new SimpleButton();
        private SimpleButton sbExit = new SimpleButton();
        private LabelControl lblInfo = new LabelControl();

        /// <summary>当前操作用户</summary>
        public string CurrentUser { get; set; }

        /// <summary>提交验货的对象名</summary>
        public string ObjName { get; set; }

        /// <summary>The file the main form saves unsubmitted orders to.</summary>
        public static string FileName
        {
            // Resolved against the start folder rather than the current directory, so the path
            // holds whatever directory the process runs in.
            get { return Path.Combine(Application.StartupPath, SaveExamineGoodsCompleted); }
        }

        /// <summary>
        /// Private, so the only way to get the form is GetInstance.
        /// </summary>
        private ManualSubmitDataForm()
        {
            Text = "重新上传订单";
            ClientSize = new Size(760, 460);
            MinimizeBox = false;
            ShowInTaskbar = false;
            gControlOrder.MainView = gvOrder;
            gvOrder.OptionsBehavior.Editable = false;
            // Lets GetSelectedRows return several rows for one submit or delete.
            gvOrder.OptionsSelection.MultiSelect = true;
            gvOrder.FocusedRowChanged += gvOrder_FocusedRowChanged;
            gControlOrder.SetBounds(8, 8, 744, 220);
            gControlOrder.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ((GridView)gControlProduct.MainView).OptionsBehavior.Editable = false;
            gControlProduct.SetBounds(8, 236, 744, 176);
            gControlProduct.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lblInfo.Location = new Point(8, 428);
            lblInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            sbSubmit.Text = "重新上传";
            sbDelete.Text = "删除";
            sbExit.Text = "关闭";
            SimpleButton[] buttons = { sbSubmit, sbDelete, sbExit };
            for (int i = 0; i < buttons.Length; i++)
            {
                // The buttons sit at x = 500, 586 and 672, each 80 wide, so the last ends at 752,
                // the right edge of the grids (8 + 744).
                buttons[i].SetBounds(500 + i * 86, 422, 80, 28);
                buttons[i].Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                Controls.Add(buttons[i]);
            }
            sbSubmit.Click += sbSubmit_Click;
            sbDelete.Click += sbDelete_Click;
            sbExit.Click += delegate { Close(); };
            Controls.Add(gControlOrder);
            Controls.Add(gControlProduct);
            Controls.Add(lblInfo);
            Load += delegate { LoadOrders(); };
            // The kept instance reads the file again each time it becomes visible, which picks up
            // orders saved since it was last shown.
            VisibleChanged += delegate { if (Visible) LoadOrders(); };
        }

        /// <summary>
        /// 加载类的单实例
        /// </summary>
        public static ManualSubmitDataForm GetInstance()
        {
            // Checked once without the lock and again inside it, so a disposed form is rebuilt
            // only once.
            if (manualSubmitDataForm == null || manualSubmitDataForm.IsDisposed)
            {
                lock (syncObj)
                {
                    if (manualSubmitDataForm == null || manualSubmitDataForm.IsDisposed)
                    {
                        manualSubmitDataForm = new ManualSubmitDataForm();
                    }
                }
            }
            return manualSubmitDataForm;
        }

        /// <summary>
        /// 读取本地保存的订单
        /// </summary>
        public void LoadOrders()
        {
            // With no file, dt is null, the grid is empty and the count shows 0.
            DataTable dt = File.Exists(FileName) ? XmlDocHelper.ReadXmlElementToDataTable(FileName, "Order") : null;
            gControlOrder.DataSource = dt;
            // Cleared first, so the last order's products don't stay when no row has focus.
            gControlProduct.DataSource = null;
            lblInfo.Text = string.Format("未上传订单：{0}", dt == null ? 0 : dt.Rows.Count);
            // After a rebind with no rows the focused handle has no data row, so the product grid
            // stays empty.
            ShowProducts(gvOrder.FocusedRowHandle);
        }

        private void gvOrder_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            ShowProducts(e.FocusedRowHandle);
        }

        private void ShowProducts(int rowHandle)
        {
            DataRow row = gvOrder.GetDataRow(rowHandle);
            // The order's own data is looked up in the file by the row's 订单编号 value.
            DataSet ds = row == null ? null : XmlDocHelper.ReadXmlElementToDataSet(FileName, row["订单编号"].ToString());
            // An order without a Product table shows no products rather than another table.
            gControlProduct.DataSource = ds != null && ds.Tables.Contains("Product") ? ds.Tables["Product"] : null;
        }

        /// <summary>The order rows that are selected.</summary>
        private List<DataRow> SelectedOrders()
        {
            List<DataRow> rows = new List<DataRow>();
            foreach (int handle in gvOrder.GetSelectedRows())
            {
                // Handles without a data row, such as group rows, are skipped.
                if (gvOrder.GetDataRow(handle) != null) rows.Add(gvOrder.GetDataRow(handle));
            }
            return rows;
        }

        private void sbSubmit_Click(object sender, EventArgs e)
        {
            // Only the order numbers that the server accepted, so only these leave the file.
            List<string> done = new List<string>();
            foreach (DataRow row in SelectedOrders())
            {
                string order = row["订单编号"].ToString();
                string err = "";
                bool ok;
                // A failed order asks to submit it again or to stop; stopping keeps it in the file.
                while (!(ok = Submit(order, row["配货员"].ToString(), ref err)) && AskResubmit("订单" + order + "上传失败：" + err))
                {
                }
                // Example: orders A, B and C are selected, A succeeds, and the user cancels on B.
                // The loop stops, C is never tried, and A alone is deleted.
                if (!ok) break;
                done.Add(order);
            }
            if (done.Count > 0)
            {
                // A single delete runs after the loop, so orders that were accepted before a
                // cancel are still removed.
                XmlDocHelper.DeleteNodes(FileName, done.ToArray());
            }
            // LoadOrders rewrites lblInfo, so the success count is appended afterwards, giving for
            // example 未上传订单：1，本次上传成功：2.
            LoadOrders();
            lblInfo.Text += string.Format("，本次上传成功：{0}", done.Count);
        }

        private void sbDelete_Click(object sender, EventArgs e)
        {
            List<string> orders = new List<string>();
            foreach (DataRow row in SelectedOrders()) orders.Add(row["订单编号"].ToString());
            // Nothing is deleted when no row is selected or the user does not answer Yes.
            if (orders.Count > 0 && MIDETORPublic.IOctrl.MessageBoxYesNo("确定删除选中的" + orders.Count + "个订单，不再上传？") == DialogResult.Yes)
            {
                XmlDocHelper.DeleteNodes(FileName, orders.ToArray());
                LoadOrders();
            }
        }

        /// <summary>
        /// 提交验货订单: the order number and picker, as the inspection form sends them.
        /// </summary>
        private bool Submit(string order, string pickingMember, ref string err)
        {
            DataSet parameterDs = new DataSet();
            // A one-row table carrying the order number as ExpressWaybill and the picker as
            // PickingMember.
            DataTable parameterdt = parameterDs.Tables.Add();
            parameterdt.Columns.Add("ExpressWaybill", typeof(string));
            parameterdt.Columns.Add("PickingMember", typeof(string));
            parameterdt.Rows.Add(order, pickingMember);
            PelnoTix.Server.BLL.WT_USR_T1006_04ServerBll bll = new PelnoTix.Server.BLL.WT_USR_T1006_04ServerBll();
            DataSet dsResult = bll.SelectWT_USR_T1006_04(ObjName, parameterDs, CurrentUser);
            err = bll.Err;
            // The server's reply is read from the second table, so a missing table or an empty one
            // counts as a failure, and err keeps the BLL's text.
            if (!string.IsNullOrEmpty(err) || dsResult == null || dsResult.Tables.Count < 2 || dsResult.Tables[1].Rows.Count == 0)
            {
                return false;
            }
            // err now holds the server's message, which the caller shows on failure; only the
            // exact text 提交成功 counts as accepted.
            err = dsResult.Tables[1].Rows[0]["Msg"].ToString();
            return err == "提交成功";
        }

        /// <summary>Shows the failure in a SubmitDataForm and waits for 再次提交 (true) or 取消.</summary>
        private bool AskResubmit(string msg)
        {
            // The form is shown modeless and messages are pumped every 20 ms, so this method
            // returns only after a button is pressed or the form is hidden.
            SubmitDataForm form = new SubmitDataForm();
            form.DisplayText = msg;
            // At least 360 wide, and always 80 high.
            form.ClientSize = new Size(Math.Max(form.ClientSize.Width, 360), 80);
            form.StartPosition = FormStartPosition.CenterParent;
            form.Show(this);
            // If the form is closed another way, Visible goes false, the loop ends and
            // IsResubmit's current value decides.
            while (!form.IsResubmit && !form.IsCancel && form.Visible)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            bool again = form.IsResubmit;
            form.Close();
            return again;
        }
    }
}
