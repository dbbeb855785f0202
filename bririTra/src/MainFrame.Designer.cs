namespace bririTra
{
    partial class MainFrame
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrame));
            this.com_imgList = new System.Windows.Forms.ImageList(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.deF_SplitContainer2 = new bririTra.DEF_Control.DEF_SplitContainer();
            this.tool1_gridview_trade = new bririTra.DEF_Control.DEF_DataGridView();
            this.订单编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column31 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tool1_txt_seller_nick = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tool1_txt_tid = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.tool1_ddl_shopname = new System.Windows.Forms.ToolStripComboBox();
            this.tool1_btn_IsImport = new System.Windows.Forms.ToolStripButton();
            this.tool1_btn_Search = new System.Windows.Forms.ToolStripButton();
            this.tool1_gridview_tradeinfo = new bririTra.DEF_Control.DEF_DataGridView();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tool2_gridview_goodslist = new bririTra.DEF_Control.DEF_DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column28 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column29 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.选择ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.全选ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.反选ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.取消选择ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.tool2_ddl_ShopName = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel5 = new System.Windows.Forms.ToolStripLabel();
            this.tool2_ddl_GoodState = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel6 = new System.Windows.Forms.ToolStripLabel();
            this.tool2_txt_Sku = new System.Windows.Forms.ToolStripTextBox();
            this.tool2_btn_Search = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tool2_btn_downGood = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tool2_btn_updateGood = new System.Windows.Forms.ToolStripButton();
            this.tool2_btn_delisting = new System.Windows.Forms.ToolStripButton();
            this.tool2_btn_listing = new System.Windows.Forms.ToolStripButton();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.deF_DataGridView1 = new bririTra.DEF_Control.DEF_DataGridView();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel7 = new System.Windows.Forms.ToolStripLabel();
            this.tool3_ddl_ShopName = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel10 = new System.Windows.Forms.ToolStripLabel();
            this.tool3_ddl_TimeSplit = new System.Windows.Forms.ToolStripComboBox();
            this.tool3_ddl_SelDaytime = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tool3_btn_LoadOrder = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.com_richTB_Mess = new System.Windows.Forms.RichTextBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.清空ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deF_SplitContainer1 = new bririTra.DEF_Control.DEF_SplitContainer();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.deF_SplitContainer2.Panel1.SuspendLayout();
            this.deF_SplitContainer2.Panel2.SuspendLayout();
            this.deF_SplitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tool1_gridview_trade)).BeginInit();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tool1_gridview_tradeinfo)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tool2_gridview_goodslist)).BeginInit();
            this.contextMenuStrip2.SuspendLayout();
            this.ToolStrip2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deF_DataGridView1)).BeginInit();
            this.toolStrip3.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.deF_SplitContainer1.Panel1.SuspendLayout();
            this.deF_SplitContainer1.Panel2.SuspendLayout();
            this.deF_SplitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // com_imgList
            // 
            this.com_imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("com_imgList.ImageStream")));
            this.com_imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.com_imgList.Images.SetKeyName(0, "checked");
            this.com_imgList.Images.SetKeyName(1, "h04");
            this.com_imgList.Images.SetKeyName(2, "h06");
            this.com_imgList.Images.SetKeyName(3, "search");
            this.com_imgList.Images.SetKeyName(4, "unchecked");
            this.com_imgList.Images.SetKeyName(5, "z15");
            this.com_imgList.Images.SetKeyName(6, "z16");
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1134, 408);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.deF_SplitContainer2);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1126, 382);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "客服查单";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // deF_SplitContainer2
            // 
            this.deF_SplitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deF_SplitContainer2.Location = new System.Drawing.Point(3, 3);
            this.deF_SplitContainer2.Name = "deF_SplitContainer2";
            this.deF_SplitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.deF_SplitContainer2.Panel1.Controls.Add(this.tool1_gridview_trade);
            this.deF_SplitContainer2.Panel1.Controls.Add(this.toolStrip1);
            this.deF_SplitContainer2.Panel2.Controls.Add(this.tool1_gridview_tradeinfo);
            this.deF_SplitContainer2.Size = new System.Drawing.Size(1120, 376);
            this.deF_SplitContainer2.SplitterDistance = 254;
            this.deF_SplitContainer2.TabIndex = 0;
            // 
            // tool1_gridview_trade
            // 
            this.tool1_gridview_trade.AllowUserToAddRows = false;
            this.tool1_gridview_trade.AllowUserToDeleteRows = false;
            this.tool1_gridview_trade.AllowUserToOrderColumns = true;
            this.tool1_gridview_trade.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tool1_gridview_trade.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.订单编号,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column7,
            this.Column8,
            this.Column9,
            this.Column31});
            this.tool1_gridview_trade.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tool1_gridview_trade.Location = new System.Drawing.Point(0, 25);
            this.tool1_gridview_trade.Name = "tool1_gridview_trade";
            this.tool1_gridview_trade.RowTemplate.Height = 23;
            this.tool1_gridview_trade.Size = new System.Drawing.Size(1120, 229);
            this.tool1_gridview_trade.TabIndex = 1;
            this.tool1_gridview_trade.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tool1_gridview_trade_CellContentClick);
            // 
            // 订单编号
            // 
            this.订单编号.DataPropertyName = "订单编号";
            this.订单编号.HeaderText = "订单编号";
            this.订单编号.Name = "订单编号";
            this.订单编号.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "买家会员名";
            this.Column2.HeaderText = "买家会员名";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "总金额";
            this.Column3.HeaderText = "总金额";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.DataPropertyName = "订单状态";
            this.Column4.HeaderText = "订单状态";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.DataPropertyName = "收货人姓名";
            this.Column5.HeaderText = "收货人姓名";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // Column6
            // 
            this.Column6.DataPropertyName = "收货地址";
            this.Column6.HeaderText = "收货地址";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            // 
            // Column7
            // 
            this.Column7.DataPropertyName = "联系手机";
            this.Column7.HeaderText = "联系手机";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            // 
            // Column8
            // 
            this.Column8.DataPropertyName = "订单创建时间";
            this.Column8.HeaderText = "订单创建时间";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            // 
            // Column9
            // 
            this.Column9.DataPropertyName = "买家留言";
            this.Column9.HeaderText = "买家留言";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            // 
            // Column31
            // 
            this.Column31.DataPropertyName = "订单备注";
            this.Column31.HeaderText = "客服备注";
            this.Column31.Name = "Column31";
            this.Column31.ReadOnly = true;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tool1_txt_seller_nick,
            this.toolStripLabel2,
            this.tool1_txt_tid,
            this.toolStripLabel3,
            this.tool1_ddl_shopname,
            this.tool1_btn_IsImport,
            this.tool1_btn_Search});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1120, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(45, 22);
            this.toolStripLabel1.Text = "买家ID";
            // 
            // tool1_txt_seller_nick
            // 
            this.tool1_txt_seller_nick.Name = "tool1_txt_seller_nick";
            this.tool1_txt_seller_nick.Size = new System.Drawing.Size(100, 25);
            // Mono lays a tool bar's text box out at its preferred width, which is 0 there.
            this.tool1_txt_seller_nick.TextBox.MinimumSize = new System.Drawing.Size(100, 0);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(56, 22);
            this.toolStripLabel2.Text = "订单编号";
            // 
            // tool1_txt_tid
            // 
            this.tool1_txt_tid.Name = "tool1_txt_tid";
            this.tool1_txt_tid.Size = new System.Drawing.Size(200, 25);
            this.tool1_txt_tid.TextBox.MinimumSize = new System.Drawing.Size(200, 0);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(56, 22);
            this.toolStripLabel3.Text = "店铺名称";
            // 
            // tool1_ddl_shopname
            // 
            this.tool1_ddl_shopname.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tool1_ddl_shopname.Name = "tool1_ddl_shopname";
            this.tool1_ddl_shopname.Size = new System.Drawing.Size(121, 25);
            // 
            // tool1_btn_IsImport
            // 
            this.tool1_btn_IsImport.CheckOnClick = true;
            this.tool1_btn_IsImport.Image = global::bririTra.Properties.Resources._unchecked;
            this.tool1_btn_IsImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool1_btn_IsImport.Name = "tool1_btn_IsImport";
            this.tool1_btn_IsImport.Size = new System.Drawing.Size(76, 22);
            this.tool1_btn_IsImport.Text = "直接导入";
            this.tool1_btn_IsImport.Click += new System.EventHandler(this.tool1_btn_IsImport_Click);
            // 
            // tool1_btn_Search
            // 
            this.tool1_btn_Search.Image = global::bririTra.Properties.Resources.search;
            this.tool1_btn_Search.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool1_btn_Search.Name = "tool1_btn_Search";
            this.tool1_btn_Search.Size = new System.Drawing.Size(76, 22);
            this.tool1_btn_Search.Text = "搜索订单";
            this.tool1_btn_Search.Click += new System.EventHandler(this.tool1_btn_Search_Click);
            // 
            // tool1_gridview_tradeinfo
            // 
            this.tool1_gridview_tradeinfo.AllowUserToAddRows = false;
            this.tool1_gridview_tradeinfo.AllowUserToDeleteRows = false;
            this.tool1_gridview_tradeinfo.AllowUserToOrderColumns = true;
            this.tool1_gridview_tradeinfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tool1_gridview_tradeinfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column10,
            this.Column11,
            this.Column12,
            this.Column13,
            this.Column14,
            this.Column15,
            this.Column16,
            this.Column17});
            this.tool1_gridview_tradeinfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tool1_gridview_tradeinfo.Location = new System.Drawing.Point(0, 0);
            this.tool1_gridview_tradeinfo.Name = "tool1_gridview_tradeinfo";
            this.tool1_gridview_tradeinfo.RowTemplate.Height = 23;
            this.tool1_gridview_tradeinfo.Size = new System.Drawing.Size(1120, 118);
            this.tool1_gridview_tradeinfo.TabIndex = 1;
            // 
            // Column10
            // 
            this.Column10.DataPropertyName = "标题";
            this.Column10.HeaderText = "标题";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            // 
            // Column11
            // 
            this.Column11.DataPropertyName = "单价";
            this.Column11.HeaderText = "单价";
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            // 
            // Column12
            // 
            this.Column12.DataPropertyName = "价格";
            this.Column12.HeaderText = "销售价";
            this.Column12.Name = "Column12";
            this.Column12.ReadOnly = true;
            // 
            // Column13
            // 
            this.Column13.DataPropertyName = "优惠金额";
            this.Column13.HeaderText = "优惠金额";
            this.Column13.Name = "Column13";
            this.Column13.ReadOnly = true;
            // 
            // Column14
            // 
            this.Column14.DataPropertyName = "购买数量";
            this.Column14.HeaderText = "购买数量";
            this.Column14.Name = "Column14";
            this.Column14.ReadOnly = true;
            // 
            // Column15
            // 
            this.Column15.DataPropertyName = "订单编号";
            this.Column15.HeaderText = "订单编号";
            this.Column15.Name = "Column15";
            this.Column15.ReadOnly = true;
            // 
            // Column16
            // 
            this.Column16.DataPropertyName = "外部系统编号";
            this.Column16.HeaderText = "外部系统编号";
            this.Column16.Name = "Column16";
            this.Column16.ReadOnly = true;
            // 
            // Column17
            // 
            this.Column17.DataPropertyName = "子订单编号";
            this.Column17.HeaderText = "子订单编号";
            this.Column17.Name = "Column17";
            this.Column17.ReadOnly = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.tool2_gridview_goodslist);
            this.tabPage2.Controls.Add(this.ToolStrip2);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1126, 382);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "商品上下架";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tool2_gridview_goodslist
            // 
            this.tool2_gridview_goodslist.AllowUserToAddRows = false;
            this.tool2_gridview_goodslist.AllowUserToDeleteRows = false;
            this.tool2_gridview_goodslist.AllowUserToOrderColumns = true;
            this.tool2_gridview_goodslist.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tool2_gridview_goodslist.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column18,
            this.Column19,
            this.Column20,
            this.Column21,
            this.Column22,
            this.Column23,
            this.Column24,
            this.Column25,
            this.Column26,
            this.Column27,
            this.Column28,
            this.Column29,
            this.Column30});
            this.tool2_gridview_goodslist.ContextMenuStrip = this.contextMenuStrip2;
            this.tool2_gridview_goodslist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tool2_gridview_goodslist.Location = new System.Drawing.Point(3, 28);
            this.tool2_gridview_goodslist.Name = "tool2_gridview_goodslist";
            this.tool2_gridview_goodslist.RowTemplate.Height = 23;
            this.tool2_gridview_goodslist.Size = new System.Drawing.Size(1120, 351);
            this.tool2_gridview_goodslist.TabIndex = 3;
            this.tool2_gridview_goodslist.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tool2_gridview_goodslist_MouseDown);
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "选择";
            this.Column1.HeaderText = "选择";
            this.Column1.Name = "Column1";
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Column18
            // 
            this.Column18.DataPropertyName = "品名";
            this.Column18.HeaderText = "品名";
            this.Column18.Name = "Column18";
            this.Column18.ReadOnly = true;
            // 
            // Column19
            // 
            this.Column19.DataPropertyName = "条形码";
            this.Column19.HeaderText = "条形码";
            this.Column19.Name = "Column19";
            this.Column19.ReadOnly = true;
            // 
            // Column20
            // 
            this.Column20.DataPropertyName = "图片库存";
            this.Column20.HeaderText = "图片库存";
            this.Column20.Name = "Column20";
            // 
            // Column21
            // 
            this.Column21.DataPropertyName = "网店产品名称";
            this.Column21.HeaderText = "网店产品名称";
            this.Column21.Name = "Column21";
            this.Column21.ReadOnly = true;
            // 
            // Column22
            // 
            this.Column22.DataPropertyName = "规格";
            this.Column22.HeaderText = "网店规格";
            this.Column22.Name = "Column22";
            this.Column22.ReadOnly = true;
            // 
            // Column23
            // 
            this.Column23.DataPropertyName = "上架日期";
            this.Column23.HeaderText = "上架日期";
            this.Column23.Name = "Column23";
            this.Column23.ReadOnly = true;
            // 
            // Column24
            // 
            this.Column24.DataPropertyName = "下架日期";
            this.Column24.HeaderText = "下架日期";
            this.Column24.Name = "Column24";
            this.Column24.ReadOnly = true;
            // 
            // Column25
            // 
            this.Column25.DataPropertyName = "网店数量";
            this.Column25.HeaderText = "网店数量";
            this.Column25.Name = "Column25";
            this.Column25.ReadOnly = true;
            // 
            // Column26
            // 
            this.Column26.DataPropertyName = "网店产品状态";
            this.Column26.HeaderText = "网店产品状态";
            this.Column26.Name = "Column26";
            this.Column26.ReadOnly = true;
            // 
            // Column27
            // 
            this.Column27.DataPropertyName = "状态比较";
            this.Column27.HeaderText = "状态比较";
            this.Column27.Name = "Column27";
            this.Column27.ReadOnly = true;
            // 
            // Column28
            // 
            this.Column28.DataPropertyName = "操作类型";
            this.Column28.HeaderText = "操作类型";
            this.Column28.Name = "Column28";
            this.Column28.ReadOnly = true;
            // 
            // Column29
            // 
            this.Column29.DataPropertyName = "操作结果";
            this.Column29.HeaderText = "操作结果";
            this.Column29.Name = "Column29";
            this.Column29.ReadOnly = true;
            // 
            // Column30
            // 
            this.Column30.DataPropertyName = "商品id";
            this.Column30.HeaderText = "商品id";
            this.Column30.Name = "Column30";
            this.Column30.ReadOnly = true;
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.选择ToolStripMenuItem,
            this.全选ToolStripMenuItem,
            this.反选ToolStripMenuItem,
            this.取消选择ToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(125, 92);
            // 
            // 选择ToolStripMenuItem
            // 
            this.选择ToolStripMenuItem.Name = "选择ToolStripMenuItem";
            this.选择ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.选择ToolStripMenuItem.Text = "选择";
            this.选择ToolStripMenuItem.Click += new System.EventHandler(this.选择ToolStripMenuItem_Click);
            // 
            // 全选ToolStripMenuItem
            // 
            this.全选ToolStripMenuItem.Name = "全选ToolStripMenuItem";
            this.全选ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.全选ToolStripMenuItem.Text = "全选";
            this.全选ToolStripMenuItem.Click += new System.EventHandler(this.全选ToolStripMenuItem_Click);
            // 
            // 反选ToolStripMenuItem
            // 
            this.反选ToolStripMenuItem.Name = "反选ToolStripMenuItem";
            this.反选ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.反选ToolStripMenuItem.Text = "反选";
            this.反选ToolStripMenuItem.Click += new System.EventHandler(this.反选ToolStripMenuItem_Click);
            // 
            // 取消选择ToolStripMenuItem
            // 
            this.取消选择ToolStripMenuItem.Name = "取消选择ToolStripMenuItem";
            this.取消选择ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.取消选择ToolStripMenuItem.Text = "取消选择";
            this.取消选择ToolStripMenuItem.Click += new System.EventHandler(this.取消选择ToolStripMenuItem_Click);
            // 
            // ToolStrip2
            // 
            this.ToolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel4,
            this.tool2_ddl_ShopName,
            this.toolStripLabel5,
            this.tool2_ddl_GoodState,
            this.toolStripLabel6,
            this.tool2_txt_Sku,
            this.tool2_btn_Search,
            this.toolStripSeparator1,
            this.tool2_btn_downGood,
            this.toolStripSeparator2,
            this.tool2_btn_updateGood,
            this.tool2_btn_delisting,
            this.tool2_btn_listing});
            this.ToolStrip2.Location = new System.Drawing.Point(3, 3);
            this.ToolStrip2.Name = "ToolStrip2";
            this.ToolStrip2.Size = new System.Drawing.Size(1120, 25);
            this.ToolStrip2.TabIndex = 2;
            this.ToolStrip2.Text = "toolStrip1";
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Size = new System.Drawing.Size(32, 22);
            this.toolStripLabel4.Text = "店铺";
            // 
            // tool2_ddl_ShopName
            // 
            this.tool2_ddl_ShopName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tool2_ddl_ShopName.Name = "tool2_ddl_ShopName";
            this.tool2_ddl_ShopName.Size = new System.Drawing.Size(200, 25);
            // 
            // toolStripLabel5
            // 
            this.toolStripLabel5.Name = "toolStripLabel5";
            this.toolStripLabel5.Size = new System.Drawing.Size(56, 22);
            this.toolStripLabel5.Text = "商品状态";
            // 
            // tool2_ddl_GoodState
            // 
            this.tool2_ddl_GoodState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tool2_ddl_GoodState.Items.AddRange(new object[] {
            "全部",
            "出售中",
            "仓库中"});
            this.tool2_ddl_GoodState.Name = "tool2_ddl_GoodState";
            this.tool2_ddl_GoodState.Size = new System.Drawing.Size(121, 25);
            // 
            // toolStripLabel6
            // 
            this.toolStripLabel6.Name = "toolStripLabel6";
            this.toolStripLabel6.Size = new System.Drawing.Size(44, 22);
            this.toolStripLabel6.Text = "条形码";
            // 
            // tool2_txt_Sku
            // 
            this.tool2_txt_Sku.Name = "tool2_txt_Sku";
            this.tool2_txt_Sku.Size = new System.Drawing.Size(100, 25);
            this.tool2_txt_Sku.TextBox.MinimumSize = new System.Drawing.Size(100, 0);
            // 
            // tool2_btn_Search
            // 
            this.tool2_btn_Search.Image = global::bririTra.Properties.Resources.search;
            this.tool2_btn_Search.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool2_btn_Search.Name = "tool2_btn_Search";
            this.tool2_btn_Search.Size = new System.Drawing.Size(52, 22);
            this.tool2_btn_Search.Text = "查询";
            this.tool2_btn_Search.Click += new System.EventHandler(this.tool2_btn_Search_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tool2_btn_downGood
            // 
            this.tool2_btn_downGood.Image = global::bririTra.Properties.Resources.execute;
            this.tool2_btn_downGood.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool2_btn_downGood.Name = "tool2_btn_downGood";
            this.tool2_btn_downGood.Size = new System.Drawing.Size(76, 22);
            this.tool2_btn_downGood.Text = "下载宝贝";
            this.tool2_btn_downGood.Click += new System.EventHandler(this.tool2_btn_downGood_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tool2_btn_updateGood
            // 
            this.tool2_btn_updateGood.Image = global::bririTra.Properties.Resources.modify;
            this.tool2_btn_updateGood.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool2_btn_updateGood.Name = "tool2_btn_updateGood";
            this.tool2_btn_updateGood.Size = new System.Drawing.Size(76, 22);
            this.tool2_btn_updateGood.Text = "更新宝贝";
            this.tool2_btn_updateGood.Click += new System.EventHandler(this.tool2_btn_updateGood_Click);
            // 
            // tool2_btn_delisting
            // 
            this.tool2_btn_delisting.Image = global::bririTra.Properties.Resources.down;
            this.tool2_btn_delisting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool2_btn_delisting.Name = "tool2_btn_delisting";
            this.tool2_btn_delisting.Size = new System.Drawing.Size(52, 22);
            this.tool2_btn_delisting.Text = "下架";
            this.tool2_btn_delisting.Click += new System.EventHandler(this.tool2_btn_delisting_Click);
            // 
            // tool2_btn_listing
            // 
            this.tool2_btn_listing.Image = global::bririTra.Properties.Resources.up;
            this.tool2_btn_listing.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool2_btn_listing.Name = "tool2_btn_listing";
            this.tool2_btn_listing.Size = new System.Drawing.Size(52, 22);
            this.tool2_btn_listing.Text = "上架";
            this.tool2_btn_listing.Click += new System.EventHandler(this.tool2_btn_listing_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.deF_DataGridView1);
            this.tabPage3.Controls.Add(this.toolStrip3);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(1126, 382);
            this.tabPage3.TabIndex = 3;
            this.tabPage3.Text = "同步订单";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // deF_DataGridView1
            // 
            this.deF_DataGridView1.AllowUserToAddRows = false;
            this.deF_DataGridView1.AllowUserToDeleteRows = false;
            this.deF_DataGridView1.AllowUserToOrderColumns = true;
            this.deF_DataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.deF_DataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deF_DataGridView1.Location = new System.Drawing.Point(0, 25);
            this.deF_DataGridView1.Name = "deF_DataGridView1";
            this.deF_DataGridView1.RowTemplate.Height = 23;
            this.deF_DataGridView1.Size = new System.Drawing.Size(1126, 357);
            this.deF_DataGridView1.TabIndex = 4;
            // 
            // toolStrip3
            // 
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel7,
            this.tool3_ddl_ShopName,
            this.toolStripLabel10,
            this.tool3_ddl_TimeSplit,
            this.tool3_ddl_SelDaytime,
            this.toolStripSeparator3,
            this.tool3_btn_LoadOrder,
            this.toolStripSeparator4});
            this.toolStrip3.Location = new System.Drawing.Point(0, 0);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(1126, 25);
            this.toolStrip3.TabIndex = 3;
            this.toolStrip3.Text = "toolStrip1";
            // 
            // toolStripLabel7
            // 
            this.toolStripLabel7.Name = "toolStripLabel7";
            this.toolStripLabel7.Size = new System.Drawing.Size(32, 22);
            this.toolStripLabel7.Text = "店铺";
            // 
            // tool3_ddl_ShopName
            // 
            this.tool3_ddl_ShopName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tool3_ddl_ShopName.Name = "tool3_ddl_ShopName";
            this.tool3_ddl_ShopName.Size = new System.Drawing.Size(250, 25);
            // 
            // toolStripLabel10
            // 
            this.toolStripLabel10.Name = "toolStripLabel10";
            this.toolStripLabel10.Size = new System.Drawing.Size(67, 22);
            this.toolStripLabel10.Text = "间隔:(分钟)";
            // 
            // tool3_ddl_TimeSplit
            // 
            this.tool3_ddl_TimeSplit.Items.AddRange(new object[] {
            "8",
            "9",
            "10",
            "12",
            "15",
            "18",
            "20",
            "25",
            "30"});
            this.tool3_ddl_TimeSplit.Name = "tool3_ddl_TimeSplit";
            this.tool3_ddl_TimeSplit.Size = new System.Drawing.Size(75, 25);
            this.tool3_ddl_TimeSplit.Text = "18";
            this.tool3_ddl_TimeSplit.TextChanged += new System.EventHandler(this.tool3_ddl_TimeSplit_TextChanged);
            // 
            // tool3_ddl_SelDaytime
            // 
            this.tool3_ddl_SelDaytime.Items.AddRange(new object[] {
            "0日(今日)",
            "1日前数据",
            "2日前数据",
            "3日前数据",
            "4日前数据",
            "5日前数据",
            "6日前数据",
            "7日前数据"});
            this.tool3_ddl_SelDaytime.Name = "tool3_ddl_SelDaytime";
            this.tool3_ddl_SelDaytime.Size = new System.Drawing.Size(140, 25);
            this.tool3_ddl_SelDaytime.Text = "0日(今日)";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tool3_btn_LoadOrder
            // 
            this.tool3_btn_LoadOrder.Image = global::bririTra.Properties.Resources.execute;
            this.tool3_btn_LoadOrder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool3_btn_LoadOrder.Name = "tool3_btn_LoadOrder";
            this.tool3_btn_LoadOrder.Size = new System.Drawing.Size(76, 22);
            this.tool3_btn_LoadOrder.Text = "同步订单";
            this.tool3_btn_LoadOrder.Click += new System.EventHandler(this.tool3_btn_LoadOrder_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // com_richTB_Mess
            // 
            this.com_richTB_Mess.ContextMenuStrip = this.contextMenuStrip1;
            this.com_richTB_Mess.Dock = System.Windows.Forms.DockStyle.Fill;
            this.com_richTB_Mess.Location = new System.Drawing.Point(0, 0);
            this.com_richTB_Mess.Name = "com_richTB_Mess";
            this.com_richTB_Mess.ReadOnly = true;
            this.com_richTB_Mess.Size = new System.Drawing.Size(1134, 85);
            this.com_richTB_Mess.TabIndex = 0;
            this.com_richTB_Mess.Text = "";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.清空ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(101, 26);
            // 
            // 清空ToolStripMenuItem
            // 
            this.清空ToolStripMenuItem.Name = "清空ToolStripMenuItem";
            this.清空ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.清空ToolStripMenuItem.Text = "清空";
            this.清空ToolStripMenuItem.Click += new System.EventHandler(this.清空ToolStripMenuItem_Click);
            // 
            // deF_SplitContainer1
            // 
            this.deF_SplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deF_SplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.deF_SplitContainer1.Name = "deF_SplitContainer1";
            this.deF_SplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.deF_SplitContainer1.Panel1.Controls.Add(this.tabControl1);
            this.deF_SplitContainer1.Panel2.Controls.Add(this.com_richTB_Mess);
            this.deF_SplitContainer1.Size = new System.Drawing.Size(1134, 497);
            this.deF_SplitContainer1.SplitterDistance = 408;
            this.deF_SplitContainer1.TabIndex = 0;
            // 
            // MainFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1134, 497);
            this.Controls.Add(this.deF_SplitContainer1);
            this.Name = "MainFrame";
            this.Text = "网店工具 ";
            this.Load += new System.EventHandler(this.MainFrameV2_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.deF_SplitContainer2.Panel1.ResumeLayout(false);
            this.deF_SplitContainer2.Panel1.PerformLayout();
            this.deF_SplitContainer2.Panel2.ResumeLayout(false);
            this.deF_SplitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tool1_gridview_trade)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tool1_gridview_tradeinfo)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tool2_gridview_goodslist)).EndInit();
            this.contextMenuStrip2.ResumeLayout(false);
            this.ToolStrip2.ResumeLayout(false);
            this.ToolStrip2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deF_DataGridView1)).EndInit();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.deF_SplitContainer1.Panel1.ResumeLayout(false);
            this.deF_SplitContainer1.Panel2.ResumeLayout(false);
            this.deF_SplitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ImageList com_imgList;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox tool1_txt_seller_nick;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripTextBox tool1_txt_tid;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripComboBox tool1_ddl_shopname;
        private System.Windows.Forms.ToolStripButton tool1_btn_IsImport;
        private System.Windows.Forms.ToolStripButton tool1_btn_Search;
        private System.Windows.Forms.TabPage tabPage2;
        private bririTra.DEF_Control.DEF_DataGridView tool1_gridview_tradeinfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column13;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column14;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column15;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column16;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column17;
        private System.Windows.Forms.RichTextBox com_richTB_Mess;
        private bririTra.DEF_Control.DEF_SplitContainer deF_SplitContainer1;
        private System.Windows.Forms.ToolStrip ToolStrip2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private System.Windows.Forms.ToolStripComboBox tool2_ddl_ShopName;
        private System.Windows.Forms.ToolStripLabel toolStripLabel5;
        private System.Windows.Forms.ToolStripComboBox tool2_ddl_GoodState;
        private System.Windows.Forms.ToolStripLabel toolStripLabel6;
        private System.Windows.Forms.ToolStripTextBox tool2_txt_Sku;
        private System.Windows.Forms.ToolStripButton tool2_btn_Search;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tool2_btn_downGood;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tool2_btn_updateGood;
        private System.Windows.Forms.ToolStripButton tool2_btn_delisting;
        private System.Windows.Forms.ToolStripButton tool2_btn_listing;
        private bririTra.DEF_Control.DEF_SplitContainer deF_SplitContainer2;
        private bririTra.DEF_Control.DEF_DataGridView tool2_gridview_goodslist;
        private bririTra.DEF_Control.DEF_DataGridView tool1_gridview_trade;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column18;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column19;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column20;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column21;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column22;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column23;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column24;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column25;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column26;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column27;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column28;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column29;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column30;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem 选择ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 全选ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 反选ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 取消选择ToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 清空ToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn 订单编号;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column31;
        private System.Windows.Forms.TabPage tabPage3;
        private bririTra.DEF_Control.DEF_DataGridView deF_DataGridView1;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel7;
        private System.Windows.Forms.ToolStripComboBox tool3_ddl_ShopName;
        private System.Windows.Forms.ToolStripLabel toolStripLabel10;
        private System.Windows.Forms.ToolStripComboBox tool3_ddl_TimeSplit;
        private System.Windows.Forms.ToolStripComboBox tool3_ddl_SelDaytime;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tool3_btn_LoadOrder;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    }
}
