/*
 * Keeps the consignee section of an order-entry screen in step with a shared order model passed in
 * as modelt0404. Dropdowns for store and logistics are filled from local lookups, and an optional
 * keyword lookup fills the customer fields from a stored customer row. Almost every edit goes
 * through Text_change, which copies the fields into the model and raises OperaChangedab0008.
 * Leaving the address or logistics box after a change recalculates freight and raises UpdateYFed.
 * The handlers dereference modelt0404, so it must be supplied by the model constructor or by
 * InitializeLoad before the user edits anything.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TALVENO.Helper;
using TALVENO.MODEL;
using TALVENO.Localhost.BLL;
using TALVENO.Server.BLL;
using PelnoTix.View;
using TALVENO.Controls;

namespace PelnoTix.UserControls
{
    public partial class OrderEntryConsigneeUserControl : UserControl
    {
        /// <summary>
        /// Rows behind the keyword lookup. It is shared by SetKeyWordPosition and
        /// Txt_shrgjz_EditDataLookup. Its columns are copied once, from the first result table, and
        /// are never rebuilt.
        /// </summary>
        private DataTable model113 = new DataTable("113");
        private EdbPublic blpublic = new EdbPublic();
        private TALVENO.MODEL.WFPUSER_T0404Model modelt0404;
        public delegate void OperaChangedAB0008();
        /// <summary>
        /// Raised after the model has been updated from the fields, or after product prices have
        /// been recalculated.
        /// </summary>
        public event OperaChangedAB0008 OperaChangedab0008;
        public delegate void UpdateYF();
        /// <summary>
        /// Raised after freight has been recalculated on leaving the address or logistics box.
        /// </summary>
        public event UpdateYF UpdateYFed;
        public OrderEntryConsigneeUserControl(TALVENO.MODEL.WFPUSER_T0404Model modelt0404)
        {
            InitializeComponent();

            this.Txt_shrshr.Text = "";
            this.modelt0404 = modelt0404;
            this.Txt_shrssdp.SelectedIndex = -1;
            this.Txt_shrpswl.SelectedIndex = -1;
            BindStoreInfo();
            BindExpressInfo();
        }

        /// <summary>
        /// Leaves modelt0404 null and binds nothing, so InitializeLoad has to run before the
        /// control is used.
        /// </summary>
        public OrderEntryConsigneeUserControl()
        {
            InitializeComponent();
        }

        public void InitializeLoad(TALVENO.MODEL.WFPUSER_T0404Model modelt0404)
        {
            this.Txt_shrshr.Text = "";
            this.modelt0404 = modelt0404;
            // A login containing "zendazo_c" (a distributor), in any letter case, cannot edit the
            // internal tag memo.
            if (EdbPublic.loginuser.ToLower().Contains("zendazo_c"))
            {
                this.txtBianQian.Enabled = false;
            }

            this.Txt_shrssdp.SelectedIndex = -1;
            this.Txt_shrpswl.SelectedIndex = -1;
            BindStoreInfo();
            BindExpressInfo();

            // Client info is refreshed first because SetKeyWordPosition reads IsKeyWordDisplay
            // straight after.
            SynchronizationDataServerBLL.UpdateClientInfo();
            SetKeyWordPosition();
        }

        /// <summary>
        /// 设置关键字位置
        /// </summary>
        public void SetKeyWordPosition()
        {
            // When on, the keyword lookup and the member card box swap places: the lookup takes
            // the left slot at (64,32) and the card field moves to (242,32). The else branch puts
            // back the designer layout.
            if (SynchronizationDataServerBLL.IsKeyWordDisplay)
            {
                WFPUSER_C1103LocalhostBLL bll = new WFPUSER_C1103LocalhostBLL();

                DataTable dt = new DataTable();
                bool isDisplay = false;

                DataTable dtuser = new DataTable();
                dtuser = bll.SelectIsDisplayCustomersByUser();
                // Only a single returned row whose objjc is "1" switches to the per-user customer
                // query; zero or several rows fall back to the general query.
                if (dtuser != null && dtuser.Rows.Count == 1)
                {
                    if (dtuser.Rows[0]["objjc"].ToString() == "1")
                    {
                        isDisplay = true;
                    }
                }
                if (isDisplay)
                {
                    dt = bll.SelectCustomerInfoTopByUser("", 0);
                }
                else
                {
                    dt = bll.SelectCustomerInfoTop("", 0);
                }
                #region 拼装Table
                if (model113.Columns.Count < 1)
                {
                    foreach (DataColumn dataColumn in dt.Columns)
                    {
                        model113.Columns.Add(dataColumn.ColumnName);
                    }
                }

                // Rows are appended without clearing model113 first. The hidden-column names below
                // are also added again on each call.
                foreach (DataRow dataRow in dt.Rows)
                {
                    model113.Rows.Add(dataRow.ItemArray);
                }
                #endregion

                txtKeyWord.DataSource = model113;
                txtKeyWord.DisplayMember = "客户收货人";
                txtKeyWord.hidenColumns.Add("客户类别编号");
                txtKeyWord.hidenColumns.Add("客户等级编号");
                txtKeyWord.hidenColumns.Add("密码");
                txtKeyWord.hidenColumns.Add("省市编号");

                lblKeyWord.Location = new Point(9, 35);

                lblKeyWord.Visible = true;
                Lbl_shrhykh.Location = new Point(182, 35);
                txtKeyWord.Location = new Point(64, 32);

                txtKeyWord.Visible = true;
                Txt_shrhykh.Location = new Point(242, 32);

            }
            else
            {
                lblKeyWord.Location = new Point(182, 35);
                lblKeyWord.Visible = false;
                Lbl_shrhykh.Location = new Point(9, 35);
                Txt_shrhykh.Location = new Point(64, 32);
                txtKeyWord.Location = new Point(242, 32);
                txtKeyWord.Visible = false;
            }
        }

        /// <summary>
        /// 绑定店铺信息
        /// </summary>
        public void BindStoreInfo()
        {
            WFPUSER_T0527LocalhostBLL bll = new WFPUSER_T0527LocalhostBLL();
            try
            {
                DataTable dt = new DataTable();
                //根据登录用户名关联权限用户获取对应权限内的店铺信息
                dt = blpublic.DataCode(bll.SelectShopInfoByUserName(OrderEntryPeopleUserControl.zendazo_cMainAccount));
                // A null result skips this warning and is still bound. An empty result clears the
                // store code in the model before the empty list is bound.
                if (dt != null && dt.Rows.Count == 0)
                {
                    modelt0404.AD0527 = "";
                    MessageBox.Show("没有店铺数据，请检查是否有权限！","提示");
                }
                this.Txt_shrssdp.DataSource = dt;
                this.Txt_shrssdp.DisplayMember = "objjc";
                this.Txt_shrssdp.ValueMember = "Objname";
                // No store is preselected. Text_change later picks index 0 if the list has items
                // and nothing is chosen.
                this.Txt_shrssdp.SelectedIndex = -1;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 绑定物流信息
        /// </summary>
        public void BindExpressInfo()
        {
            WFPCODE_TD0006LocalhostBLL bll = new WFPCODE_TD0006LocalhostBLL();
            DataTable dt=bll.SelectLogisticsListByUserName(OrderEntryPeopleUserControl.zendazo_cMainAccount);
            this.Txt_shrpswl.DataSource = dt;
            this.Txt_shrpswl.DisplayMember = "objjc";
            this.Txt_shrpswl.ValueMember = "Objname";
            this.Txt_shrpswl.SelectedIndex = -1;
        }

        //分析数据
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            // The split is on the full-width comma '，', so ASCII commas do not separate fields.
            // For example, "A，B，C，D，E" gives five parts, mapped in order to consignee, mobile,
            // phone, address and postcode. "A，B，C，D" gives four parts and only shows the format
            // message. An address containing '，' gives six parts and is also rejected.
            string[] st = Txt_shrsjfx.Text.Split('，');
            if (st.Length == 5)
            {
                Txt_shrshr.Text = st[0];
                Txt_shrsj.Text = st[1];
                Txt_shrdh.Text = st[2];
                Txt_shrdz.Text = st[3];
                Txt_shryb.Text = st[4];
            }
            else
            {
                MessageBox.Show("输入格式必须如下:\r\n收货人，手机，电话，地址，邮编");
            }
        }
        //开发票
        private void Txt_shrkfp_CheckedChanged(object sender, EventArgs e)
        {
            if (Chk_shrkfp.Checked)
            {
                OrderEntryInvoiceSettingAidForm fis = new OrderEntryInvoiceSettingAidForm(modelt0404);
                fis.ShowDialog();
                // The box is reset from the model after the dialog closes. If AB0003 is true,
                // Checked is already true and no new event fires. If it is false, unchecking fires
                // the handler again, but the if-branch is skipped.
                Chk_shrkfp.Checked = modelt0404.AB0003;
            }
        }

        /// <summary>
        /// 绑定省市信息
        /// </summary>
        private void BindProvinces()
        {
            try
            {
                WFPUSER_T1121LocalhostBLL bll = new WFPUSER_T1121LocalhostBLL();
                DataTable dtProvinces = blpublic.DataCode(bll.SelectAdministrativeDivision());
                if (dtProvinces != null)
                {
                    // The blank row appended at the end gives the province list an empty choice.
                    dtProvinces.Rows.Add(dtProvinces.NewRow());
                }
                this.Txt_shrshss.DataSource = dtProvinces;
                this.Txt_shrshss.DisplayMember = "objjc";
                this.Txt_shrshss.ValueMember = "Objname";
                this.Txt_shrshss.SelectedIndex = -1;
            }
            catch (Exception)
            {
                throw;
            }

        }

        //根据关键字给客户信息赋值
        private void Txt_shrgjz_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            try
            {
                if (txtKeyWord.SelectRow != null)
                {
                    // The buyer ID is set first because its TextChanged handler clears type,
                    // grade, TC0348 and EC0151. The fields set after it refill type and grade, and
                    // the model codes are assigned last so they survive. Each Text assignment also
                    // fires Text_change.
                    Txt_shrmjid.Text = txtKeyWord.SelectRow["买家ID"].ToString();
                    Txt_shrhykh.Text = txtKeyWord.SelectRow["会员卡号"].ToString();
                    Txt_shrshr.Text = txtKeyWord.SelectRow["客户收货人"].ToString();
                    Txt_shrlx.Text = txtKeyWord.SelectRow["客户类别"].ToString();
                    Txt_shrkhdj.Text = txtKeyWord.SelectRow["客户等级"].ToString();
                    Txt_shrsj.Text = txtKeyWord.SelectRow["手机"].ToString();
                    Txt_shrdh.Text = txtKeyWord.SelectRow["联系电话"].ToString();
                    Txt_shrdz.Text = txtKeyWord.SelectRow["收货地址"].ToString();
                    Txt_shryb.Text = txtKeyWord.SelectRow["邮编"].ToString();
                    int csds;
                    string sheng = txtKeyWord.SelectRow["省"].ToString();
                    // A numeric province value is matched against the value column (Objname). Any
                    // other value is matched by display text. For example, "12" selects by value,
                    // while a province name selects by text.
                    if (int.TryParse(sheng, out csds))
                    {
                        Txt_shrshss.SelectedValue = sheng.Replace(" ", "").Trim();
                    }
                    else
                    {
                        Txt_shrshss.Text = sheng.Replace(" ", "").Trim();
                    }
                    modelt0404.TC0348 = txtKeyWord.SelectRow["客户等级编号"].ToString();
                    modelt0404.EC0151 = txtKeyWord.SelectRow["客户编码"].ToString();

                    // Runs after TC0348 and EC0151 are set, because the grade price calculation
                    // reads the model.
                    UpdateT0408Price();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 关键词查询客户信息
        /// </summary>
        private void Txt_shrgjz_EditDataLookup()
        {
            WFPUSER_C1103LocalhostBLL bll = new WFPUSER_C1103LocalhostBLL();
            // Old rows are dropped before each search, so the popup shows only the newest results,
            // up to 100. KeyWord is the text captured by txtKeyWord_TextChanged.
            model113.Rows.Clear();
            DataTable dt;
            // This uses the global IsKhqx flag, whereas SetKeyWordPosition decides between the two
            // queries by the per-user objjc setting.
            if (SynchronizationDataServerBLL.IsKhqx)
            {
                dt = bll.SelectCustomerInfoTopByUser(KeyWord, 100);
            }
            else
            {
                dt = bll.SelectCustomerInfoTop(KeyWord, 100);
            }
            if (model113.Columns.Count < 1)
            {
                foreach (DataColumn dataColumn in dt.Columns)
                {
                    model113.Columns.Add(dataColumn.ColumnName);
                }
            }

            foreach (DataRow dataRow in dt.Rows)
            {
                // Rows are copied by position, so the result's column order must match the columns
                // model113 got from its first table.
                if(dataRow.ItemArray!=null)
                model113.Rows.Add(dataRow.ItemArray);
            }
        }

        private void Text_change(object sender, EventArgs e)
        {
            // Marks that a field changed since the address or logistics box was entered.
            // Txt_shrdz_Leave checks this flag.
            isChange = true;
            // Spaces are stripped from every text copied into the model.
            modelt0404.AC0020 = Txt_shrshr.Text.Replace(" ", "");
            modelt0404.EC0514 = Txt_shrsj.Text.Replace(" ", "");
            modelt0404.EC0141 = Txt_shrdh.Text.Replace(" ", "");
            if (Txt_shrshss.SelectedValue != null)
            {
                modelt0404.ED1000 = Txt_shrshss.SelectedValue.ToString();
            }
            modelt0404.EC0142 = Txt_shrdz.Text.Replace(" ", "");
            modelt0404.EC0516 = Txt_shryb.Text.Replace(" ", "");
            if (Txt_shrpswl.SelectedValue != null)
            {
                // If SelectedValue is still a whole row and not a column value, its ToString gives
                // the type name, which this Replace turns into "".
                modelt0404.AD0006 = Txt_shrpswl.SelectedValue.ToString().Replace("System.Data.DataRowView","");
            }
            else { modelt0404.AD0006 = ""; }
            if (Txt_shrssdp.SelectedValue == null)
            {
                modelt0404.AD0527 = "";
                // Setting SelectedIndex raises SelectedIndexChanged, which is wired to this
                // method, so it re-enters once and stores the first store's value. The outer call
                // then stores it again below.
                if(Txt_shrssdp.Items.Count>0)
                    Txt_shrssdp.SelectedIndex = 0;
            }
            if (Txt_shrssdp.SelectedValue != null)
                modelt0404.AD0527 = Txt_shrssdp.SelectedValue.ToString();
            modelt0404.AB0008 = Chk_shrdxtz.Checked;

            if (OperaChangedab0008 != null)
            {
                OperaChangedab0008();
            }
        }

        private void Txt_shrmjid_TextChanged(object sender, EventArgs e)
        {
            //如果买家ID有改变，则类别和等级为空
            this.Txt_shrlx.Text = "";
            // Changing the buyer ID invalidates any customer picked earlier, so the grade and
            // category codes used for pricing are cleared as well.
            this.Txt_shrkhdj.Text = "";

            modelt0404.TC0348 = "";
            modelt0404.EC0151 = "";

            modelt0404.AC0543 = this.Txt_shrmjid.Text;
        }

        //根据客户等级，产品默认等级价格,产品折扣价，更改产品T0408金额
        private void UpdateT0408Price()
        {
            // Recalculates product prices from the customer grade now held in modelt0404, then
            // notifies listeners so totals can refresh.
            WFPUSER_T0304LocalhostBLL bll = new WFPUSER_T0304LocalhostBLL(modelt0404);
            bll.CalculateProductGradePrice();

            if (OperaChangedab0008 != null)
            {
                OperaChangedab0008();
            }
        }

        private void Txt_fxsbz_TextChanged(object sender, EventArgs e)
        {
            // The memo and tag boxes write to the model directly and do not raise
            // OperaChangedab0008.
            modelt0404.AC0551 = this.Txt_fxsbz.Text;
        }

        private void memoEdit1_TextChanged(object sender, EventArgs e)
        {
            modelt0404.AC0580 = this.txtBianQian.Text;
        }

        string KeyWord = "";
        private void txtKeyWord_TextChanged(object sender, EventArgs e)
        {
            KeyWord = txtKeyWord.Text;
        }

        bool isChange = false;
        /// <summary>
        /// 根据收货地址计算物流运费
        /// </summary>
        private void Txt_shrdz_Leave(object sender, EventArgs e)
        {
            // Freight is recalculated only if some field went through Text_change while focus was
            // in the address or logistics box, and only when the address is not empty.
            if (isChange) {
                if (Txt_shrdz.Text != "")
                {
                    // The helper form is used only for its CalculateFreight call and is never
                    // shown.
                    OrderEntryOrderToGenerateAidForm f = new OrderEntryOrderToGenerateAidForm(modelt0404,false);
                    f.CalculateFreight(null);
                    if (UpdateYFed != null)
                    {
                        UpdateYFed();
                    }
                }
            }
        }

        private void Txt_shrdz_Enter(object sender, EventArgs e)
        {
            // Entering the address or logistics box resets the flag, so merely passing through the
            // box does not trigger a freight recalculation.
            isChange = false;
        }
    }
}
