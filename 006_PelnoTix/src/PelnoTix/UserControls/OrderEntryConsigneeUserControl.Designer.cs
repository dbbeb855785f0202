namespace PelnoTix.UserControls
{
    partial class OrderEntryConsigneeUserControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.txtBianQian = new DevExpress.XtraEditors.MemoEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.Txt_fxsbz = new DevExpress.XtraEditors.MemoEdit();
            this.Lbl_memo = new DevExpress.XtraEditors.LabelControl();
            this.Txt_shrssdp = new System.Windows.Forms.ComboBox();
            this.Txt_shrpswl = new System.Windows.Forms.ComboBox();
            this.Txt_shrshss = new System.Windows.Forms.ComboBox();
            this.lblKeyWord = new DevExpress.XtraEditors.LabelControl();
            this.Chk_shrkfp = new DevExpress.XtraEditors.CheckEdit();
            this.Lbl_shrlx = new DevExpress.XtraEditors.LabelControl();
            this.Chk_shrdxtz = new DevExpress.XtraEditors.CheckEdit();
            this.Lbl_shrdz = new DevExpress.XtraEditors.LabelControl();
            this.Txt_shrmjid = new DevExpress.XtraEditors.TextEdit();
            this.Lbl_shrsj = new DevExpress.XtraEditors.LabelControl();
            this.Lbl_shryb = new DevExpress.XtraEditors.LabelControl();
            this.Lbl_shrshr = new DevExpress.XtraEditors.LabelControl();
            this.Lbl_shrdh = new DevExpress.XtraEditors.LabelControl();
            this.Txt_shrkhdj = new DevExpress.XtraEditors.TextEdit();
            this.Txt_shrshr = new DevExpress.XtraEditors.TextEdit();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.Lbl_shrdxtz = new DevExpress.XtraEditors.LabelControl();
            this.Lbl_shrkhdj = new DevExpress.XtraEditors.LabelControl();
            this.Txt_shrsjfx = new DevExpress.XtraEditors.TextEdit();
            this.Txt_shrdh = new DevExpress.XtraEditors.TextEdit();
            this.Lbl_shrhykh = new DevExpress.XtraEditors.LabelControl();
            this.Txt_shryb = new DevExpress.XtraEditors.TextEdit();
            this.Lbl_shrpswl = new DevExpress.XtraEditors.LabelControl();
            this.Txt_shrsj = new DevExpress.XtraEditors.TextEdit();
            this.Lbl_shrssdp = new DevExpress.XtraEditors.LabelControl();
            this.Txt_shrdz = new DevExpress.XtraEditors.TextEdit();
            this.Txt_shrhykh = new DevExpress.XtraEditors.TextEdit();
            this.Txt_shrlx = new DevExpress.XtraEditors.TextEdit();
            this.Lbl_shrmjid = new DevExpress.XtraEditors.LabelControl();
            this.Lbl_shrkfp = new DevExpress.XtraEditors.LabelControl();
            this.Lbl_fxssjfx = new DevExpress.XtraEditors.LabelControl();
            this.Lbl_shrshss = new DevExpress.XtraEditors.LabelControl();
            this.txtKeyWord = new TALVENO.Controls.C_GridLookUpEdit();
            this.c_GridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBianQian.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_fxsbz.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Chk_shrkfp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Chk_shrdxtz.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_shrmjid.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_shrkhdj.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_shrshr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_shrsjfx.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_shrdh.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_shryb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_shrsj.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_shrdz.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_shrhykh.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_shrlx.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKeyWord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_GridLookUpEdit1View)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.txtBianQian);
            this.groupControl2.Controls.Add(this.label1);
            this.groupControl2.Controls.Add(this.Txt_fxsbz);
            this.groupControl2.Controls.Add(this.Lbl_memo);
            this.groupControl2.Controls.Add(this.Txt_shrssdp);
            this.groupControl2.Controls.Add(this.Txt_shrpswl);
            this.groupControl2.Controls.Add(this.Txt_shrshss);
            this.groupControl2.Controls.Add(this.txtKeyWord);
            this.groupControl2.Controls.Add(this.lblKeyWord);
            this.groupControl2.Controls.Add(this.Chk_shrkfp);
            this.groupControl2.Controls.Add(this.Lbl_shrlx);
            this.groupControl2.Controls.Add(this.Chk_shrdxtz);
            this.groupControl2.Controls.Add(this.Lbl_shrdz);
            this.groupControl2.Controls.Add(this.Txt_shrmjid);
            this.groupControl2.Controls.Add(this.Lbl_shrsj);
            this.groupControl2.Controls.Add(this.Lbl_shryb);
            this.groupControl2.Controls.Add(this.Lbl_shrshr);
            this.groupControl2.Controls.Add(this.Lbl_shrdh);
            this.groupControl2.Controls.Add(this.Txt_shrkhdj);
            this.groupControl2.Controls.Add(this.Txt_shrshr);
            this.groupControl2.Controls.Add(this.simpleButton2);
            this.groupControl2.Controls.Add(this.Lbl_shrdxtz);
            this.groupControl2.Controls.Add(this.Lbl_shrkhdj);
            this.groupControl2.Controls.Add(this.Txt_shrsjfx);
            this.groupControl2.Controls.Add(this.Txt_shrdh);
            this.groupControl2.Controls.Add(this.Lbl_shrhykh);
            this.groupControl2.Controls.Add(this.Txt_shryb);
            this.groupControl2.Controls.Add(this.Lbl_shrpswl);
            this.groupControl2.Controls.Add(this.Txt_shrsj);
            this.groupControl2.Controls.Add(this.Lbl_shrssdp);
            this.groupControl2.Controls.Add(this.Txt_shrdz);
            this.groupControl2.Controls.Add(this.Txt_shrhykh);
            this.groupControl2.Controls.Add(this.Txt_shrlx);
            this.groupControl2.Controls.Add(this.Lbl_shrmjid);
            this.groupControl2.Controls.Add(this.Lbl_shrkfp);
            this.groupControl2.Controls.Add(this.Lbl_fxssjfx);
            this.groupControl2.Controls.Add(this.Lbl_shrshss);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl2.Location = new System.Drawing.Point(0, 0);
            this.groupControl2.Margin = new System.Windows.Forms.Padding(0);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(1110, 145);
            this.groupControl2.TabIndex = 4;
            this.groupControl2.Text = "收货人信息";
            this.groupControl2.UseDisabledStatePainter = false;
            // 
            // txtBianQian
            // 
            this.txtBianQian.EditValue = "";
            this.txtBianQian.Location = new System.Drawing.Point(918, 47);
            this.txtBianQian.Name = "txtBianQian";
            this.txtBianQian.Size = new System.Drawing.Size(175, 90);
            this.txtBianQian.TabIndex = 25;
            this.txtBianQian.TextChanged += new System.EventHandler(this.memoEdit1_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(921, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 24;
            this.label1.Text = "内部标签";
            // 
            // Txt_fxsbz
            // 
            this.Txt_fxsbz.EditValue = "";
            this.Txt_fxsbz.Location = new System.Drawing.Point(731, 47);
            this.Txt_fxsbz.Name = "Txt_fxsbz";
            this.Txt_fxsbz.Size = new System.Drawing.Size(175, 90);
            this.Txt_fxsbz.TabIndex = 23;
            this.Txt_fxsbz.TextChanged += new System.EventHandler(this.Txt_fxsbz_TextChanged);
            // 
            // Lbl_memo
            // 
            this.Lbl_memo.Location = new System.Drawing.Point(733, 30);
            this.Lbl_memo.Name = "Lbl_memo";
            this.Lbl_memo.Size = new System.Drawing.Size(48, 14);
            this.Lbl_memo.TabIndex = 22;
            this.Lbl_memo.Text = "备注说明";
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
            this.Txt_shrssdp.Location = new System.Drawing.Point(64, 114);
            this.Txt_shrssdp.Name = "Txt_shrssdp";
            this.Txt_shrssdp.Size = new System.Drawing.Size(100, 20);
            this.Txt_shrssdp.TabIndex = 21;
            this.Txt_shrssdp.SelectedIndexChanged += new System.EventHandler(this.Text_change);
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
            this.Txt_shrpswl.Location = new System.Drawing.Point(224, 113);
            this.Txt_shrpswl.Name = "Txt_shrpswl";
            this.Txt_shrpswl.Size = new System.Drawing.Size(100, 20);
            this.Txt_shrpswl.TabIndex = 20;
            this.Txt_shrpswl.SelectedIndexChanged += new System.EventHandler(this.Text_change);
            this.Txt_shrpswl.Enter += new System.EventHandler(this.Txt_shrdz_Enter);
            this.Txt_shrpswl.Leave += new System.EventHandler(this.Txt_shrdz_Leave);
            // 
            // Txt_shrshss
            // 
            this.Txt_shrshss.BackColor = System.Drawing.Color.White;
            this.Txt_shrshss.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Txt_shrshss.ForeColor = System.Drawing.Color.Black;
            this.Txt_shrshss.FormattingEnabled = true;
            this.Txt_shrshss.IntegralHeight = false;
            this.Txt_shrshss.Items.AddRange(new object[] {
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
            this.Txt_shrshss.Location = new System.Drawing.Point(64, 116);
            this.Txt_shrshss.Name = "Txt_shrshss";
            this.Txt_shrshss.Size = new System.Drawing.Size(100, 20);
            this.Txt_shrshss.TabIndex = 19;
            this.Txt_shrshss.Visible = false;
            this.Txt_shrshss.SelectedIndexChanged += new System.EventHandler(this.Text_change);
            // 
            // lblKeyWord
            // 
            this.lblKeyWord.Location = new System.Drawing.Point(182, 35);
            this.lblKeyWord.Name = "lblKeyWord";
            this.lblKeyWord.Size = new System.Drawing.Size(36, 14);
            this.lblKeyWord.TabIndex = 0;
            this.lblKeyWord.Text = "关键字";
            this.lblKeyWord.Visible = false;
            // 
            // Chk_shrkfp
            // 
            this.Chk_shrkfp.Location = new System.Drawing.Point(623, 59);
            this.Chk_shrkfp.Name = "Chk_shrkfp";
            this.Chk_shrkfp.Properties.Caption = "";
            this.Chk_shrkfp.Size = new System.Drawing.Size(16, 19);
            this.Chk_shrkfp.TabIndex = 2;
            this.Chk_shrkfp.CheckedChanged += new System.EventHandler(this.Txt_shrkfp_CheckedChanged);
            // 
            // Lbl_shrlx
            // 
            this.Lbl_shrlx.Location = new System.Drawing.Point(349, 30);
            this.Lbl_shrlx.Name = "Lbl_shrlx";
            this.Lbl_shrlx.Size = new System.Drawing.Size(24, 14);
            this.Lbl_shrlx.TabIndex = 0;
            this.Lbl_shrlx.Text = "类型";
            this.Lbl_shrlx.Visible = false;
            // 
            // Chk_shrdxtz
            // 
            this.Chk_shrdxtz.Location = new System.Drawing.Point(707, 58);
            this.Chk_shrdxtz.Name = "Chk_shrdxtz";
            this.Chk_shrdxtz.Properties.Caption = "";
            this.Chk_shrdxtz.Size = new System.Drawing.Size(16, 19);
            this.Chk_shrdxtz.TabIndex = 2;
            this.Chk_shrdxtz.CheckedChanged += new System.EventHandler(this.Text_change);
            // 
            // Lbl_shrdz
            // 
            this.Lbl_shrdz.Location = new System.Drawing.Point(327, 90);
            this.Lbl_shrdz.Name = "Lbl_shrdz";
            this.Lbl_shrdz.Size = new System.Drawing.Size(24, 14);
            this.Lbl_shrdz.TabIndex = 0;
            this.Lbl_shrdz.Text = "地址";
            // 
            // Txt_shrmjid
            // 
            this.Txt_shrmjid.Location = new System.Drawing.Point(64, 84);
            this.Txt_shrmjid.Name = "Txt_shrmjid";
            this.Txt_shrmjid.Size = new System.Drawing.Size(100, 21);
            this.Txt_shrmjid.TabIndex = 0;
            this.Txt_shrmjid.EditValueChanged += new System.EventHandler(this.Text_change);
            this.Txt_shrmjid.TextChanged += new System.EventHandler(this.Txt_shrmjid_TextChanged);
            // 
            // Lbl_shrsj
            // 
            this.Lbl_shrsj.Location = new System.Drawing.Point(329, 117);
            this.Lbl_shrsj.Name = "Lbl_shrsj";
            this.Lbl_shrsj.Size = new System.Drawing.Size(24, 14);
            this.Lbl_shrsj.TabIndex = 0;
            this.Lbl_shrsj.Text = "手机";
            // 
            // Lbl_shryb
            // 
            this.Lbl_shryb.Location = new System.Drawing.Point(624, 90);
            this.Lbl_shryb.Name = "Lbl_shryb";
            this.Lbl_shryb.Size = new System.Drawing.Size(24, 14);
            this.Lbl_shryb.TabIndex = 0;
            this.Lbl_shryb.Text = "邮编";
            // 
            // Lbl_shrshr
            // 
            this.Lbl_shrshr.Location = new System.Drawing.Point(182, 90);
            this.Lbl_shrshr.Name = "Lbl_shrshr";
            this.Lbl_shrshr.Size = new System.Drawing.Size(36, 14);
            this.Lbl_shrshr.TabIndex = 0;
            this.Lbl_shrshr.Text = "收货人";
            // 
            // Lbl_shrdh
            // 
            this.Lbl_shrdh.Location = new System.Drawing.Point(456, 116);
            this.Lbl_shrdh.Name = "Lbl_shrdh";
            this.Lbl_shrdh.Size = new System.Drawing.Size(24, 14);
            this.Lbl_shrdh.TabIndex = 0;
            this.Lbl_shrdh.Text = "电话";
            // 
            // Txt_shrkhdj
            // 
            this.Txt_shrkhdj.Enabled = false;
            this.Txt_shrkhdj.Location = new System.Drawing.Point(539, 29);
            this.Txt_shrkhdj.Name = "Txt_shrkhdj";
            this.Txt_shrkhdj.Size = new System.Drawing.Size(100, 21);
            this.Txt_shrkhdj.TabIndex = 0;
            this.Txt_shrkhdj.Visible = false;
            this.Txt_shrkhdj.EditValueChanged += new System.EventHandler(this.Text_change);
            this.Txt_shrkhdj.TextChanged += new System.EventHandler(this.Text_change);
            // 
            // Txt_shrshr
            // 
            this.Txt_shrshr.EditValue = "";
            this.Txt_shrshr.Location = new System.Drawing.Point(224, 87);
            this.Txt_shrshr.Name = "Txt_shrshr";
            this.Txt_shrshr.Size = new System.Drawing.Size(100, 21);
            this.Txt_shrshr.TabIndex = 0;
            this.Txt_shrshr.EditValueChanged += new System.EventHandler(this.Text_change);
            this.Txt_shrshr.TextChanged += new System.EventHandler(this.Text_change);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(492, 55);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(69, 23);
            this.simpleButton2.TabIndex = 1;
            this.simpleButton2.Text = "分析数据";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // Lbl_shrdxtz
            // 
            this.Lbl_shrdxtz.Location = new System.Drawing.Point(654, 61);
            this.Lbl_shrdxtz.Name = "Lbl_shrdxtz";
            this.Lbl_shrdxtz.Size = new System.Drawing.Size(48, 14);
            this.Lbl_shrdxtz.TabIndex = 0;
            this.Lbl_shrdxtz.Text = "短信通知";
            // 
            // Lbl_shrkhdj
            // 
            this.Lbl_shrkhdj.Location = new System.Drawing.Point(485, 30);
            this.Lbl_shrkhdj.Name = "Lbl_shrkhdj";
            this.Lbl_shrkhdj.Size = new System.Drawing.Size(48, 14);
            this.Lbl_shrkhdj.TabIndex = 0;
            this.Lbl_shrkhdj.Text = "客户等级";
            this.Lbl_shrkhdj.Visible = false;
            // 
            // Txt_shrsjfx
            // 
            this.Txt_shrsjfx.EditValue = "";
            this.Txt_shrsjfx.Location = new System.Drawing.Point(64, 57);
            this.Txt_shrsjfx.Name = "Txt_shrsjfx";
            this.Txt_shrsjfx.Size = new System.Drawing.Size(413, 21);
            this.Txt_shrsjfx.TabIndex = 0;
            this.Txt_shrsjfx.EditValueChanged += new System.EventHandler(this.Text_change);
            // 
            // Txt_shrdh
            // 
            this.Txt_shrdh.Location = new System.Drawing.Point(485, 113);
            this.Txt_shrdh.Name = "Txt_shrdh";
            this.Txt_shrdh.Size = new System.Drawing.Size(99, 21);
            this.Txt_shrdh.TabIndex = 0;
            this.Txt_shrdh.EditValueChanged += new System.EventHandler(this.Text_change);
            this.Txt_shrdh.TextChanged += new System.EventHandler(this.Text_change);
            // 
            // Lbl_shrhykh
            // 
            this.Lbl_shrhykh.Location = new System.Drawing.Point(9, 35);
            this.Lbl_shrhykh.Name = "Lbl_shrhykh";
            this.Lbl_shrhykh.Size = new System.Drawing.Size(48, 14);
            this.Lbl_shrhykh.TabIndex = 0;
            this.Lbl_shrhykh.Text = "会员卡号";
            // 
            // Txt_shryb
            // 
            this.Txt_shryb.Location = new System.Drawing.Point(654, 87);
            this.Txt_shryb.Name = "Txt_shryb";
            this.Txt_shryb.Size = new System.Drawing.Size(70, 21);
            this.Txt_shryb.TabIndex = 0;
            this.Txt_shryb.EditValueChanged += new System.EventHandler(this.Text_change);
            this.Txt_shryb.TextChanged += new System.EventHandler(this.Text_change);
            // 
            // Lbl_shrpswl
            // 
            this.Lbl_shrpswl.Location = new System.Drawing.Point(170, 114);
            this.Lbl_shrpswl.Name = "Lbl_shrpswl";
            this.Lbl_shrpswl.Size = new System.Drawing.Size(48, 14);
            this.Lbl_shrpswl.TabIndex = 0;
            this.Lbl_shrpswl.Text = "派送物流";
            // 
            // Txt_shrsj
            // 
            this.Txt_shrsj.EditValue = "";
            this.Txt_shrsj.Location = new System.Drawing.Point(359, 114);
            this.Txt_shrsj.Name = "Txt_shrsj";
            this.Txt_shrsj.Size = new System.Drawing.Size(83, 21);
            this.Txt_shrsj.TabIndex = 0;
            this.Txt_shrsj.EditValueChanged += new System.EventHandler(this.Text_change);
            this.Txt_shrsj.TextChanged += new System.EventHandler(this.Text_change);
            // 
            // Lbl_shrssdp
            // 
            this.Lbl_shrssdp.Location = new System.Drawing.Point(10, 117);
            this.Lbl_shrssdp.Name = "Lbl_shrssdp";
            this.Lbl_shrssdp.Size = new System.Drawing.Size(48, 14);
            this.Lbl_shrssdp.TabIndex = 0;
            this.Lbl_shrssdp.Text = "所属店铺";
            // 
            // Txt_shrdz
            // 
            this.Txt_shrdz.Location = new System.Drawing.Point(358, 87);
            this.Txt_shrdz.Name = "Txt_shrdz";
            this.Txt_shrdz.Size = new System.Drawing.Size(260, 21);
            this.Txt_shrdz.TabIndex = 0;
            this.Txt_shrdz.EditValueChanged += new System.EventHandler(this.Text_change);
            this.Txt_shrdz.TextChanged += new System.EventHandler(this.Text_change);
            this.Txt_shrdz.Enter += new System.EventHandler(this.Txt_shrdz_Enter);
            this.Txt_shrdz.Leave += new System.EventHandler(this.Txt_shrdz_Leave);
            // 
            // Txt_shrhykh
            // 
            this.Txt_shrhykh.EditValue = "";
            this.Txt_shrhykh.Location = new System.Drawing.Point(64, 32);
            this.Txt_shrhykh.Name = "Txt_shrhykh";
            this.Txt_shrhykh.Size = new System.Drawing.Size(100, 21);
            this.Txt_shrhykh.TabIndex = 0;
            this.Txt_shrhykh.EditValueChanged += new System.EventHandler(this.Text_change);
            this.Txt_shrhykh.TextChanged += new System.EventHandler(this.Text_change);
            // 
            // Txt_shrlx
            // 
            this.Txt_shrlx.Enabled = false;
            this.Txt_shrlx.Location = new System.Drawing.Point(379, 28);
            this.Txt_shrlx.Name = "Txt_shrlx";
            this.Txt_shrlx.Size = new System.Drawing.Size(100, 21);
            this.Txt_shrlx.TabIndex = 0;
            this.Txt_shrlx.Visible = false;
            this.Txt_shrlx.EditValueChanged += new System.EventHandler(this.Text_change);
            this.Txt_shrlx.TextChanged += new System.EventHandler(this.Text_change);
            // 
            // Lbl_shrmjid
            // 
            this.Lbl_shrmjid.Location = new System.Drawing.Point(21, 87);
            this.Lbl_shrmjid.Name = "Lbl_shrmjid";
            this.Lbl_shrmjid.Size = new System.Drawing.Size(36, 14);
            this.Lbl_shrmjid.TabIndex = 0;
            this.Lbl_shrmjid.Text = "买家ID";
            // 
            // Lbl_shrkfp
            // 
            this.Lbl_shrkfp.Location = new System.Drawing.Point(582, 60);
            this.Lbl_shrkfp.Name = "Lbl_shrkfp";
            this.Lbl_shrkfp.Size = new System.Drawing.Size(36, 14);
            this.Lbl_shrkfp.TabIndex = 0;
            this.Lbl_shrkfp.Text = "开发票";
            // 
            // Lbl_fxssjfx
            // 
            this.Lbl_fxssjfx.Location = new System.Drawing.Point(10, 60);
            this.Lbl_fxssjfx.Name = "Lbl_fxssjfx";
            this.Lbl_fxssjfx.Size = new System.Drawing.Size(48, 14);
            this.Lbl_fxssjfx.TabIndex = 0;
            this.Lbl_fxssjfx.Text = "数据分析";
            // 
            // Lbl_shrshss
            // 
            this.Lbl_shrshss.Location = new System.Drawing.Point(10, 121);
            this.Lbl_shrshss.Name = "Lbl_shrshss";
            this.Lbl_shrshss.Size = new System.Drawing.Size(48, 14);
            this.Lbl_shrshss.TabIndex = 0;
            this.Lbl_shrshss.Text = "收货省市";
            this.Lbl_shrshss.Visible = false;
            // 
            // txtKeyWord
            // 
            this.txtKeyWord.DataSource = null;
            this.txtKeyWord.DisplayMember = null;
            this.txtKeyWord.EditValue = "";
            this.txtKeyWord.Isdefault = false;
            this.txtKeyWord.Location = new System.Drawing.Point(242, 32);
            this.txtKeyWord.Name = "txtKeyWord";
            this.txtKeyWord.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.txtKeyWord.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtKeyWord.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.txtKeyWord.Properties.View = this.c_GridLookUpEdit1View;
            this.txtKeyWord.Serchfield = null;
            this.txtKeyWord.Size = new System.Drawing.Size(100, 21);
            this.txtKeyWord.TabIndex = 3;
            this.txtKeyWord.Visible = false;
            this.txtKeyWord.EditDataLookup += new TALVENO.Controls.C_GridLookUpEdit.EditDataChanging(this.Txt_shrgjz_EditDataLookup);
            this.txtKeyWord.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.Txt_shrgjz_EditValueChanging);
            this.txtKeyWord.TextChanged += new System.EventHandler(this.txtKeyWord_TextChanged);
            // 
            // c_GridLookUpEdit1View
            // 
            this.c_GridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.c_GridLookUpEdit1View.Name = "c_GridLookUpEdit1View";
            this.c_GridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.c_GridLookUpEdit1View.OptionsView.ShowAutoFilterRow = true;
            this.c_GridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // OrderEntryConsigneeUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl2);
            this.Name = "OrderEntryConsigneeUserControl";
            this.Size = new System.Drawing.Size(1110, 145);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBianQian.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_fxsbz.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Chk_shrkfp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Chk_shrdxtz.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_shrmjid.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_shrkhdj.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_shrshr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_shrsjfx.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_shrdh.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_shryb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_shrsj.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_shrdz.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_shrhykh.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_shrlx.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKeyWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_GridLookUpEdit1View)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.LabelControl lblKeyWord;
        private DevExpress.XtraEditors.CheckEdit Chk_shrkfp;
        private DevExpress.XtraEditors.LabelControl Lbl_shrlx;
        private DevExpress.XtraEditors.CheckEdit Chk_shrdxtz;
        private DevExpress.XtraEditors.LabelControl Lbl_shrdz;
        private DevExpress.XtraEditors.TextEdit Txt_shrmjid;
        private DevExpress.XtraEditors.LabelControl Lbl_shrsj;
        private DevExpress.XtraEditors.LabelControl Lbl_shryb;
        private DevExpress.XtraEditors.LabelControl Lbl_shrshr;
        private DevExpress.XtraEditors.LabelControl Lbl_shrdh;
        private DevExpress.XtraEditors.TextEdit Txt_shrkhdj;
        private DevExpress.XtraEditors.TextEdit Txt_shrshr;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.LabelControl Lbl_shrdxtz;
        private DevExpress.XtraEditors.LabelControl Lbl_shrkhdj;
        private DevExpress.XtraEditors.TextEdit Txt_shrsjfx;
        private DevExpress.XtraEditors.LabelControl Lbl_shrshss;
        private DevExpress.XtraEditors.TextEdit Txt_shrdh;
        private DevExpress.XtraEditors.LabelControl Lbl_shrhykh;
        private DevExpress.XtraEditors.TextEdit Txt_shryb;
        private DevExpress.XtraEditors.LabelControl Lbl_shrpswl;
        private DevExpress.XtraEditors.TextEdit Txt_shrsj;
        private DevExpress.XtraEditors.LabelControl Lbl_shrssdp;
        private DevExpress.XtraEditors.TextEdit Txt_shrdz;
        private DevExpress.XtraEditors.TextEdit Txt_shrhykh;
        private DevExpress.XtraEditors.TextEdit Txt_shrlx;
        private DevExpress.XtraEditors.LabelControl Lbl_shrmjid;
        private DevExpress.XtraEditors.LabelControl Lbl_shrkfp;
        private DevExpress.XtraEditors.LabelControl Lbl_fxssjfx;
        private TALVENO.Controls.C_GridLookUpEdit txtKeyWord;
        private DevExpress.XtraGrid.Views.Grid.GridView c_GridLookUpEdit1View;
        private System.Windows.Forms.ComboBox Txt_shrshss;
        private System.Windows.Forms.ComboBox Txt_shrpswl;
        private System.Windows.Forms.ComboBox Txt_shrssdp;
        private DevExpress.XtraEditors.MemoEdit txtBianQian;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.MemoEdit Txt_fxsbz;
        private DevExpress.XtraEditors.LabelControl Lbl_memo;
    }
}
