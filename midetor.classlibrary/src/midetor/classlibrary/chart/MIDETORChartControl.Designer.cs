namespace midetor.classlibrary.chart
{
    partial class MIDETORChartControl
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
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraCharts.SideBySideBarSeriesLabel sideBySideBarSeriesLabel1 = new DevExpress.XtraCharts.SideBySideBarSeriesLabel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Tsmenu1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmenuxs1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmenuxs2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmenuxs3 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmenuxs4 = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmenu2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmenubq1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmenubq2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmenubq3 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmenubq4 = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmenu3 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmenubqwz1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmenubqwz2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmenubqwz3 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmenubqwz4 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel1)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Tsmenu1,
            this.Tsmenu2,
            this.Tsmenu3});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(119, 70);
            // 
            // Tsmenu1
            // 
            this.Tsmenu1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmenuxs1,
            this.tsmenuxs2,
            this.tsmenuxs3,
            this.tsmenuxs4});
            this.Tsmenu1.Name = "Tsmenu1";
            this.Tsmenu1.Size = new System.Drawing.Size(118, 22);
            this.Tsmenu1.Text = "显示模式";
            // 
            // tsmenuxs1
            // 
            this.tsmenuxs1.Name = "tsmenuxs1";
            this.tsmenuxs1.Size = new System.Drawing.Size(118, 22);
            this.tsmenuxs1.Text = "平面饼图";
            this.tsmenuxs1.Click += new System.EventHandler(this.tsmenuxs1_Click);
            // 
            // tsmenuxs2
            // 
            this.tsmenuxs2.Name = "tsmenuxs2";
            this.tsmenuxs2.Size = new System.Drawing.Size(118, 22);
            this.tsmenuxs2.Text = "3D饼图";
            this.tsmenuxs2.Click += new System.EventHandler(this.tsmenuxs1_Click);
            // 
            // tsmenuxs3
            // 
            this.tsmenuxs3.Name = "tsmenuxs3";
            this.tsmenuxs3.Size = new System.Drawing.Size(118, 22);
            this.tsmenuxs3.Text = "圆环图";
            this.tsmenuxs3.Click += new System.EventHandler(this.tsmenuxs1_Click);
            // 
            // tsmenuxs4
            // 
            this.tsmenuxs4.Name = "tsmenuxs4";
            this.tsmenuxs4.Size = new System.Drawing.Size(118, 22);
            this.tsmenuxs4.Text = "3D圆环图";
            this.tsmenuxs4.Click += new System.EventHandler(this.tsmenuxs1_Click);
            // 
            // Tsmenu2
            // 
            this.Tsmenu2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmenubq1,
            this.tsmenubq2,
            this.tsmenubq3,
            this.tsmenubq4});
            this.Tsmenu2.Name = "Tsmenu2";
            this.Tsmenu2.Size = new System.Drawing.Size(118, 22);
            this.Tsmenu2.Text = "标签";
            // 
            // tsmenubq1
            // 
            this.tsmenubq1.Name = "tsmenubq1";
            this.tsmenubq1.Size = new System.Drawing.Size(152, 22);
            this.tsmenubq1.Text = "文本数值";
            this.tsmenubq1.Click += new System.EventHandler(this.tsmenubq1_Click);
            // 
            // tsmenubq2
            // 
            this.tsmenubq2.Name = "tsmenubq2";
            this.tsmenubq2.Size = new System.Drawing.Size(152, 22);
            this.tsmenubq2.Text = "文本";
            this.tsmenubq2.Click += new System.EventHandler(this.tsmenubq1_Click);
            // 
            // tsmenubq3
            // 
            this.tsmenubq3.Name = "tsmenubq3";
            this.tsmenubq3.Size = new System.Drawing.Size(152, 22);
            this.tsmenubq3.Text = "数值";
            this.tsmenubq3.Click += new System.EventHandler(this.tsmenubq1_Click);
            // 
            // tsmenubq4
            // 
            this.tsmenubq4.Name = "tsmenubq4";
            this.tsmenubq4.Size = new System.Drawing.Size(152, 22);
            this.tsmenubq4.Text = "不显示";
            this.tsmenubq4.Click += new System.EventHandler(this.tsmenubq1_Click);
            // 
            // Tsmenu3
            // 
            this.Tsmenu3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmenubqwz1,
            this.tsmenubqwz2,
            this.tsmenubqwz3,
            this.tsmenubqwz4});
            this.Tsmenu3.Name = "Tsmenu3";
            this.Tsmenu3.Size = new System.Drawing.Size(118, 22);
            this.Tsmenu3.Text = "标签位置";
            // 
            // tsmenubqwz1
            // 
            this.tsmenubqwz1.Name = "tsmenubqwz1";
            this.tsmenubqwz1.Size = new System.Drawing.Size(152, 22);
            this.tsmenubqwz1.Text = "内部";
            this.tsmenubqwz1.Click += new System.EventHandler(this.tsmenubqwz1_Click);
            // 
            // tsmenubqwz2
            // 
            this.tsmenubqwz2.Name = "tsmenubqwz2";
            this.tsmenubqwz2.Size = new System.Drawing.Size(152, 22);
            this.tsmenubqwz2.Text = "外部";
            this.tsmenubqwz2.Click += new System.EventHandler(this.tsmenubqwz1_Click);
            // 
            // tsmenubqwz3
            // 
            this.tsmenubqwz3.Name = "tsmenubqwz3";
            this.tsmenubqwz3.Size = new System.Drawing.Size(152, 22);
            this.tsmenubqwz3.Text = "双列";
            this.tsmenubqwz3.Click += new System.EventHandler(this.tsmenubqwz1_Click);
            // 
            // tsmenubqwz4
            // 
            this.tsmenubqwz4.Name = "tsmenubqwz4";
            this.tsmenubqwz4.Size = new System.Drawing.Size(152, 22);
            this.tsmenubqwz4.Text = "放射状";
            this.tsmenubqwz4.Click += new System.EventHandler(this.tsmenubqwz1_Click);
            // 
            // MIDETORChartControl
            // 
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.SeriesSerializable = new DevExpress.XtraCharts.Series[0];
            sideBySideBarSeriesLabel1.LineVisible = true;
            this.SeriesTemplate.Label = sideBySideBarSeriesLabel1;
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem Tsmenu1;
        private System.Windows.Forms.ToolStripMenuItem tsmenuxs1;
        private System.Windows.Forms.ToolStripMenuItem tsmenuxs2;
        private System.Windows.Forms.ToolStripMenuItem tsmenuxs3;
        private System.Windows.Forms.ToolStripMenuItem tsmenuxs4;
        private System.Windows.Forms.ToolStripMenuItem Tsmenu2;
        private System.Windows.Forms.ToolStripMenuItem tsmenubq1;
        private System.Windows.Forms.ToolStripMenuItem tsmenubq2;
        private System.Windows.Forms.ToolStripMenuItem tsmenubq3;
        private System.Windows.Forms.ToolStripMenuItem tsmenubq4;
        private System.Windows.Forms.ToolStripMenuItem Tsmenu3;
        private System.Windows.Forms.ToolStripMenuItem tsmenubqwz1;
        private System.Windows.Forms.ToolStripMenuItem tsmenubqwz2;
        private System.Windows.Forms.ToolStripMenuItem tsmenubqwz3;
        private System.Windows.Forms.ToolStripMenuItem tsmenubqwz4;



    }
}
