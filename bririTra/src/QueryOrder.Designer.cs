using bririTra.DEF_Control;

namespace bririTra
{
    partial class QueryOrder
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueryOrder));
            this.panel_Bottom = new System.Windows.Forms.Panel();
            this.deF_SplitContainer1 = new bririTra.DEF_Control.DEF_SplitContainer();
            this.TV_ShopInfo = new bririTra.DEF_Control.DEF_TreeView();
            this.panel_Renlenor = new System.Windows.Forms.Panel();
            this.deF_SplitContainer2 = new bririTra.DEF_Control.DEF_SplitContainer();
            this.panel_Top = new System.Windows.Forms.Panel();
            this.deF_SplitContainer4 = new bririTra.DEF_Control.DEF_SplitContainer();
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
            this.com_richTB_Mess = new System.Windows.Forms.RichTextBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.清空ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.刷新店铺信息ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deF_SplitContainer3 = new bririTra.DEF_Control.DEF_SplitContainer();
            this.com_imgList = new System.Windows.Forms.ImageList(this.components);
            this.panel_Bottom.SuspendLayout();
            this.deF_SplitContainer1.Panel1.SuspendLayout();
            this.deF_SplitContainer1.Panel2.SuspendLayout();
            this.deF_SplitContainer1.SuspendLayout();
            this.panel_Renlenor.SuspendLayout();
            this.deF_SplitContainer2.Panel1.SuspendLayout();
            this.deF_SplitContainer2.Panel2.SuspendLayout();
            this.deF_SplitContainer2.SuspendLayout();
            this.panel_Top.SuspendLayout();
            this.deF_SplitContainer4.Panel1.SuspendLayout();
            this.deF_SplitContainer4.Panel2.SuspendLayout();
            this.deF_SplitContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tool1_gridview_trade)).BeginInit();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tool1_gridview_tradeinfo)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.deF_SplitContainer3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.deF_SplitContainer1);
            this.panel_Bottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Bottom.Location = new System.Drawing.Point(0, 0);
            this.panel_Bottom.Name = "panel_Bottom";
            this.panel_Bottom.Size = new System.Drawing.Size(1054, 444);
            this.panel_Bottom.TabIndex = 0;
            // 
            // deF_SplitContainer1
            // 
            this.deF_SplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deF_SplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.deF_SplitContainer1.Name = "deF_SplitContainer1";
            // 
            // deF_SplitContainer1.Panel1
            // 
            this.deF_SplitContainer1.Panel1.Controls.Add(this.TV_ShopInfo);
            // 
            // deF_SplitContainer1.Panel2
            // 
            this.deF_SplitContainer1.Panel2.Controls.Add(this.panel_Renlenor);
            this.deF_SplitContainer1.Size = new System.Drawing.Size(1054, 444);
            this.deF_SplitContainer1.SplitterDistance = 142;
            this.deF_SplitContainer1.TabIndex = 0;
            // 
            // TV_ShopInfo
            // 
            this.TV_ShopInfo.ContextMenuStrip = this.contextMenuStrip2;
            this.TV_ShopInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TV_ShopInfo.Location = new System.Drawing.Point(0, 0);
            this.TV_ShopInfo.Name = "TV_ShopInfo";
            this.TV_ShopInfo.Size = new System.Drawing.Size(142, 444);
            this.TV_ShopInfo.TabIndex = 0;
            // 
            // panel_Renlenor
            // 
            this.panel_Renlenor.Controls.Add(this.deF_SplitContainer2);
            this.panel_Renlenor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Renlenor.Location = new System.Drawing.Point(0, 0);
            this.panel_Renlenor.Name = "panel_Renlenor";
            this.panel_Renlenor.Size = new System.Drawing.Size(908, 444);
            this.panel_Renlenor.TabIndex = 0;
            // 
            // deF_SplitContainer2
            // 
            this.deF_SplitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deF_SplitContainer2.Location = new System.Drawing.Point(0, 0);
            this.deF_SplitContainer2.Name = "deF_SplitContainer2";
            this.deF_SplitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // deF_SplitContainer2.Panel1
            // 
            this.deF_SplitContainer2.Panel1.Controls.Add(this.panel_Top);
            // 
            // deF_SplitContainer2.Panel2
            // 
            this.deF_SplitContainer2.Panel2.Controls.Add(this.com_richTB_Mess);
            this.deF_SplitContainer2.Size = new System.Drawing.Size(908, 444);
            this.deF_SplitContainer2.SplitterDistance = 368;
            this.deF_SplitContainer2.TabIndex = 0;
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.deF_SplitContainer4);
            this.panel_Top.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Top.Location = new System.Drawing.Point(0, 0);
            this.panel_Top.Name = "panel_Top";
            this.panel_Top.Size = new System.Drawing.Size(908, 368);
            this.panel_Top.TabIndex = 0;
            // 
            // deF_SplitContainer4
            // 
            this.deF_SplitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deF_SplitContainer4.Location = new System.Drawing.Point(0, 0);
            this.deF_SplitContainer4.Name = "deF_SplitContainer4";
            this.deF_SplitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // deF_SplitContainer4.Panel1
            // 
            this.deF_SplitContainer4.Panel1.Controls.Add(this.tool1_gridview_trade);
            this.deF_SplitContainer4.Panel1.Controls.Add(this.toolStrip1);
            // 
            // deF_SplitContainer4.Panel2
            // 
            this.deF_SplitContainer4.Panel2.Controls.Add(this.tool1_gridview_tradeinfo);
            this.deF_SplitContainer4.Size = new System.Drawing.Size(908, 368);
            this.deF_SplitContainer4.SplitterDistance = 248;
            this.deF_SplitContainer4.TabIndex = 1;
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
            this.tool1_gridview_trade.Size = new System.Drawing.Size(908, 223);
            this.tool1_gridview_trade.TabIndex = 1;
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
            this.tool1_btn_IsImport,
            this.tool1_btn_Search});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(908, 25);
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
            this.tool1_gridview_tradeinfo.Size = new System.Drawing.Size(908, 116);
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
            // com_richTB_Mess
            // 
            this.com_richTB_Mess.ContextMenuStrip = this.contextMenuStrip1;
            this.com_richTB_Mess.Dock = System.Windows.Forms.DockStyle.Fill;
            this.com_richTB_Mess.Location = new System.Drawing.Point(0, 0);
            this.com_richTB_Mess.Name = "com_richTB_Mess";
            this.com_richTB_Mess.ReadOnly = true;
            this.com_richTB_Mess.Size = new System.Drawing.Size(908, 72);
            this.com_richTB_Mess.TabIndex = 1;
            this.com_richTB_Mess.Text = "";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.清空ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(153, 48);
            // 
            // 清空ToolStripMenuItem
            // 
            this.清空ToolStripMenuItem.Name = "清空ToolStripMenuItem";
            this.清空ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.清空ToolStripMenuItem.Text = "清空";
            this.清空ToolStripMenuItem.Click += new System.EventHandler(this.清空ToolStripMenuItem_Click);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.刷新店铺信息ToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip1";
            this.contextMenuStrip2.Size = new System.Drawing.Size(149, 26);
            // 
            // 刷新店铺信息ToolStripMenuItem
            // 
            this.刷新店铺信息ToolStripMenuItem.Name = "刷新店铺信息ToolStripMenuItem";
            this.刷新店铺信息ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.刷新店铺信息ToolStripMenuItem.Text = "刷新店铺信息";
            this.刷新店铺信息ToolStripMenuItem.Click += new System.EventHandler(this.刷新店铺信息ToolStripMenuItem_Click);
            // 
            // deF_SplitContainer3
            // 
            this.deF_SplitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deF_SplitContainer3.Location = new System.Drawing.Point(0, 0);
            this.deF_SplitContainer3.Name = "deF_SplitContainer3";
            this.deF_SplitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.deF_SplitContainer3.Size = new System.Drawing.Size(907, 302);
            this.deF_SplitContainer3.SplitterDistance = 187;
            this.deF_SplitContainer3.TabIndex = 0;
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
            // QueryOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1054, 444);
            this.Controls.Add(this.panel_Bottom);
            this.Name = "QueryOrder";
            this.Text = "QueryOrder";
            this.Load += new System.EventHandler(this.QueryOrder_Load);
            this.panel_Bottom.ResumeLayout(false);
            this.deF_SplitContainer1.Panel1.ResumeLayout(false);
            this.deF_SplitContainer1.Panel2.ResumeLayout(false);
            this.deF_SplitContainer1.ResumeLayout(false);
            this.panel_Renlenor.ResumeLayout(false);
            this.deF_SplitContainer2.Panel1.ResumeLayout(false);
            this.deF_SplitContainer2.Panel2.ResumeLayout(false);
            this.deF_SplitContainer2.ResumeLayout(false);
            this.panel_Top.ResumeLayout(false);
            this.deF_SplitContainer4.Panel1.ResumeLayout(false);
            this.deF_SplitContainer4.Panel1.PerformLayout();
            this.deF_SplitContainer4.Panel2.ResumeLayout(false);
            this.deF_SplitContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tool1_gridview_trade)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tool1_gridview_tradeinfo)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.deF_SplitContainer3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel_Bottom;
        private DEF_SplitContainer deF_SplitContainer1;
        private System.Windows.Forms.Panel panel_Renlenor;
        private DEF_SplitContainer deF_SplitContainer2;
        private DEF_SplitContainer deF_SplitContainer3;
        private System.Windows.Forms.Panel panel_Top;
        private DEF_SplitContainer deF_SplitContainer4;
        private DEF_DataGridView tool1_gridview_trade;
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
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox tool1_txt_seller_nick;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripTextBox tool1_txt_tid;
        private System.Windows.Forms.ToolStripButton tool1_btn_IsImport;
        private System.Windows.Forms.ToolStripButton tool1_btn_Search;
        private DEF_DataGridView tool1_gridview_tradeinfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column13;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column14;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column15;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column16;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column17;
        private System.Windows.Forms.RichTextBox com_richTB_Mess;
        private System.Windows.Forms.ImageList com_imgList;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 清空ToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem 刷新店铺信息ToolStripMenuItem;
        private DEF_TreeView TV_ShopInfo;


    }
}
