namespace PelnoTix
{
    partial class ZendazoPayCash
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtCash = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtDiscount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.txtYfk = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.txtBankCard = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.txtPayCash = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.txtZL = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.txtRemark = new DevExpress.XtraEditors.TextEdit();
            this.btnSure = new DevExpress.XtraEditors.SimpleButton();
            this.lblPwd = new DevExpress.XtraEditors.LabelControl();
            this.txtPwd = new System.Windows.Forms.TextBox();
            this.lblErr = new DevExpress.XtraEditors.LabelControl();
            this.ddlPayWay = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.txtCash.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtYfk.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBankCard.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPayCash.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtZL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemark.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(56, 46);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(24, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "应收";
            // 
            // txtCash
            // 
            this.txtCash.Location = new System.Drawing.Point(93, 39);
            this.txtCash.Name = "txtCash";
            this.txtCash.Size = new System.Drawing.Size(112, 21);
            this.txtCash.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(211, 42);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(12, 14);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "元";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(38, 87);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(48, 14);
            this.labelControl3.TabIndex = 3;
            this.labelControl3.Text = "支付方式";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(62, 129);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(24, 14);
            this.labelControl4.TabIndex = 5;
            this.labelControl4.Text = "优惠";
            // 
            // txtDiscount
            // 
            this.txtDiscount.EditValue = "0";
            this.txtDiscount.Location = new System.Drawing.Point(92, 122);
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.Size = new System.Drawing.Size(113, 21);
            this.txtDiscount.TabIndex = 6;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(50, 174);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(36, 14);
            this.labelControl5.TabIndex = 7;
            this.labelControl5.Text = "预付卡";
            // 
            // txtYfk
            // 
            this.txtYfk.EditValue = "0";
            this.txtYfk.Location = new System.Drawing.Point(93, 167);
            this.txtYfk.Name = "txtYfk";
            this.txtYfk.Size = new System.Drawing.Size(112, 21);
            this.txtYfk.TabIndex = 8;
            this.txtYfk.TextChanged += new System.EventHandler(this.txtYfk_TextChanged);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(50, 207);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(36, 14);
            this.labelControl6.TabIndex = 9;
            this.labelControl6.Text = "银行卡";
            // 
            // txtBankCard
            // 
            this.txtBankCard.EditValue = "0";
            this.txtBankCard.Location = new System.Drawing.Point(93, 200);
            this.txtBankCard.Name = "txtBankCard";
            this.txtBankCard.Size = new System.Drawing.Size(112, 21);
            this.txtBankCard.TabIndex = 10;
            this.txtBankCard.TextChanged += new System.EventHandler(this.txtBankCard_TextChanged);
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(62, 243);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(24, 14);
            this.labelControl7.TabIndex = 11;
            this.labelControl7.Text = "现金";
            // 
            // txtPayCash
            // 
            this.txtPayCash.EditValue = "0";
            this.txtPayCash.Location = new System.Drawing.Point(93, 236);
            this.txtPayCash.Name = "txtPayCash";
            this.txtPayCash.Size = new System.Drawing.Size(112, 21);
            this.txtPayCash.TabIndex = 12;
            this.txtPayCash.TextChanged += new System.EventHandler(this.txtPayCash_TextChanged);
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(211, 239);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(12, 14);
            this.labelControl8.TabIndex = 13;
            this.labelControl8.Text = "元";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(62, 280);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(24, 14);
            this.labelControl9.TabIndex = 14;
            this.labelControl9.Text = "找零";
            // 
            // txtZL
            // 
            this.txtZL.EditValue = "0";
            this.txtZL.Enabled = false;
            this.txtZL.Location = new System.Drawing.Point(93, 273);
            this.txtZL.Name = "txtZL";
            this.txtZL.Size = new System.Drawing.Size(112, 21);
            this.txtZL.TabIndex = 15;
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(62, 317);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(24, 14);
            this.labelControl10.TabIndex = 16;
            this.labelControl10.Text = "备注";
            // 
            // txtRemark
            // 
            this.txtRemark.Location = new System.Drawing.Point(93, 310);
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(142, 21);
            this.txtRemark.TabIndex = 17;
            // 
            // btnSure
            // 
            this.btnSure.Location = new System.Drawing.Point(92, 349);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(75, 23);
            this.btnSure.TabIndex = 19;
            this.btnSure.Text = "确定";
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // lblPwd
            // 
            this.lblPwd.Location = new System.Drawing.Point(211, 170);
            this.lblPwd.Name = "lblPwd";
            this.lblPwd.Size = new System.Drawing.Size(36, 14);
            this.lblPwd.TabIndex = 20;
            this.lblPwd.Text = "密码：";
            this.lblPwd.Visible = false;
            // 
            // txtPwd
            // 
            this.txtPwd.Location = new System.Drawing.Point(253, 169);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.Size = new System.Drawing.Size(100, 21);
            this.txtPwd.TabIndex = 22;
            this.txtPwd.Visible = false;
            this.txtPwd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPwd_KeyPress);
            // 
            // lblErr
            // 
            this.lblErr.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblErr.Location = new System.Drawing.Point(253, 203);
            this.lblErr.Name = "lblErr";
            this.lblErr.Size = new System.Drawing.Size(72, 14);
            this.lblErr.TabIndex = 23;
            this.lblErr.Text = "密码提示信息";
            this.lblErr.Visible = false;
            // 
            // ddlPayWay
            // 
            this.ddlPayWay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlPayWay.FormattingEnabled = true;
            this.ddlPayWay.Location = new System.Drawing.Point(93, 87);
            this.ddlPayWay.Name = "ddlPayWay";
            this.ddlPayWay.Size = new System.Drawing.Size(112, 20);
            this.ddlPayWay.TabIndex = 24;
            this.ddlPayWay.SelectionChangeCommitted += new System.EventHandler(this.ddlPayWay_SelectionChangeCommitted);
            // 
            // ZendazoPayCash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.ClientSize = new System.Drawing.Size(360, 407);
            this.Controls.Add(this.ddlPayWay);
            this.Controls.Add(this.lblErr);
            this.Controls.Add(this.txtPwd);
            this.Controls.Add(this.lblPwd);
            this.Controls.Add(this.btnSure);
            this.Controls.Add(this.txtRemark);
            this.Controls.Add(this.labelControl10);
            this.Controls.Add(this.txtZL);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.txtPayCash);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.txtBankCard);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.txtYfk);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.txtDiscount);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.txtCash);
            this.Controls.Add(this.labelControl1);
            this.Name = "ZendazoPayCash";
            this.Text = "收款";
            this.Load += new System.EventHandler(this.ZendazoPayCash_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtCash.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtYfk.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBankCard.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPayCash.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtZL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemark.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtCash;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtDiscount;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit txtYfk;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit txtBankCard;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit txtPayCash;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit txtZL;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.TextEdit txtRemark;
        private DevExpress.XtraEditors.SimpleButton btnSure;
        private DevExpress.XtraEditors.LabelControl lblPwd;
        private System.Windows.Forms.TextBox txtPwd;
        private DevExpress.XtraEditors.LabelControl lblErr;
        private System.Windows.Forms.ComboBox ddlPayWay;
    }
}
