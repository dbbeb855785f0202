/*
 * Builds the settings window for print templates. Everything it lists comes from the static
 * DataSet dtDefaultTemplate, which must be set before the form loads. Table 2 holds the templates
 * with their layout text, table 1 the express companies with their default template, and table 4,
 * when present, the default delivery, summary and sorting templates. Downloaded layouts are kept
 * as .repx files in the local config folder, and printer choices are stored per template code in
 * LocalConfig.xml. Upload, delete and save go to the server and set PrintMainForm.isnewData once
 * the server reports no error.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.UserDesigner;
using QualeNo.Server.DAL;

namespace QualeNo.PrintConfig
{
    /// <summary>
    /// 模板设置：下载、设计、上传、删除打印模板，选每个模板的打印机，设置快递公司与单据的默认模板
    /// </summary>
    public class VelteLioConfigAidForm : Form
    {
        /// <summary>模板和参数（同 VelteLioPrintQueryUserControl.dsDefaultTemplate）</summary>
        public static DataSet dtDefaultTemplate = null;

        /// <summary>
        /// Local XML file holding each template's printer choice, keyed by template code.
        /// </summary>
        private readonly string strXml = Config.GetConfigPathByConfig() + "\\LocalConfig.xml";
        public readonly DataGridView grdTemplate = new DataGridView();
        public readonly DataGridView grdExpress = new DataGridView();
        public readonly ComboBox cboPrinter = new ComboBox();
        public readonly ComboBox cboDelivery = new ComboBox();
        public readonly ComboBox cboSummary = new ComboBox();
        public readonly ComboBox cboSorting = new ComboBox();
        public readonly TextBox txtName = new TextBox();
        public readonly ComboBox cboType = new ComboBox();
        private DataTable dtTemplate;
        private DataTable dtExpress;

        public VelteLioConfigAidForm()
        {
            Text = "模板设置";
            Width = 900;
            Height = 560;
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel tools = new FlowLayoutPanel();
            tools.Dock = DockStyle.Top;
            tools.Height = 64;
            button(tools, "下载模板", delegate { DownloadTemplate(); });
            button(tools, "设计模板", delegate { DesignTemplate(); });
            // Uploads the selected row's local layout file as a change to that template.
            button(tools, "上传模板", delegate { UploadTemplate("修改", selected("模板类型"), selected("模板编号"), selected("模板名称")); });
            button(tools, "删除模板", delegate { DeleteTemplate(); });
            tools.Controls.Add(new Label { Text = "打印机", AutoSize = true });
            cboPrinter.Width = 150;
            // Printers are listed once, when the form is built.
            cboPrinter.Items.AddRange(LocalPrinter.SelectLocalPrinters().ToArray());
            tools.Controls.Add(cboPrinter);
            button(tools, "设为模板打印机", delegate { SetPrinter(); });
            tools.Controls.Add(new Label { Text = "新模板", AutoSize = true });
            txtName.Width = 100;
            tools.Controls.Add(txtName);
            cboType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboType.Items.AddRange(new object[] { "快递单", "发货单", "汇总单", "二次分拣单" });
            cboType.SelectedIndex = 0;
            tools.Controls.Add(cboType);
            // A new template is uploaded with an empty code, using the typed name and the chosen
            // type.
            button(tools, "新增模板", delegate { UploadTemplate("新增", cboType.Text, "", txtName.Text.Trim()); });
            FlowLayoutPanel defaults = new FlowLayoutPanel();
            defaults.Dock = DockStyle.Bottom;
            defaults.Height = 34;
            foreach (ComboBox c in new[] { cboDelivery, cboSummary, cboSorting })
            {
                c.DropDownStyle = ComboBoxStyle.DropDownList;
                c.Width = 130;
            }
            defaults.Controls.Add(new Label { Text = "发货单模板", AutoSize = true });
            defaults.Controls.Add(cboDelivery);
            defaults.Controls.Add(new Label { Text = "汇总单模板", AutoSize = true });
            defaults.Controls.Add(cboSummary);
            defaults.Controls.Add(new Label { Text = "二次分拣单模板", AutoSize = true });
            defaults.Controls.Add(cboSorting);
            button(defaults, "保存默认模板", delegate { SaveSettings(); });
            SplitContainer split = new SplitContainer();
            split.Dock = DockStyle.Fill;
            split.SplitterDistance = 480;
            foreach (DataGridView g in new[] { grdTemplate, grdExpress })
            {
                g.Dock = DockStyle.Fill;
                g.AllowUserToAddRows = false;
                g.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            // The template grid is read-only. The express grid can be edited, but only in its
            // template column (see LoadTemplates).
            grdTemplate.ReadOnly = true;
            split.Panel1.Controls.Add(grdTemplate);
            split.Panel2.Controls.Add(grdExpress);
            Controls.Add(split);
            Controls.Add(defaults);
            Controls.Add(tools);
            Load += delegate { LoadTemplates(); };
        }

        private static void button(Control parent, string text, EventHandler click)
        {
            Button b = new Button();
            b.Text = text;
            b.AutoSize = true;
            b.Click += click;
            parent.Controls.Add(b);
        }

        private string selected(string field)
        {
            // Value of a column in the current template row, or empty when no row is current.
            return grdTemplate.CurrentRow == null ? "" : ((DataRowView)grdTemplate.CurrentRow.DataBoundItem)[field].ToString();
        }

        private string templateFile(string code)
        {
            // For example, code A1 gives <config path>A1.repx.
            return Config.GetConfigPath() + code + ".repx";
        }

        /// <summary>模板列表（表2，含本地是否已下载、打印机）与快递公司的默认模板（表1）</summary>
        public void LoadTemplates()
        {
            // Does nothing until the shared DataSet holds at least three tables.
            if (dtDefaultTemplate == null || dtDefaultTemplate.Tables.Count < 3) return;
            XMLOperating xml = new XMLOperating();
            // Copied so the added status and printer columns stay out of the shared DataSet.
            dtTemplate = dtDefaultTemplate.Tables[2].Copy();
            dtTemplate.Columns.Add("已下载");
            dtTemplate.Columns.Add("打印机");
            foreach (DataRow row in dtTemplate.Rows)
            {
                // "是" when the template's local .repx file exists.
                row["已下载"] = File.Exists(templateFile(row["模板编号"].ToString())) ? "是" : "否";
                // Printer saved for this code in LocalConfig.xml, or empty when none is saved.
                row["打印机"] = xml.G_GetXml(strXml, "打印模板打印机设置", row["模板编号"].ToString(), "");
            }
            grdTemplate.DataSource = dtTemplate;
            // Hides the layout text column.
            if (grdTemplate.Columns.Contains("模板内容")) grdTemplate.Columns["模板内容"].Visible = false;
            dtExpress = dtDefaultTemplate.Tables[1].Copy();
            // Runs backwards so RemoveAt does not skip rows. Companies numbered with the SYS_
            // prefix are left out of the grid, and so also out of what SaveSettings sends.
            for (int i = dtExpress.Rows.Count - 1; i >= 0; i--)
                if (dtExpress.Rows[i]["快递公司编号"].ToString().StartsWith("SYS_")) dtExpress.Rows.RemoveAt(i);
            grdExpress.DataSource = dtExpress;
            // Only the template column can be edited.
            foreach (DataGridViewColumn c in grdExpress.Columns) c.ReadOnly = c.Name != "对应打印模板";
            fill(cboDelivery, "发货单");
            fill(cboSummary, "汇总单");
            fill(cboSorting, "二次分拣单");
        }

        private void fill(ComboBox box, string type)
        {
            box.Items.Clear();
            string current = "";
            // Table 4 is optional. When several of its rows share a type, the last one wins.
            if (dtDefaultTemplate.Tables.Count > 4)
                foreach (DataRow row in dtDefaultTemplate.Tables[4].Rows)
                    if (row["模板类型"].ToString() == type) current = row["对应打印模板"].ToString();
            foreach (DataRow row in dtTemplate.Rows)
            {
                if (row["模板类型"].ToString() != type) continue;
                box.Items.Add(row["模板编号"].ToString());
                // Selects the server's current template for this type. With no match the box has
                // no selection, and SaveSettings sends its empty text.
                if (row["模板编号"].ToString() == current) box.SelectedIndex = box.Items.Count - 1;
            }
        }

        /// <summary>把所选模板保存到本地模板目录</summary>
        public void DownloadTemplate()
        {
            string code = selected("模板编号");
            if (code == "") return;
            // Creates the template folder if it does not exist yet.
            Directory.CreateDirectory(Path.GetDirectoryName(templateFile(code)));
            // Writes the layout text as UTF-8, overwriting any local copy.
            File.WriteAllText(templateFile(code), selected("模板内容"), System.Text.Encoding.UTF8);
            ((DataRowView)grdTemplate.CurrentRow.DataBoundItem)["已下载"] = "是";
            MyHelper.ShowMessage("模板[" + selected("模板名称") + "]已下载。");
        }

        /// <summary>在设计器中编辑本地模板，保存即写回模板文件</summary>
        public void DesignTemplate()
        {
            string code = selected("模板编号");
            if (code == "" || !File.Exists(templateFile(code)))
            {
                MyHelper.ShowMessage("请先下载模板。");
                return;
            }
            XtraReport report = new XtraReport();
            // Opens the local file, so edits start from the last download or save.
            report.LoadLayout(templateFile(code));
            XRDesignPanel panel = new XRDesignPanel();
            panel.Dock = DockStyle.Fill;
            panel.OpenReport(report);
            panel.Text = templateFile(code);
            // A SaveCommandHandler is registered on the panel. The button below and the closing
            // check run the panel's SaveFile and Closing commands.
            panel.AddCommandHandler(new SaveCommandHandler(panel));
            Form designer = new Form();
            designer.Text = "设计模板 - " + selected("模板名称");
            designer.Width = 700;
            designer.Height = 500;
            Button save = new Button();
            save.Text = "保存";
            save.Dock = DockStyle.Bottom;
            save.Click += delegate { panel.ExecCommand(ReportCommand.SaveFile); };
            designer.Controls.Add(panel);
            designer.Controls.Add(save);
            // The Closing command runs only when the report has unsaved changes.
            designer.FormClosing += delegate { if (panel.ReportState == ReportState.Changed) panel.ExecCommand(ReportCommand.Closing); };
            // Modal and owned by this form, so the settings window waits until the designer
            // closes.
            designer.ShowDialog(this);
        }

        /// <summary>上传模板（新增：空白模板；修改：本地模板文件）</summary>
        public void UploadTemplate(string uploadType, string templateType, string code, string name)
        {
            if (name == "")
            {
                MyHelper.ShowMessage("请选择或填写模板。");
                return;
            }
            // Upload payload: a single row holding the template's code, name and layout text.
            DataTable dtUp = new DataTable("模板");
            dtUp.Columns.Add("模板编号");
            dtUp.Columns.Add("模板名称");
            dtUp.Columns.Add("模板内容");
            string layout;
            if (uploadType == "新增")
            {
                // A new template gets a blank report's layout. It is saved to a temporary file,
                // read back as text, and the file is then deleted.
                XtraReport blank = new XtraReport();
                string tmp = Path.GetTempFileName();
                blank.SaveLayout(tmp);
                layout = File.ReadAllText(tmp);
                File.Delete(tmp);
            }
            else if (File.Exists(templateFile(code)))
                layout = File.ReadAllText(templateFile(code));
            else
            {
                MyHelper.ShowMessage("本地没有该模板，请先下载。");
                return;
            }
            dtUp.Rows.Add(code, name, layout);
            WFPUSER_T1818ServerDAL dal = new WFPUSER_T1818ServerDAL();
            // Success needs no error and at least two tables. The first cell of the second table
            // is the message shown.
            DataSet ds = dal.UploadTemplate("WT_USR_T0934_22", uploadType, templateType, dtUp, "1");
            if (dal.err != "" || ds == null || ds.Tables.Count < 2)
            {
                MyHelper.ShowMessage("上传模板失败：" + dal.err);
                return;
            }
            PrintMainForm.isnewData = true;
            MyHelper.ShowMessage(ds.Tables[1].Rows[0][0].ToString());
        }

        public void DeleteTemplate()
        {
            string code = selected("模板编号");
            // Does nothing unless a row is selected and the user answers Yes.
            if (code == "" || MessageBox.Show("删除模板[" + selected("模板名称") + "]？", "提示", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            WFPUSER_T1818ServerDAL dal = new WFPUSER_T1818ServerDAL();
            dal.DeleteTemplateByTemplateNumber("WT_USR_T0934_28", code);
            if (dal.err != "")
            {
                MyHelper.ShowMessage("删除模板失败：" + dal.err);
                return;
            }
            // After the server deletes the template, its local file and its entry in the XML are
            // removed as well.
            if (File.Exists(templateFile(code))) File.Delete(templateFile(code));
            // Codes whose first character is a digit (character codes 48 to 57) are removed from
            // the XML under the prefix "ZENDAZO_"; other codes are removed as they are.
            if (File.Exists(strXml)) new XMLOperating().RemoveTemplatesConfig(code[0] > 47 && code[0] < 58 ? "ZENDAZO_" + code : code);
            grdTemplate.Rows.Remove(grdTemplate.CurrentRow);
            PrintMainForm.isnewData = true;
        }

        /// <summary>所选模板用 cboPrinter 的打印机打印（本地 LocalConfig.xml，按模板编号）</summary>
        public void SetPrinter()
        {
            string code = selected("模板编号");
            if (code == "" || cboPrinter.Text.Trim() == "") return;
            // G_WriteXML returns "1" on success; any other text is the error shown.
            string res = new XMLOperating().G_WriteXML(strXml, "打印模板打印机设置", code, cboPrinter.Text.Trim());
            if (res != "1")
            {
                MyHelper.ShowMessage("设置打印机失败：" + res);
                return;
            }
            ((DataRowView)grdTemplate.CurrentRow.DataBoundItem)["打印机"] = cboPrinter.Text.Trim();
        }

        /// <summary>保存快递公司的默认模板和发货单、汇总单、二次分拣单模板</summary>
        public void SaveSettings()
        {
            // EndEdit commits the template cell being edited, so its value is included.
            grdExpress.EndEdit();
            DataTable table = new DataTable("快递模板");
            table.Columns.Add("快递公司编号");
            table.Columns.Add("对应打印模板");
            foreach (DataRow row in dtExpress.Rows) table.Rows.Add(row["快递公司编号"], row["对应打印模板"]);
            WFPUSER_T1818ServerDAL dal = new WFPUSER_T1818ServerDAL();
            // The three default templates are sent as the combo boxes' text, which is empty when
            // nothing is selected.
            dal.AddorUpdateTemplateSettings("WT_USR_T0934_44", table, cboDelivery.Text, cboSummary.Text, cboSorting.Text);
            if (dal.err != "")
            {
                MyHelper.ShowMessage("保存设置失败：" + dal.err);
                return;
            }
            PrintMainForm.isnewData = true;
            MyHelper.ShowMessage("保存成功。");
        }
    }
}
