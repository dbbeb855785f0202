namespace midetor.classlibrary
{
    partial class BASC_SMSTextBox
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
            this.SmsText = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // SmsText
            // 
            this.SmsText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.SmsText.BackColor = System.Drawing.SystemColors.Window;
            this.SmsText.Location = new System.Drawing.Point(0, 22);
            this.SmsText.MaxLength = 343;
            this.SmsText.Multiline = true;
            this.SmsText.Name = "SmsText";
            this.SmsText.Size = new System.Drawing.Size(340, 131);
            this.SmsText.TabIndex = 0;
            this.SmsText.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.SmsText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(117, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "label2";
            // 
            // BASC_SMSTextBox
            // 
            this.AccessibleName = "BASC_SMSTextBox";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.SmsText);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "BASC_SMSTextBox";
            this.Size = new System.Drawing.Size(340, 153);
            this.Load += new System.EventHandler(this.BASC_SMSTextBox_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox SmsText;
        private System.Windows.Forms.Label label2;

    }
}
