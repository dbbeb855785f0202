/*
 * Builds a dialog that gives a set of order rows consecutive express waybill codes. The caller
 * must fill dtBillOrder before showing it. On load the form asks the server for the express
 * companies, fills the company list and binds the grid to dtBillOrder. Choosing a company takes
 * over its numbering style and, if the start box is empty, suggests the code after its last-used
 * one. Preview writes company, company name and code into every row of dtBillOrder. Generate runs
 * Preview again, sends the rows and settings to the server and sets DialogResult to OK once the
 * server answers.
 */
using System;
using System.Data;
using System.Windows.Forms;
using QualeNo.Server.BLL;

namespace QualeNo.GenerateNumber
{
    /// <summary>
    /// 生成快递单号：从第一个单号起按快递公司的单号规则（联想方式）依次给所选订单编号，保存到服务器
    /// </summary>
    public class VelteLioGenerateNumberAidForm : Form
    {
        /// <summary>所选订单（objid、订单编号、快递公司、快递单号、快递公司名称）；确定后为生成的单号</summary>
        public DataTable dtBillOrder = null;

        /// <summary>
        /// Company name to preselect when the list loads; if it is not in the list, the first
        /// company is taken.
        /// </summary>
        private readonly string expressName;
        public readonly ComboBox cobKuaidi = new ComboBox();
        public readonly TextBox txtCode = new TextBox();
        public readonly ComboBox cboType = new ComboBox();
        public readonly CheckBox chkReplace = new CheckBox();
        public readonly DataGridView grdList = new DataGridView();
        public readonly Button btnPreview = new Button();
        public readonly Button btnOk = new Button();
        /// <summary>
        /// Company rows from the second table the server returns. Combo box items are added in the
        /// same order, so a company combo index is also a row index here.
        /// </summary>
        private DataTable dtExpress = null;

        public VelteLioGenerateNumberAidForm(string expressName)
        {
            this.expressName = expressName;
            Text = "生成快递单号";
            Width = 640;
            Height = 440;
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel top = new FlowLayoutPanel();
            top.Dock = DockStyle.Top;
            top.Height = 64;
            top.Controls.Add(new Label { Text = "快递公司", AutoSize = true });
            cobKuaidi.DropDownStyle = ComboBoxStyle.DropDownList;
            cobKuaidi.Width = 120;
            top.Controls.Add(cobKuaidi);
            top.Controls.Add(new Label { Text = "起始单号", AutoSize = true });
            txtCode.Width = 140;
            top.Controls.Add(txtCode);
            top.Controls.Add(new Label { Text = "联想方式", AutoSize = true });
            cboType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboType.Items.AddRange(new object[] { "普通", "EMS", "顺丰", "龙邦", "全一", "天天", "宅急送" });
            cboType.SelectedIndex = 0;
            top.Controls.Add(cboType);
            chkReplace.Text = "覆盖已有单号";
            chkReplace.AutoSize = true;
            top.Controls.Add(chkReplace);
            btnPreview.Text = "预览";
            btnPreview.Click += delegate { Preview(); };
            top.Controls.Add(btnPreview);
            btnOk.Text = "生成";
            btnOk.Click += btnOk_Click;
            top.Controls.Add(btnOk);
            grdList.Dock = DockStyle.Fill;
            grdList.ReadOnly = true;
            grdList.AllowUserToAddRows = false;
            Controls.Add(grdList);
            Controls.Add(top);
            // Setting SelectedIndex in LoadExpressList raises this event, and only after dtExpress
            // has been assigned there.
            cobKuaidi.SelectedIndexChanged += delegate { selectExpress(); };
            Load += delegate { LoadExpressList(); };
        }

        /// <summary>可生成单号的快递公司（WT_USR_T0934_06）</summary>
        private void LoadExpressList()
        {
            WFPCODE_TD0006ServerBLL bll = new WFPCODE_TD0006ServerBLL();
            DataSet ds = bll.SelectGenerateNumberExpressList();
            // The server must report no error and return at least two tables. Otherwise the list
            // stays empty and the grid is not bound.
            if (bll.Err != "" || ds == null || ds.Tables.Count < 2)
            {
                MyHelper.ShowMessage("读取快递公司列表失败：" + bll.Err);
                return;
            }
            dtExpress = ds.Tables[1];
            foreach (DataRow row in dtExpress.Rows) cobKuaidi.Items.Add(row["快递公司名称"].ToString());
            int i = cobKuaidi.Items.IndexOf(expressName);
            // Picks the given company, else the first one, and leaves the list unselected (-1)
            // only when it is empty.
            cobKuaidi.SelectedIndex = i >= 0 ? i : (cobKuaidi.Items.Count > 0 ? 0 : -1);
            grdList.DataSource = dtBillOrder;
        }

        private void selectExpress()
        {
            DataRow row = dtExpress.Rows[cobKuaidi.SelectedIndex];
            // The style is taken over only when it is one of cboType's fixed choices. It is set
            // before the next line so the suggested code follows the new style.
            if (dtExpress.Columns.Contains("联想方式") && cboType.Items.Contains(row["联想方式"].ToString())) cboType.Text = row["联想方式"].ToString();
            // A start code the user already typed is kept; a suggestion is made only when the box
            // is empty and the company has a last code.
            if (dtExpress.Columns.Contains("最后单号") && txtCode.Text == "" && row["最后单号"].ToString() != "")
                txtCode.Text = CountExpressCode.GetNextExpressCode(row["最后单号"].ToString(), cboType.Text);
        }

        private string expressCode()
        {
            // Company number of the selected row, or empty when no company is selected.
            return cobKuaidi.SelectedIndex < 0 ? "" : dtExpress.Rows[cobKuaidi.SelectedIndex]["快递公司编号"].ToString();
        }

        /// <summary>从起始单号起依次编号：第一单为起始单号，其后各为前一单的下一个单号</summary>
        public bool Preview()
        {
            if (txtCode.Text.Trim() == "" || cobKuaidi.SelectedIndex < 0)
            {
                MyHelper.ShowMessage("请选择快递公司并填写起始单号。");
                return false;
            }
            string code = txtCode.Text.Trim();
            try
            {
                // Each code is built from the previous result, not from the start code. For
                // example, start code A over three rows gives A, next(A), next(next(A)).
                for (int i = 0; i < dtBillOrder.Rows.Count; i++)
                {
                    if (i > 0) code = CountExpressCode.GetNextExpressCode(code, cboType.Text);
                    // An empty result from GetNextExpressCode means the code does not fit the
                    // chosen style. The first row always has the trimmed start code, so only later
                    // rows can fail, and rows written before the failure keep their new values.
                    if (code == "") throw new FormatException("单号[" + txtCode.Text + "]不符合[" + cboType.Text + "]的规则");
                    dtBillOrder.Rows[i]["快递公司"] = expressCode();
                    dtBillOrder.Rows[i]["快递公司名称"] = cobKuaidi.Text;
                    dtBillOrder.Rows[i]["快递单号"] = code;
                }
            }
            catch (Exception ex)
            {
                MyHelper.ShowMessage("联想单号失败：" + ex.Message);
                return false;
            }
            // Clearing the source first makes the grid bind the same table again so the new codes
            // show.
            grdList.DataSource = null;
            grdList.DataSource = dtBillOrder;
            return true;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The server gets exactly the codes the user sees; a failed preview stops here.
            if (!Preview()) return;
            string err = "";
            GenerateNumberServerBLL bll = new GenerateNumberServerBLL();
            // The replace-existing box is sent as "1" or "0", together with the company number,
            // start code, style and the filled rows.
            DataSet ds = bll.CalculateSingleNumber(expressCode(), txtCode.Text, cboType.Text, chkReplace.Checked ? "1" : "0", dtBillOrder, ref err);
            if (err != "" || ds == null || ds.Tables.Count < 2)
            {
                MyHelper.ShowMessage("生成快递单号失败：" + err);
                return;
            }
            // The first cell of the server's second table is shown as its result message.
            MyHelper.ShowMessage("生成快递单号完成：" + ds.Tables[1].Rows[0][0]);
            DialogResult = DialogResult.OK;
        }
    }
}
