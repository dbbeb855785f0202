/*
 * Edits saved query schemes: a list of schemes on the left, a name and order bar on top, and a
 * scrolling panel of condition rows. On load it reads the menu lists once into dsMenu, so that
 * condition rows added later can get their own copies, and then it reads the scheme list.
 * Selecting a scheme rebuilds its condition rows from the stored condition text. Saving first
 * turns the rows into a query statement, then saves the scheme, reloads the list to find the
 * scheme's number, and finally saves the statement under that number.
 */
using System;
using System.Data;
using System.Windows.Forms;
using QualeNo.Server.BLL;
using QualeNo.Server.DAL;
using QualeNo.UserControls;

namespace QualeNo
{
    /// <summary>
    /// 查询配置：查询方案的增删改，方案的自定义条件（QueryUserControl 行）经 WT_USR_T0934_57 变成查询语句保存
    /// </summary>
    public class QueryConfigAidForm : Form
    {
        public readonly ListBox lstProgram = new ListBox();
        public readonly TextBox txtName = new TextBox();
        public readonly NumericUpDown numOrder = new NumericUpDown();
        public readonly FlowLayoutPanel flpCondition = new FlowLayoutPanel();
        /// <summary>
        /// Table 1 of the scheme list, bound to the list box; its rows are read for 编号, 方案名称, 排序
        /// and 条件.
        /// </summary>
        private DataTable dtProgram;
        /// <summary>
        /// Stays null until Load runs; while it is null, condition rows are built without lists.
        /// </summary>
        private DataSet dsMenu;

        public QueryConfigAidForm(string caption)
        {
            Text = caption;
            Width = 760;
            Height = 460;
            StartPosition = FormStartPosition.CenterParent;
            lstProgram.Dock = DockStyle.Left;
            lstProgram.Width = 180;
            lstProgram.DisplayMember = "方案名称";
            // Picking a scheme replaces the name, order and condition rows with that scheme's
            // stored values.
            lstProgram.SelectedIndexChanged += delegate { showProgram(); };
            FlowLayoutPanel top = new FlowLayoutPanel();
            top.Dock = DockStyle.Top;
            top.Height = 64;
            top.Controls.Add(new Label { Text = "方案名称", AutoSize = true });
            txtName.Width = 140;
            top.Controls.Add(txtName);
            top.Controls.Add(new Label { Text = "排序", AutoSize = true });
            numOrder.Width = 50;
            top.Controls.Add(numOrder);
            foreach (string b in new[] { "新增条件", "新方案", "保存", "删除" })
            {
                Button btn = new Button();
                btn.Text = b;
                // Each handler dispatches on the caption of the button it was attached to.
                btn.Click += delegate
                {
                    if (b == "新增条件") AddCondition();
                    else if (b == "新方案") { lstProgram.ClearSelected(); txtName.Text = ""; flpCondition.Controls.Clear(); }
                    else if (b == "保存") SaveProgram();
                    else DeleteProgram();
                };
                top.Controls.Add(btn);
            }
            flpCondition.Dock = DockStyle.Fill;
            flpCondition.AutoScroll = true;
            // The fill panel is added first and the list last because docking lays out the
            // last-added control first: the list takes the full left edge, the bar takes the top
            // of what remains, and the panel fills the rest.
            Controls.Add(flpCondition);
            Controls.Add(top);
            Controls.Add(lstProgram);
            Load += delegate
            {
                PrintQueryServerBLL bll = new PrintQueryServerBLL();
                dsMenu = bll.SelectMenuList();
                SelectProgramList();
            };
        }

        public void SelectProgramList()
        {
            WFPUSER_T2201ServerDAL dal = new WFPUSER_T2201ServerDAL();
            DataSet ds = dal.SelectProgramList("WT_USR_T0934_48");
            // Both an error text and a result with fewer than two tables count as failure, and in
            // either case the list is left as it was.
            if (dal.err != "" || ds == null || ds.Tables.Count < 2)
            {
                MyHelper.ShowMessage("读取查询方案失败：" + dal.err);
                return;
            }
            dtProgram = ds.Tables[1];
            lstProgram.DataSource = dtProgram;
        }

        /// <summary>
        /// Null when nothing is selected, which the save path treats as a new scheme.
        /// </summary>
        private DataRowView current { get { return lstProgram.SelectedItem as DataRowView; } }

        private void showProgram()
        {
            if (current == null) return;
            txtName.Text = current["方案名称"].ToString();
            numOrder.Value = Convert.ToDecimal(current["排序"]);
            flpCondition.Controls.Clear();
            // Conditions are separated by ';' and each one has comma-separated parts: condition,
            // handle, text and union. For example, "a,b" gives condition a and handle b, with text
            // and union set to "".
            foreach (string cond in current["条件"].ToString().Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] p = cond.Split(',');
                QueryUserControl q = AddCondition();
                q.SetCondition(p[0]);
                q.SetHandle(p.Length > 1 ? p[1] : "");
                q.SetText(p.Length > 2 ? p[2] : "");
                q.SetUnion(p.Length > 3 ? p[3] : "");
            }
        }

        public QueryUserControl AddCondition()
        {
            // Rows get copies of tables 1 to 3 only when dsMenu has more than three tables, so
            // each row owns its lists.
            QueryUserControl q = dsMenu != null && dsMenu.Tables.Count > 3
                ? new QueryUserControl(dsMenu.Tables[1].Copy(), dsMenu.Tables[2].Copy(), dsMenu.Tables[3].Copy()) : new QueryUserControl();
            flpCondition.Controls.Add(q);
            return q;
        }

        /// <summary>方案的条件先变成查询语句，再保存方案和它的条件、语句</summary>
        public void SaveProgram()
        {
            // A blank name makes the save do nothing, without any message.
            if (txtName.Text.Trim() == "") return;
            // An empty id sends the action 新增; otherwise the action is 修改 on that number.
            string id = current == null ? "" : current["编号"].ToString();
            string key = "";
            PrintQueryServerBLL bll = new PrintQueryServerBLL();
            // CreateQueryValue fills key through ref; with no condition rows, both sql and key
            // stay "".
            string sql = flpCondition.Controls.Count == 0 ? "" : bll.CreateQueryValue(flpCondition, ref key);
            string err = bll.Err;
            if (err == "")
            {
                WFPUSER_T2201ServerDAL dal = new WFPUSER_T2201ServerDAL();
                dal.SaveProgram("WT_USR_T0934_50", id == "" ? "新增" : "修改", txtName.Text.Trim(), id, numOrder.Value.ToString());
                err = dal.err;
            }
            if (err == "")
            {
                // The list is read again (a new scheme gets its number there), which shows the
                // chosen scheme's saved conditions in place of the ones edited.
                string name = txtName.Text.Trim();
                SelectProgramList();
                foreach (DataRow row in dtProgram.Rows)
                    if (row["方案名称"].ToString() == name) id = row["编号"].ToString();
                WFPUSER_T2201ServerDAL sqlDal = new WFPUSER_T2201ServerDAL();
                sqlDal.SaveSql("WT_USR_T0934_58", key, sql, id);
                err = sqlDal.err;
            }
            if (err != "")
            {
                MyHelper.ShowMessage("保存查询方案失败：" + err);
                return;
            }
            // Reloads after a successful save so the list shows the stored state.
            SelectProgramList();
            MyHelper.ShowMessage("保存成功。");
        }

        public void DeleteProgram()
        {
            if (current == null) return;
            WFPUSER_T2201ServerDAL dal = new WFPUSER_T2201ServerDAL();
            // A delete sends "0" as the order value because only the name and number matter for
            // it.
            dal.SaveProgram("WT_USR_T0934_50", "删除", current["方案名称"].ToString(), current["编号"].ToString(), "0");
            if (dal.err != "") MyHelper.ShowMessage("删除查询方案失败：" + dal.err);
            // The list is reloaded even when the delete failed.
            SelectProgramList();
        }
    }
}
