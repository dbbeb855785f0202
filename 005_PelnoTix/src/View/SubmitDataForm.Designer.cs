namespace PelnoTix.View
{
    partial class SubmitDataForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.LabelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.sbResubmit = new DevExpress.XtraEditors.SimpleButton();
            this.sbCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // LabelControl1
            // 
            this.LabelControl1.Location = new System.Drawing.Point(50, 12);
            this.LabelControl1.Name = "labelControl1";
            this.LabelControl1.Size = new System.Drawing.Size(72, 14);
            this.LabelControl1.TabIndex = 0;
            this.LabelControl1.Text = "数据提交中...\r\n";
            // 
            // sbResubmit
            // 
            this.sbResubmit.Location = new System.Drawing.Point(30, 46);
            this.sbResubmit.Name = "sbResubmit";
            this.sbResubmit.Size = new System.Drawing.Size(65, 23);
            this.sbResubmit.TabIndex = 1;
            this.sbResubmit.Text = "再次提交";
            this.sbResubmit.Click += new System.EventHandler(this.sbResubmit_Click);
            // 
            // sbCancel
            // 
            this.sbCancel.Location = new System.Drawing.Point(109, 46);
            this.sbCancel.Name = "sbCancel";
            this.sbCancel.Size = new System.Drawing.Size(65, 23);
            this.sbCancel.TabIndex = 2;
            this.sbCancel.Text = "取消";
            this.sbCancel.Click += new System.EventHandler(this.sbCancel_Click);
            // 
            // SubmitDataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(180, 40);
            this.ControlBox = false;
            this.Controls.Add(this.sbCancel);
            this.Controls.Add(this.sbResubmit);
            this.Controls.Add(this.LabelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SubmitDataForm";
            this.ShowInTaskbar = false;
            this.Text = "SubmitDataForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private DevExpress.XtraEditors.LabelControl LabelControl1;
        private DevExpress.XtraEditors.SimpleButton sbResubmit;
        private DevExpress.XtraEditors.SimpleButton sbCancel;
    }
}
