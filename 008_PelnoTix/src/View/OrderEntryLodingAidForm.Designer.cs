namespace PelnoTix.View
{
    partial class OrderEntryLodingAidForm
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
            this.userLodingData1 = new PelnoTix.UserControls.OrderEntryLodingUserControl();
            this.SuspendLayout();
            // 
            // userLodingData1
            // 
            this.userLodingData1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userLodingData1.Location = new System.Drawing.Point(0, 0);
            this.userLodingData1.Name = "userLodingData1";
            this.userLodingData1.Size = new System.Drawing.Size(413, 133);
            this.userLodingData1.TabIndex = 0;
            // 
            // OrderEntryLodingAidForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(413, 133);
            this.Controls.Add(this.userLodingData1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "OrderEntryLodingAidForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ZendazoOrderLoding";
            this.Load += new System.EventHandler(this.OrderEntryLodingAidForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private PelnoTix.UserControls.OrderEntryLodingUserControl userLodingData1;
    }
}
