/*
 * Builds the order-print query bar: a flowing row of labelled filter boxes with query and close
 * buttons, plus a read-only panel of four print settings on the right. The host fills the lists
 * with SelectAllList and restores or saves the filter choices in an XML file with
 * SelectLocalConfig and AddorUpdateLocalConfig. It applies print settings with SetConfigValues and
 * calls SetBarEditItem so that picking a courier selects that courier's template. strParm reads
 * every box and passes the values to PrintQueryServerBLL to build the query string, while the two
 * buttons only raise events for the host. The static dsDefaultTemplate is shared by all instances
 * and must be set before a courier change can pick a template.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using QualeNo.Server.BLL;

namespace QualeNo
{
    /// <summary>
    /// 订单打印的查询栏：查询条件（PrintQueryServerBLL 组成参数串）、打印参数查看、快递/发货单模板列表
    /// </summary>
    public class VelteLioPrintQueryUserControl : UserControl
    {
        /// <summary>模板和参数（WT_USR_T0934_12）：Tables[1] 快递公司，[2] 模板，[4] 单据模板，[5] 参数</summary>
        public static DataSet dsDefaultTemplate = null;

        /// <summary>
        /// Raised from btnok and only when a handler is attached; the query itself is run by the
        /// host.
        /// </summary>
        public event ClickOkButtonHandle ClickOkButton;
        public event ClickCloseButtonHandle ClickCloseButton;

        public string SelectCount = "0";
        /// <summary>
        /// Holds the print-preview setting read by SelectLocalConfig, or "" when the file lacks it.
        /// </summary>
        public string strIsPrint = "";
        /// <summary>
        /// Set from the first settings code by SetConfigValues.
        /// </summary>
        public bool IsMoneyApproved = false;

        /// <summary>
        /// These three flags change only in SetConfigValues and are read through the Get methods.
        /// </summary>
        private bool repeatedlyPrint = false;
        private bool autoTagging = false;
        private bool showNoteMessage = false;
        /// <summary>
        /// Until SetBarEditItem is called, a courier change does nothing.
        /// </summary>
        private BarEditItem barEditItem = null;
        /// <summary>
        /// Maps template name to template code; AddExpressList overwrites an existing name, and
        /// SelectNameByExpressName searches it by code.
        /// </summary>
        private readonly Dictionary<string, string> expressList = new Dictionary<string, string>();
        /// <summary>
        /// Maps delivery template name to code with the same overwrite rule.
        /// </summary>
        private readonly Dictionary<string, string> deliveryList = new Dictionary<string, string>();

        private readonly FlowLayoutPanel flpQuery = new FlowLayoutPanel();
        private readonly GroupBox grpConfig = new GroupBox();
        private readonly Label lblConfig = new Label();
        private readonly Label lblVersion = new Label();
        public readonly ComboBox cboDateType = new ComboBox();
        public readonly DateTimePicker dtpStart = new DateTimePicker();
        public readonly DateTimePicker dtpEnd = new DateTimePicker();
        public readonly ComboBox cboShowNum = new ComboBox();
        public readonly ComboBox cboWarehouse = new ComboBox();
        public readonly ComboBox cboProcessing = new ComboBox();
        public readonly ComboBox cboPrinted = new ComboBox();
        public readonly ComboBox cboPayment = new ComboBox();
        public readonly ComboBox cboShipping = new ComboBox();
        public readonly ComboBox cboOrderType = new ComboBox();
        public readonly ComboBox cboStore = new ComboBox();
        public readonly ComboBox cboChannel = new ComboBox();
        public readonly ComboBox cboExpress = new ComboBox();
        public readonly ComboBox cboCashOnDelivery = new ComboBox();
        public readonly ComboBox cboCondition1 = new ComboBox();
        public readonly ComboBox cboPredicate1 = new ComboBox();
        public readonly TextBox txtKeyword1 = new TextBox();
        public readonly ComboBox cboOperator = new ComboBox();
        public readonly ComboBox cboCondition2 = new ComboBox();
        public readonly ComboBox cboPredicate2 = new ComboBox();
        public readonly TextBox txtKeyword2 = new TextBox();
        public readonly ComboBox cboPending = new ComboBox();
        public readonly ComboBox cboProgram = new ComboBox();
        public readonly Button btnOk = new Button();
        public readonly Button btnClose = new Button();
        /// <summary>
        /// Holds one box per configCodes entry, at the same index, and SetConfigValues relies on
        /// that pairing.
        /// </summary>
        private readonly CheckBox[] chkConfig = new CheckBox[4];

        /// <summary>参数编码（WT_USR_T0934_12 表5、WT_USR_T0934_49 表1 的"编码"）与显示</summary>
        private static readonly string[] configCodes = { "是否启用财务审核", "禁止重复打印", "打印后自动标记", "显示买家留言" };

        public VelteLioPrintQueryUserControl()
        {
            flpQuery.Dock = DockStyle.Fill;
            flpQuery.AutoScroll = true;
            add("日期", cboDateType, 80, "下单时间", "付款时间");
            dtpStart.Format = dtpEnd.Format = DateTimePickerFormat.Custom;
            dtpStart.CustomFormat = dtpEnd.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            dtpStart.Width = dtpEnd.Width = 150;
            // Default range runs from midnight 30 days back to 23:59:59 today.
            dtpStart.Value = DateTime.Today.AddDays(-30);
            dtpEnd.Value = DateTime.Today.AddDays(1).AddSeconds(-1);
            flpQuery.Controls.Add(dtpStart);
            flpQuery.Controls.Add(dtpEnd);
            add("条数", cboShowNum, 60, "100", "500", "1000", "5000");
            add("仓库", cboWarehouse, 90, "全部");
            add("处理状态", cboProcessing, 90, "全部", "未确认", "已确认", "已财务审核", "已作废");
            add("已打印", cboPrinted, 50, "全部", "是", "否");
            add("付款状态", cboPayment, 90, "全部", "已付款", "未付款", "待退款部分退款", "待退款全部退款");
            add("发货状态", cboShipping, 70, "全部", "未发货", "已发货");
            add("订单类型", cboOrderType, 70, "全部", "普通订单", "换货订单");
            add("店铺", cboStore, 100, "全部");
            add("渠道", cboChannel, 70, "全部");
            add("快递", cboExpress, 100, "全部");
            add("货到付款", cboCashOnDelivery, 50, "全部", "是", "否");
            // Condition and predicate boxes start empty and get their items from SelectAllList.
            add("条件", cboCondition1, 90);
            add("", cboPredicate1, 60);
            txtKeyword1.Width = 110;
            flpQuery.Controls.Add(txtKeyword1);
            add("", cboOperator, 50, "而且", "或者");
            add("", cboCondition2, 90);
            add("", cboPredicate2, 60);
            txtKeyword2.Width = 110;
            flpQuery.Controls.Add(txtKeyword2);
            add("挂起", cboPending, 50, "全部", "是", "否");
            // The single blank item is replaced by data binding in SelectAllList.
            add("方案", cboProgram, 100, "");
            // These are set after add, so they override the first item that add chose.
            cboProcessing.Text = "已确认";
            cboPrinted.Text = "否";
            cboShipping.Text = "未发货";
            btnOk.Text = "查询(&Q)";
            btnClose.Text = "关闭";
            btnOk.Click += btnok;
            btnClose.Click += delegate (object sender, EventArgs e) { if (ClickCloseButton != null) ClickCloseButton(sender, e); };
            flpQuery.Controls.Add(btnOk);
            flpQuery.Controls.Add(btnClose);
            lblVersion.AutoSize = true;
            flpQuery.Controls.Add(lblVersion);
            // Choosing a courier may switch the template box; see applyExpressTemplate.
            cboExpress.SelectedIndexChanged += delegate { applyExpressTemplate(); };

            grpConfig.Dock = DockStyle.Right;
            grpConfig.Width = 170;
            grpConfig.Text = "参数设置";
            lblConfig.Dock = DockStyle.Bottom;
            lblConfig.ForeColor = Color.Red;
            for (int i = 0; i < configCodes.Length; i++)
            {
                chkConfig[i] = new CheckBox();
                chkConfig[i].Text = configCodes[i];
                // The checkboxes only display settings; their state comes from SetConfigValues.
                chkConfig[i].Enabled = false;
                chkConfig[i].AutoSize = true;
                chkConfig[i].Location = new Point(8, 18 + i * 20);
                grpConfig.Controls.Add(chkConfig[i]);
            }
            grpConfig.Controls.Add(lblConfig);
            // Because the group box is added last it docks right first, and the query panel fills
            // the remaining width.
            Controls.Add(flpQuery);
            Controls.Add(grpConfig);
            Height = 120;
        }

        /// <summary>
        /// A label is added only for a non-empty caption; the first item, if any, becomes the box's
        /// text, and with no items the text stays empty.
        /// </summary>
        private void add(string caption, ComboBox box, int width, params string[] items)
        {
            if (caption != "")
            {
                Label l = new Label();
                l.Text = caption;
                l.AutoSize = true;
                l.Margin = new Padding(3, 7, 0, 0);
                flpQuery.Controls.Add(l);
            }
            box.Width = width;
            box.Items.AddRange(items);
            if (items.Length > 0) box.Text = items[0];
            flpQuery.Controls.Add(box);
        }

        /// <summary>查询参数串，'名','值'[##]…；条件有误时"★"后是提示</summary>
        public string strParm
        {
            get
            {
                PrintQueryServerBLL bll = new PrintQueryServerBLL();
                // Each time is split into a yyyy-MM-dd date plus hour, minute and second strings.
                // Payment, shipping and store turn 全部 into "", while the other boxes pass their
                // text as it is. The blank scheme row's value is DBNull, whose ToString is "", so
                // both an unbound box and the blank row send an empty scheme.
                return bll.CalculateQueryParm(cboDateType.Text, dtpStart.Value.ToString("yyyy-MM-dd"), dtpStart.Value.Hour.ToString(), dtpStart.Value.Minute.ToString(), dtpStart.Value.Second.ToString(),
                    dtpEnd.Value.ToString("yyyy-MM-dd"), dtpEnd.Value.Hour.ToString(), dtpEnd.Value.Minute.ToString(), dtpEnd.Value.Second.ToString(), cboShowNum.Text, cboWarehouse.Text,
                    cboProcessing.Text, cboPrinted.Text, cboPayment.Text.Replace("全部", ""), cboShipping.Text.Replace("全部", ""), cboOrderType.Text, cboStore.Text.Replace("全部", ""), cboChannel.Text,
                    cboExpress.Text, cboCashOnDelivery.Text, cboCondition1.Text, cboPredicate1.Text, txtKeyword1.Text, cboOperator.Text, cboCondition2.Text, cboPredicate2.Text, txtKeyword2.Text,
                    cboPending.Text, "", cboProgram.SelectedValue == null ? "" : cboProgram.SelectedValue.ToString());
            }
        }

        public void btnok(object sender, EventArgs e)
        {
            if (ClickOkButton != null) ClickOkButton(sender, e);
        }

        public void SetVersion(string version)
        {
            lblVersion.Text = "版本 " + version;
        }

        /// <summary>快递模板下拉框：选择快递公司时设为该公司的默认模板</summary>
        public void SetBarEditItem(BarEditItem item)
        {
            barEditItem = item;
        }

        private void applyExpressTemplate()
        {
            // Needs a hooked template box and courier table 1 of the shared template set.
            if (barEditItem == null || dsDefaultTemplate == null || dsDefaultTemplate.Tables.Count < 2) return;
            string name = SelectNameByExpressName(GetExpressName(), dsDefaultTemplate.Tables[1]);
            // When no template maps to the courier, the current template stays selected.
            if (name != "") barEditItem.EditValue = name;
        }

        public string GetExpressName()
        {
            return cboExpress.Text.Trim();
        }

        public string GetWareHous()
        {
            // 全部 becomes "", meaning no warehouse filter.
            return cboWarehouse.Text.Replace("全部", "").Trim();
        }

        public void ShowWareHousList()
        {
            cboWarehouse.Focus();
            // Focuses and opens the warehouse list so the user can pick one.
            cboWarehouse.DroppedDown = true;
        }

        public bool GetRepeatedlyPrint() { return repeatedlyPrint; }
        public bool GetAutoTagging() { return autoTagging; }
        public bool GetShowNoteMessage() { return showNoteMessage; }

        public void ClearExpressList() { expressList.Clear(); }
        public void ClearDeliveryList() { deliveryList.Clear(); }
        public void AddExpressList(string name, string code) { expressList[name] = code; }
        public void AddDeliveryList(string name, string code) { deliveryList[name] = code; }

        /// <summary>快递公司对应打印模板的名称（dt：快递公司表）</summary>
        public string SelectNameByExpressName(string expressName, DataTable dt)
        {
            // Finds the courier row by trimmed name, takes its template code, and returns the
            // first expressList name with that code. For example, a row for courier X with code 7
            // and expressList {T: 7} gives T; when nothing matches the result is "".
            foreach (DataRow row in dt.Rows)
            {
                if (row["快递公司名称"].ToString().Trim() != expressName) continue;
                string code = row["对应打印模板"].ToString().Trim();
                foreach (KeyValuePair<string, string> p in expressList)
                    if (p.Value == code) return p.Key;
            }
            return "";
        }

        private static string templateCode(string name, string type, DataTable dt)
        {
            // The name is compared after trimming, and the type must match exactly; the result is
            // the first match's trimmed number, or "" when none matches.
            foreach (DataRow row in dt.Rows)
                if (row["模板名称"].ToString().Trim() == name && row["模板类型"].ToString() == type) return row["模板编号"].ToString().Trim();
            return "";
        }

        public string SelectIDByTemplateName(string name, DataTable dt)
        {
            return templateCode(name, "快递单", dt);
        }

        public string SelectIDByDeliveryTemplateName(string name, DataTable dt)
        {
            return templateCode(name, "发货单", dt);
        }

        public void SetConfigTitle(object title)
        {
            // Convert.ToString turns null into "".
            grpConfig.Text = Convert.ToString(title);
        }

        public void SetConfigLbl(object text)
        {
            lblConfig.Text = Convert.ToString(text);
        }

        public void SetPanelVisible(object visible)
        {
            // visible must be a boxed bool; any other value makes the cast throw.
            foreach (CheckBox c in chkConfig) c.Visible = (bool)visible;
        }

        /// <summary>打印参数（编码→值，1 为启用）</summary>
        public void SetConfigValues(object values)
        {
            // Any other argument type leaves every setting unchanged.
            Dictionary<string, int> dict = values as Dictionary<string, int>;
            if (dict == null) return;
            bool[] on = new bool[configCodes.Length];
            for (int i = 0; i < configCodes.Length; i++)
            {
                int v;
                // A setting is on only when its code is present with value 1; a missing code or
                // any other value turns it off. For example, {禁止重复打印: 1} sets only
                // repeatedlyPrint.
                on[i] = dict.TryGetValue(configCodes[i], out v) && v == 1;
                chkConfig[i].Checked = on[i];
            }
            // The flag indexes follow configCodes order.
            IsMoneyApproved = on[0];
            repeatedlyPrint = on[1];
            autoTagging = on[2];
            showNoteMessage = on[3];
        }

        /// <summary>仓库、店铺、快递、渠道、查询条件与方案列表（WT_USR_T0934_02、_56）</summary>
        public void SelectAllList()
        {
            PrintQueryServerBLL bll = new PrintQueryServerBLL();
            DataSet ds = bll.SelectMenuList();
            // At least eight tables are required; on failure the message shows in the red label
            // and the lists stay as they were.
            if (bll.Err != "" || ds == null || ds.Tables.Count < 8)
            {
                SetConfigLbl("读取查询列表失败" + bll.Err);
                return;
            }
            // Table 1 gives conditions, 2 predicates, 4 warehouses, 5 stores, 6 couriers and 7
            // channels.
            fill(cboCondition1, ds.Tables[1], "");
            fill(cboCondition2, ds.Tables[1], "");
            fill(cboPredicate1, ds.Tables[2], "");
            fill(cboPredicate2, ds.Tables[2], "");
            fill(cboWarehouse, ds.Tables[4], "全部");
            fill(cboStore, ds.Tables[5], "全部");
            fill(cboExpress, ds.Tables[6], "全部");
            fill(cboChannel, ds.Tables[7], "全部");
            DataSet programs = bll.SelectQuery();
            if (programs != null && programs.Tables.Count > 1)
            {
                // Works on a copy so that inserting the blank row leaves the BLL's table
                // untouched, and the blank first row lets no scheme be chosen.
                DataTable dt = programs.Tables[1].Copy();
                DataRow none = dt.NewRow();
                none["objid"] = DBNull.Value;
                none["objname"] = "";
                dt.Rows.InsertAt(none, 0);
                // Clears the constructor's blank item before binding, since a bound box takes its
                // items from the table.
                cboProgram.Items.Clear();
                cboProgram.DisplayMember = "objname";
                cboProgram.ValueMember = "objid";
                cboProgram.DataSource = dt;
            }
        }

        private static void fill(ComboBox box, DataTable dt, string first)
        {
            // Keeps the current text, so a value set earlier by default or from the XML file
            // survives the refill even if it is missing from the new list.
            string text = box.Text;
            box.Items.Clear();
            if (first != "") box.Items.Add(first);
            foreach (DataRow row in dt.Rows) box.Items.Add(row["objname"].ToString());
            box.Text = text;
        }

        private ComboBox[] savedBoxes
        {
            // Builds a new array on every read; index i pairs with savedKeys[i], and both hold 13
            // entries.
            get { return new[] { cboDateType, cboShowNum, cboWarehouse, cboProcessing, cboPrinted, cboPayment, cboShipping, cboOrderType, cboStore, cboChannel, cboExpress, cboCashOnDelivery, cboPending }; }
        }

        private static readonly string[] savedKeys = { "日期类型", "显示条数", "仓库", "处理状态", "已打印", "付款状态", "发货状态", "订单类型", "店铺名称", "订单渠道", "快递", "是否货到付款", "是否挂起" };

        /// <summary>读取本地保存的查询条件和打印预览设置</summary>
        public void SelectLocalConfig(string xmlFile)
        {
            XMLOperating xml = new XMLOperating();
            // An empty default means a missing entry gives "".
            strIsPrint = xml.G_GetXml(xmlFile, "订单打印", "是否打印预览", "");
            for (int i = 0; i < savedKeys.Length; i++)
            {
                string v = xml.G_GetXml(xmlFile, "订单打印查询条件", savedKeys[i], "");
                // An empty or missing saved value leaves the box's current text.
                if (v != "") savedBoxes[i].Text = v;
            }
        }

        /// <summary>保存当前查询条件</summary>
        public void AddorUpdateLocalConfig(string xmlFile)
        {
            XMLOperating xml = new XMLOperating();
            for (int i = 0; i < savedKeys.Length; i++)
                xml.G_WriteXML(xmlFile, "订单打印查询条件", savedKeys[i], savedBoxes[i].Text);
        }
    }
}
