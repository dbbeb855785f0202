namespace PelnoTix
{
    partial class PosOrder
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
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.panelInfo = new DevExpress.XtraEditors.PanelControl();
            this.ddlYWY = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Ddl_kxc = new TALVENO.Controls.C_GridLookUpEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.Txt_shrssdp = new System.Windows.Forms.ComboBox();
            this.Txt_shrpswl = new System.Windows.Forms.ComboBox();
            this.Lbl_shrpswl = new DevExpress.XtraEditors.LabelControl();
            this.Lbl_shrssdp = new DevExpress.XtraEditors.LabelControl();
            this.Txt_shrgjz = new TALVENO.Controls.C_GridLookUpEdit();
            this.c_GridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.btnUpdateDataSource = new DevExpress.XtraEditors.SimpleButton();
            this.btnGetPay = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.txtKeyWord = new DevExpress.XtraEditors.TextEdit();
            this.lblAM0002 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.lblAM0001 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.lblObjjc = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.lblEC0150 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.lblEC0151 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.lblTime = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.lblLoginUser = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.posShoppingCar1 = new PelnoTix.ZENDAZOUserControl.PosShoppingCar();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelInfo)).BeginInit();
            this.panelInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ddl_kxc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_shrgjz.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_GridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKeyWord.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // splitterControl1
            // 
            this.splitterControl1.Location = new System.Drawing.Point(0, 0);
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.Size = new System.Drawing.Size(5, 357);
            this.splitterControl1.TabIndex = 0;
            this.splitterControl1.TabStop = false;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.posShoppingCar1);
            this.splitContainerControl1.Panel1.Controls.Add(this.splitterControl1);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.panelInfo);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(1008, 550);
            this.splitContainerControl1.SplitterPosition = 357;
            this.splitContainerControl1.TabIndex = 2;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // panelInfo
            // 
            this.panelInfo.Controls.Add(this.ddlYWY);
            this.panelInfo.Controls.Add(this.label1);
            this.panelInfo.Controls.Add(this.Ddl_kxc);
            this.panelInfo.Controls.Add(this.Txt_shrssdp);
            this.panelInfo.Controls.Add(this.Txt_shrpswl);
            this.panelInfo.Controls.Add(this.Lbl_shrpswl);
            this.panelInfo.Controls.Add(this.Lbl_shrssdp);
            this.panelInfo.Controls.Add(this.Txt_shrgjz);
            this.panelInfo.Controls.Add(this.labelControl2);
            this.panelInfo.Controls.Add(this.simpleButton3);
            this.panelInfo.Controls.Add(this.btnUpdateDataSource);
            this.panelInfo.Controls.Add(this.btnGetPay);
            this.panelInfo.Controls.Add(this.simpleButton1);
            this.panelInfo.Controls.Add(this.labelControl17);
            this.panelInfo.Controls.Add(this.txtKeyWord);
            this.panelInfo.Controls.Add(this.lblAM0002);
            this.panelInfo.Controls.Add(this.labelControl15);
            this.panelInfo.Controls.Add(this.lblAM0001);
            this.panelInfo.Controls.Add(this.labelControl13);
            this.panelInfo.Controls.Add(this.lblObjjc);
            this.panelInfo.Controls.Add(this.labelControl11);
            this.panelInfo.Controls.Add(this.lblEC0150);
            this.panelInfo.Controls.Add(this.labelControl9);
            this.panelInfo.Controls.Add(this.lblEC0151);
            this.panelInfo.Controls.Add(this.labelControl7);
            this.panelInfo.Controls.Add(this.labelControl5);
            this.panelInfo.Controls.Add(this.lblTime);
            this.panelInfo.Controls.Add(this.labelControl3);
            this.panelInfo.Controls.Add(this.lblLoginUser);
            this.panelInfo.Controls.Add(this.labelControl1);
            this.panelInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelInfo.Location = new System.Drawing.Point(0, 0);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(1008, 188);
            this.panelInfo.TabIndex = 0;
            // 
            // ddlYWY
            // 
            this.ddlYWY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlYWY.FormattingEnabled = true;
            this.ddlYWY.Location = new System.Drawing.Point(556, 14);
            this.ddlYWY.Name = "ddlYWY";
            this.ddlYWY.Size = new System.Drawing.Size(121, 20);
            this.ddlYWY.TabIndex = 33;
            this.ddlYWY.SelectionChangeCommitted += new System.EventHandler(this.ddlYWY_SelectionChangeCommitted);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(509, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 32;
            this.label1.Text = "业务员";
            // 
            // Ddl_kxc
            // 
            this.Ddl_kxc.DataSource = null;
            this.Ddl_kxc.DisplayMember = null;
            this.Ddl_kxc.EditValue = "";
            this.Ddl_kxc.Isdefault = true;
            this.Ddl_kxc.Location = new System.Drawing.Point(216, 13);
            this.Ddl_kxc.Name = "Ddl_kxc";
            this.Ddl_kxc.Properties.AutoComplete = false;
            this.Ddl_kxc.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.Ddl_kxc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down)});
            this.Ddl_kxc.Properties.NullText = "";
            this.Ddl_kxc.Properties.View = this.gridView1;
            this.Ddl_kxc.Serchfield = null;
            this.Ddl_kxc.Size = new System.Drawing.Size(100, 21);
            this.Ddl_kxc.TabIndex = 31;
            this.Ddl_kxc.EditValueChanged += new System.EventHandler(this.Ddl_kxc_EditValueChanged);
            // 
            // gridView1
            // 
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowAutoFilterRow = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // Txt_shrssdp
            // 
            this.Txt_shrssdp.BackColor = System.Drawing.Color.White;
            this.Txt_shrssdp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Txt_shrssdp.ForeColor = System.Drawing.Color.Black;
            this.Txt_shrssdp.FormattingEnabled = true;
            this.Txt_shrssdp.IntegralHeight = false;
            this.Txt_shrssdp.Items.AddRange(new object[] {
            "111",
            "1",
            "1",
            "",
            "1",
            "1",
            "1",
            "1",
            "1",
            "1",
            "1",
            "1",
            "1"});
            this.Txt_shrssdp.Location = new System.Drawing.Point(391, 13);
            this.Txt_shrssdp.Name = "Txt_shrssdp";
            this.Txt_shrssdp.Size = new System.Drawing.Size(100, 20);
            this.Txt_shrssdp.TabIndex = 29;
            // 
            // Txt_shrpswl
            // 
            this.Txt_shrpswl.BackColor = System.Drawing.Color.White;
            this.Txt_shrpswl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Txt_shrpswl.ForeColor = System.Drawing.Color.Black;
            this.Txt_shrpswl.FormattingEnabled = true;
            this.Txt_shrpswl.IntegralHeight = false;
            this.Txt_shrpswl.Items.AddRange(new object[] {
            "111",
            "1",
            "1",
            "",
            "1",
            "1",
            "1",
            "1",
            "1",
            "1",
            "1",
            "1",
            "1"});
            this.Txt_shrpswl.Location = new System.Drawing.Point(885, 93);
            this.Txt_shrpswl.Name = "Txt_shrpswl";
            this.Txt_shrpswl.Size = new System.Drawing.Size(100, 20);
            this.Txt_shrpswl.TabIndex = 28;
            this.Txt_shrpswl.Visible = false;
            // 
            // Lbl_shrpswl
            // 
            this.Lbl_shrpswl.Location = new System.Drawing.Point(831, 99);
            this.Lbl_shrpswl.Name = "Lbl_shrpswl";
            this.Lbl_shrpswl.Size = new System.Drawing.Size(48, 14);
            this.Lbl_shrpswl.TabIndex = 26;
            this.Lbl_shrpswl.Text = "派送物流";
            this.Lbl_shrpswl.Visible = false;
            // 
            // Lbl_shrssdp
            // 
            this.Lbl_shrssdp.Location = new System.Drawing.Point(337, 16);
            this.Lbl_shrssdp.Name = "Lbl_shrssdp";
            this.Lbl_shrssdp.Size = new System.Drawing.Size(48, 14);
            this.Lbl_shrssdp.TabIndex = 27;
            this.Lbl_shrssdp.Text = "所属店铺";
            // 
            // Txt_shrgjz
            // 
            this.Txt_shrgjz.DataSource = null;
            this.Txt_shrgjz.DisplayMember = null;
            this.Txt_shrgjz.EditValue = "";
            this.Txt_shrgjz.Isdefault = false;
            this.Txt_shrgjz.Location = new System.Drawing.Point(79, 92);
            this.Txt_shrgjz.Name = "Txt_shrgjz";
            this.Txt_shrgjz.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.Txt_shrgjz.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down)});
            this.Txt_shrgjz.Properties.NullText = "[EditValue is null]";
            this.Txt_shrgjz.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.Txt_shrgjz.Properties.View = this.c_GridLookUpEdit1View;
            this.Txt_shrgjz.Serchfield = null;
            this.Txt_shrgjz.Size = new System.Drawing.Size(150, 21);
            this.Txt_shrgjz.TabIndex = 25;
            this.Txt_shrgjz.EditDataLookup += new TALVENO.Controls.C_GridLookUpEdit.EditDataChanging(this.Txt_shrgjz_EditDataLookup);
            this.Txt_shrgjz.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.Txt_shrgjz_EditValueChanging);
            // 
            // c_GridLookUpEdit1View
            // 
            this.c_GridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.c_GridLookUpEdit1View.Name = "c_GridLookUpEdit1View";
            this.c_GridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.c_GridLookUpEdit1View.OptionsView.ShowAutoFilterRow = true;
            this.c_GridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(13, 95);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 23;
            this.labelControl2.Text = "客户关键字";
            // 
            // simpleButton3
            // 
            this.simpleButton3.Location = new System.Drawing.Point(908, 48);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(77, 27);
            this.simpleButton3.TabIndex = 21;
            this.simpleButton3.Text = "优化本地库";
            this.simpleButton3.Visible = false;
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // btnUpdateDataSource
            // 
            this.btnUpdateDataSource.Location = new System.Drawing.Point(908, 15);
            this.btnUpdateDataSource.Name = "btnUpdateDataSource";
            this.btnUpdateDataSource.Size = new System.Drawing.Size(77, 27);
            this.btnUpdateDataSource.TabIndex = 20;
            this.btnUpdateDataSource.Text = "更新数据源";
            this.btnUpdateDataSource.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // btnGetPay
            // 
            this.btnGetPay.Location = new System.Drawing.Point(347, 118);
            this.btnGetPay.Name = "btnGetPay";
            this.btnGetPay.Size = new System.Drawing.Size(75, 33);
            this.btnGetPay.TabIndex = 19;
            this.btnGetPay.Text = "收款";
            this.btnGetPay.Click += new System.EventHandler(this.btnGetPay_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(240, 123);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(75, 23);
            this.simpleButton1.TabIndex = 18;
            this.simpleButton1.Text = "搜产品";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // labelControl17
            // 
            this.labelControl17.Location = new System.Drawing.Point(13, 126);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(60, 14);
            this.labelControl17.TabIndex = 17;
            this.labelControl17.Text = "产品关键字";
            // 
            // txtKeyWord
            // 
            this.txtKeyWord.Location = new System.Drawing.Point(79, 123);
            this.txtKeyWord.Name = "txtKeyWord";
            this.txtKeyWord.Size = new System.Drawing.Size(150, 21);
            this.txtKeyWord.TabIndex = 16;
            this.txtKeyWord.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtKeyWord_KeyPress);
            // 
            // lblAM0002
            // 
            this.lblAM0002.Location = new System.Drawing.Point(570, 54);
            this.lblAM0002.Name = "lblAM0002";
            this.lblAM0002.Size = new System.Drawing.Size(7, 14);
            this.lblAM0002.TabIndex = 15;
            this.lblAM0002.Text = "0";
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(492, 53);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(72, 14);
            this.labelControl15.TabIndex = 14;
            this.labelControl15.Text = "预付款余额：";
            // 
            // lblAM0001
            // 
            this.lblAM0001.Location = new System.Drawing.Point(425, 54);
            this.lblAM0001.Name = "lblAM0001";
            this.lblAM0001.Size = new System.Drawing.Size(60, 14);
            this.lblAM0001.TabIndex = 13;
            this.lblAM0001.Text = "系统管理员";
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(394, 54);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(28, 14);
            this.labelControl13.TabIndex = 12;
            this.labelControl13.Text = "积分:";
            // 
            // lblObjjc
            // 
            this.lblObjjc.Location = new System.Drawing.Point(340, 54);
            this.lblObjjc.Name = "lblObjjc";
            this.lblObjjc.Size = new System.Drawing.Size(48, 14);
            this.lblObjjc.TabIndex = 11;
            this.lblObjjc.Text = "普通买家";
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(285, 54);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(52, 14);
            this.labelControl11.TabIndex = 10;
            this.labelControl11.Text = "客户等级:";
            // 
            // lblEC0150
            // 
            this.lblEC0150.Location = new System.Drawing.Point(217, 53);
            this.lblEC0150.Name = "lblEC0150";
            this.lblEC0150.Size = new System.Drawing.Size(60, 14);
            this.lblEC0150.TabIndex = 9;
            this.lblEC0150.Text = "系统管理员";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(162, 54);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(52, 14);
            this.labelControl9.TabIndex = 8;
            this.labelControl9.Text = "客户名称:";
            // 
            // lblEC0151
            // 
            this.lblEC0151.Location = new System.Drawing.Point(68, 54);
            this.lblEC0151.Name = "lblEC0151";
            this.lblEC0151.Size = new System.Drawing.Size(60, 14);
            this.lblEC0151.TabIndex = 7;
            this.lblEC0151.Text = "系统管理员";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(13, 54);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(52, 14);
            this.labelControl7.TabIndex = 6;
            this.labelControl7.Text = "客户编号:";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(162, 15);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(48, 14);
            this.labelControl5.TabIndex = 4;
            this.labelControl5.Text = "下单库房";
            // 
            // lblTime
            // 
            this.lblTime.Location = new System.Drawing.Point(743, 19);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(57, 14);
            this.lblTime.TabIndex = 3;
            this.lblTime.Text = "2011-8-31";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(712, 19);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(24, 14);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "时间";
            // 
            // lblLoginUser
            // 
            this.lblLoginUser.Location = new System.Drawing.Point(68, 15);
            this.lblLoginUser.Name = "lblLoginUser";
            this.lblLoginUser.Size = new System.Drawing.Size(60, 14);
            this.lblLoginUser.TabIndex = 1;
            this.lblLoginUser.Text = "系统管理员";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(13, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(48, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "操作人员";
            // 
            // posShoppingCar1
            // 
            this.posShoppingCar1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.posShoppingCar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.posShoppingCar1.Location = new System.Drawing.Point(5, 0);
            this.posShoppingCar1.Name = "posShoppingCar1";
            this.posShoppingCar1.Size = new System.Drawing.Size(1003, 357);
            this.posShoppingCar1.TabIndex = 0;
            // 
            // PosOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 550);
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "PosOrder";
            this.Text = "Pos管理";
            this.Load += new System.EventHandler(this.PosOrder_Load);
            this.Shown += new System.EventHandler(this.PosOrder_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelInfo)).EndInit();
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ddl_kxc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_shrgjz.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_GridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKeyWord.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public DevExpress.XtraEditors.SplitterControl splitterControl1;
        public PelnoTix.ZENDAZOUserControl.PosShoppingCar posShoppingCar1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.PanelControl panelInfo;
        private DevExpress.XtraEditors.SimpleButton btnGetPay;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.TextEdit txtKeyWord;
        private DevExpress.XtraEditors.LabelControl lblAM0002;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.LabelControl lblAM0001;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl lblObjjc;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl lblEC0150;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl lblEC0151;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl lblTime;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl lblLoginUser;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnUpdateDataSource;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private TALVENO.Controls.C_GridLookUpEdit Txt_shrgjz;
        private DevExpress.XtraGrid.Views.Grid.GridView c_GridLookUpEdit1View;
        private System.Windows.Forms.ComboBox Txt_shrssdp;
        private System.Windows.Forms.ComboBox Txt_shrpswl;
        private DevExpress.XtraEditors.LabelControl Lbl_shrpswl;
        private DevExpress.XtraEditors.LabelControl Lbl_shrssdp;
        private TALVENO.Controls.C_GridLookUpEdit Ddl_kxc;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.ComboBox ddlYWY;
        private System.Windows.Forms.Label label1;
    }
}
