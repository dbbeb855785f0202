namespace SmsProject
{
    partial class SmsSend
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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.smsControl1 = new SmsControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.mmsControl1 = new MmsControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lb_Waring = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.lb_PhoneTotal = new System.Windows.Forms.Label();
            this.lb_EmailTotal = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lb_CustomerTotal = new System.Windows.Forms.Label();
            this.lb_EmailPrice = new System.Windows.Forms.Label();
            this.lb_MmsPrice = new System.Windows.Forms.Label();
            this.lb_SmsPrice = new System.Windows.Forms.Label();
            this.lb_Balance = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lb_Vision = new System.Windows.Forms.ToolStripStatusLabel();
            this.emailControl1 = new EmailControl();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(218, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(823, 571);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SizeChanged += new System.EventHandler(this.tabControl1_SizeChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.FromArgb(216, 230, 243);
            this.tabPage1.Controls.Add(this.smsControl1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(815, 545);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "短信";
            // 
            // smsControl1
            // 
            this.smsControl1.Location = new System.Drawing.Point(99, 30);
            this.smsControl1.Name = "smsControl1";
            this.smsControl1.Size = new System.Drawing.Size(533, 371);
            this.smsControl1.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.FromArgb(216, 230, 243);
            this.tabPage2.Controls.Add(this.emailControl1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(815, 545);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "邮件";
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.Color.FromArgb(216, 230, 243);
            this.tabPage3.Controls.Add(this.mmsControl1);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(815, 545);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "彩信";
            // 
            // mmsControl1
            // 
            this.mmsControl1.Location = new System.Drawing.Point(48, 10);
            this.mmsControl1.Name = "mmsControl1";
            this.mmsControl1.Size = new System.Drawing.Size(740, 518);
            this.mmsControl1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox1.BackColor = System.Drawing.Color.FromArgb(216, 230, 243);
            this.groupBox1.Controls.Add(this.lb_Waring);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.linkLabel1);
            this.groupBox1.Controls.Add(this.lb_PhoneTotal);
            this.groupBox1.Controls.Add(this.lb_EmailTotal);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.lb_CustomerTotal);
            this.groupBox1.Controls.Add(this.lb_EmailPrice);
            this.groupBox1.Controls.Add(this.lb_MmsPrice);
            this.groupBox1.Controls.Add(this.lb_SmsPrice);
            this.groupBox1.Controls.Add(this.lb_Balance);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.groupBox1.Size = new System.Drawing.Size(204, 571);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // lb_Waring
            // 
            this.lb_Waring.AutoSize = true;
            this.lb_Waring.Location = new System.Drawing.Point(5, 361);
            this.lb_Waring.Name = "lb_Waring";
            this.lb_Waring.Size = new System.Drawing.Size(53, 12);
            this.lb_Waring.TabIndex = 16;
            this.lb_Waring.TabStop = true;
            this.lb_Waring.Text = "提示信息";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Location = new System.Drawing.Point(8, 209);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(190, 135);
            this.panel1.TabIndex = 15;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(8, 187);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(53, 12);
            this.linkLabel1.TabIndex = 14;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "帮助信息";
            this.linkLabel1.Click += new System.EventHandler(this.linkLabel1_Click);
            // 
            // lb_PhoneTotal
            // 
            this.lb_PhoneTotal.AutoSize = true;
            this.lb_PhoneTotal.Location = new System.Drawing.Point(65, 135);
            this.lb_PhoneTotal.Name = "lb_PhoneTotal";
            this.lb_PhoneTotal.Size = new System.Drawing.Size(29, 12);
            this.lb_PhoneTotal.TabIndex = 13;
            this.lb_PhoneTotal.Text = "0 个";
            // 
            // lb_EmailTotal
            // 
            this.lb_EmailTotal.AutoSize = true;
            this.lb_EmailTotal.Location = new System.Drawing.Point(65, 160);
            this.lb_EmailTotal.Name = "lb_EmailTotal";
            this.lb_EmailTotal.Size = new System.Drawing.Size(29, 12);
            this.lb_EmailTotal.TabIndex = 12;
            this.lb_EmailTotal.Text = "0 个";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 135);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 11;
            this.label7.Text = "有效手机：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 160);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 10;
            this.label6.Text = "有效邮件：";
            // 
            // lb_CustomerTotal
            // 
            this.lb_CustomerTotal.AutoSize = true;
            this.lb_CustomerTotal.Location = new System.Drawing.Point(65, 110);
            this.lb_CustomerTotal.Name = "lb_CustomerTotal";
            this.lb_CustomerTotal.Size = new System.Drawing.Size(29, 12);
            this.lb_CustomerTotal.TabIndex = 9;
            this.lb_CustomerTotal.Text = "0 个";
            // 
            // lb_EmailPrice
            // 
            this.lb_EmailPrice.AutoSize = true;
            this.lb_EmailPrice.Location = new System.Drawing.Point(65, 86);
            this.lb_EmailPrice.Name = "lb_EmailPrice";
            this.lb_EmailPrice.Size = new System.Drawing.Size(47, 12);
            this.lb_EmailPrice.TabIndex = 8;
            this.lb_EmailPrice.Text = "0.00 元";
            // 
            // lb_MmsPrice
            // 
            this.lb_MmsPrice.AutoSize = true;
            this.lb_MmsPrice.Location = new System.Drawing.Point(65, 64);
            this.lb_MmsPrice.Name = "lb_MmsPrice";
            this.lb_MmsPrice.Size = new System.Drawing.Size(47, 12);
            this.lb_MmsPrice.TabIndex = 7;
            this.lb_MmsPrice.Text = "0.00 元";
            // 
            // lb_SmsPrice
            // 
            this.lb_SmsPrice.AutoSize = true;
            this.lb_SmsPrice.Location = new System.Drawing.Point(65, 40);
            this.lb_SmsPrice.Name = "lb_SmsPrice";
            this.lb_SmsPrice.Size = new System.Drawing.Size(47, 12);
            this.lb_SmsPrice.TabIndex = 6;
            this.lb_SmsPrice.Text = "0.00 元";
            // 
            // lb_Balance
            // 
            this.lb_Balance.AutoSize = true;
            this.lb_Balance.Location = new System.Drawing.Point(65, 18);
            this.lb_Balance.Name = "lb_Balance";
            this.lb_Balance.Size = new System.Drawing.Size(47, 12);
            this.lb_Balance.TabIndex = 5;
            this.lb_Balance.Text = "0.00 元";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 110);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 4;
            this.label5.Text = "勾选客户：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 86);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "邮件单价：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "彩信单价：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "短信单价：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "短信余额：";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lb_Vision});
            this.statusStrip1.Location = new System.Drawing.Point(0, 573);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1053, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lb_Vision
            // 
            this.lb_Vision.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.lb_Vision.Name = "lb_Vision";
            this.lb_Vision.Size = new System.Drawing.Size(52, 17);
            this.lb_Vision.Text = "exe版本";
            // 
            // emailControl1
            // 
            this.emailControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.emailControl1.Location = new System.Drawing.Point(28, 12);
            this.emailControl1.Name = "emailControl1";
            this.emailControl1.Size = new System.Drawing.Size(733, 474);
            this.emailControl1.TabIndex = 0;
            // 
            // SmsSend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(216, 230, 243);
            this.ClientSize = new System.Drawing.Size(1053, 595);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.tabControl1);
            this.Name = "SmsSend";
            this.Text = "短彩邮";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SmsSend_FormClosed);
            this.Load += new System.EventHandler(this.SmsSend_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private SmsControl smsControl1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private MmsControl mmsControl1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lb_CustomerTotal;
        private System.Windows.Forms.Label lb_EmailPrice;
        private System.Windows.Forms.Label lb_MmsPrice;
        private System.Windows.Forms.Label lb_SmsPrice;
        private System.Windows.Forms.Label lb_Balance;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lb_PhoneTotal;
        private System.Windows.Forms.Label lb_EmailTotal;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.LinkLabel lb_Waring;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lb_Vision;
        private EmailControl emailControl1;
    }
}
