/*
 * Shows one VelteLioExcelPrintUserControl docked to fill a small, fixed-size, centred dialog. The
 * constructor hands the control the caller's table and its row count.
 */
using System;
using System.Windows.Forms;

using DataTable = System.Data.DataTable;
using TALVENO.Helper;

namespace QualeNo.ExcelPrint
{
    /// <summary>
    /// Fixed-size dialog filled by one VelteLioExcelPrintUserControl, which receives the passed
    /// table wrapped in a new DataSet.
    /// </summary>
    public class VelteLioExcelPrintAidForm : Form
    {
        public VelteLioExcelPrintAidForm(DataTable dt)
        {
            InitializeComponent();
            ZendazoPublic.SetFormICO(this);
            // With a null table the control keeps its designer values: SelectCount "0" and no data
            // set.
            if (dt != null)
            {
                excelPrint1.SelectCount = dt.Rows.Count.ToString();
                System.Data.DataSet tmpds = new System.Data.DataSet();
                // Tables.Add throws if dt already belongs to another DataSet, so callers must pass
                // a table that is not yet in one.
                tmpds.Tables.Add(dt);
                excelPrint1.SelectListDataSet = tmpds;
            }
        }

        private void ExcelPrintForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// POC框架版
        /// </summary>
        VelteLioExcelPrintUserControl excelPrint1;
        #region Windows 窗体设计器生成的代码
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VelteLioExcelPrintAidForm));
            this.excelPrint1 = new VelteLioExcelPrintUserControl();
            this.SuspendLayout();
            // 
            // excelPrint1
            // 
            this.excelPrint1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.excelPrint1.Location = new System.Drawing.Point(0, 0);
            this.excelPrint1.Name = "excelPrint1";
            this.excelPrint1.SelectCount = "0";
            this.excelPrint1.SelectListDataSet = null;
            this.excelPrint1.Size = new System.Drawing.Size(353, 98);
            this.excelPrint1.TabIndex = 0;
            // 
            // VelteLioExcelPrintAidForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(353, 98);
            this.Controls.Add(this.excelPrint1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "VelteLioExcelPrintAidForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "发货单 Excel打印";
            this.Load += new System.EventHandler(this.ExcelPrintForm_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
