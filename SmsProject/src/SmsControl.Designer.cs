namespace SmsProject
{
    partial class SmsControl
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txt_SmsText = new System.Windows.Forms.TextBox();
            this.lb_SmsMessage = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cb_OrderTime = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.drop_Date = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.drop_Hour = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.drop_Min = new System.Windows.Forms.ComboBox();
            this.btn_SmsSend = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.button2 = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.cb_Shop = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "短信内容：";
            // 
            // txt_SmsText
            // 
            this.txt_SmsText.Location = new System.Drawing.Point(78, 63);
            this.txt_SmsText.Multiline = true;
            this.txt_SmsText.Name = "txt_SmsText";
            this.txt_SmsText.Size = new System.Drawing.Size(400, 157);
            this.txt_SmsText.TabIndex = 1;
            this.txt_SmsText.TextChanged += new System.EventHandler(this.txt_SmsText_TextChanged);
            this.txt_SmsText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_SmsText_KeyDown);
            // 
            // lb_SmsMessage
            // 
            this.lb_SmsMessage.AutoSize = true;
            this.lb_SmsMessage.Location = new System.Drawing.Point(199, 48);
            this.lb_SmsMessage.Name = "lb_SmsMessage";
            this.lb_SmsMessage.Size = new System.Drawing.Size(41, 12);
            this.lb_SmsMessage.TabIndex = 2;
            this.lb_SmsMessage.Text = "label2";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 279);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "定时发送：";
            // 
            // cb_OrderTime
            // 
            this.cb_OrderTime.AutoSize = true;
            this.cb_OrderTime.Location = new System.Drawing.Point(81, 279);
            this.cb_OrderTime.Name = "cb_OrderTime";
            this.cb_OrderTime.Size = new System.Drawing.Size(15, 14);
            this.cb_OrderTime.TabIndex = 4;
            this.cb_OrderTime.UseVisualStyleBackColor = true;
            this.cb_OrderTime.CheckedChanged += new System.EventHandler(this.cb_OrderTime_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(117, 280);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 5;
            this.label4.Text = "定时日期：";
            // 
            // drop_Date
            // 
            this.drop_Date.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drop_Date.FormattingEnabled = true;
            this.drop_Date.Location = new System.Drawing.Point(188, 277);
            this.drop_Date.Name = "drop_Date";
            this.drop_Date.Size = new System.Drawing.Size(87, 20);
            this.drop_Date.TabIndex = 6;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(284, 282);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 12);
            this.label5.TabIndex = 7;
            this.label5.Text = "时";
            // 
            // drop_Hour
            // 
            this.drop_Hour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drop_Hour.FormattingEnabled = true;
            this.drop_Hour.Location = new System.Drawing.Point(316, 278);
            this.drop_Hour.Name = "drop_Hour";
            this.drop_Hour.Size = new System.Drawing.Size(44, 20);
            this.drop_Hour.TabIndex = 8;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(375, 282);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(17, 12);
            this.label6.TabIndex = 9;
            this.label6.Text = "分";
            // 
            // drop_Min
            // 
            this.drop_Min.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drop_Min.FormattingEnabled = true;
            this.drop_Min.Location = new System.Drawing.Point(403, 278);
            this.drop_Min.Name = "drop_Min";
            this.drop_Min.Size = new System.Drawing.Size(44, 20);
            this.drop_Min.TabIndex = 10;
            // 
            // btn_SmsSend
            // 
            this.btn_SmsSend.Location = new System.Drawing.Point(403, 312);
            this.btn_SmsSend.Name = "btn_SmsSend";
            this.btn_SmsSend.Size = new System.Drawing.Size(75, 23);
            this.btn_SmsSend.TabIndex = 15;
            this.btn_SmsSend.Text = "发送";
            this.btn_SmsSend.UseVisualStyleBackColor = true;
            this.btn_SmsSend.Click += new System.EventHandler(this.btn_SmsSend_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(316, 15);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 16;
            this.button1.Text = "模版设置";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 17;
            this.label2.Text = "短信方案：";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(78, 17);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(223, 20);
            this.comboBox1.TabIndex = 18;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(403, 15);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 19;
            this.button2.Text = "删除模版";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(13, 238);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 20;
            this.label7.Text = "短信签名：";
            // 
            // cb_Shop
            // 
            this.cb_Shop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Shop.FormattingEnabled = true;
            this.cb_Shop.Location = new System.Drawing.Point(78, 238);
            this.cb_Shop.Name = "cb_Shop";
            this.cb_Shop.Size = new System.Drawing.Size(223, 20);
            this.cb_Shop.TabIndex = 21;
            this.cb_Shop.SelectedIndexChanged += new System.EventHandler(this.cb_Shop_SelectedIndexChanged);
            // 
            // SmsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cb_Shop);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btn_SmsSend);
            this.Controls.Add(this.drop_Min);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.drop_Hour);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.drop_Date);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cb_OrderTime);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lb_SmsMessage);
            this.Controls.Add(this.txt_SmsText);
            this.Controls.Add(this.label1);
            this.Name = "SmsControl";
            this.Size = new System.Drawing.Size(495, 350);
            this.Load += new System.EventHandler(this.SmsControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
