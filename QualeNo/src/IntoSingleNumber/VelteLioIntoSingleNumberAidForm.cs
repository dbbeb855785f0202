/*
 * Loads a chosen spreadsheet into the grid, asks a server-side business object for a preview of
 * it, and only after a clean preview sends the grid's table back for the actual update. The file
 * button fills the path box. The preview button calls simpleButton1_Click to read the file into
 * grdList, then PreviewTable swaps the grid's source for the preview result. isPreview and
 * isPreviewError carry that outcome to simpleButton3_Click, which refuses to import without a
 * clean preview.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MIDETORPublic;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using TALVENO.Helper;

namespace QualeNo.IntoSingleNumber
{
    public partial class VelteLioIntoSingleNumberAidForm : Form
    {
        /// <summary>
        /// Set to false when a new file is loaded and to true at the end of PreviewTable. Together
        /// with isPreviewError it is the only gate on simpleButton3_Click, so a file that is loaded
        /// but not previewed cannot be imported.
        /// </summary>
        bool isPreview = false ;
        bool isPreviewError = false;

        public VelteLioIntoSingleNumberAidForm()
        {
            InitializeComponent();
            ZendazoPublic.SetFormICO(this);
        }

        /// <summary>
        /// 加载文件数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private string simpleButton1_Click(object sender, EventArgs e)
        {
            if (btnEditFilePath.Text.Trim().Equals(""))
            {
                return  "请先选择导入的格式文件后再操作。\r\n(注：请导入.xls格式文件，即 Excel 93-2003 类型工作表)";
            }
            else
            {
                string msg = "";
                // msg is passed by reference to the helper and stays empty unless the helper sets
                // it. That same text is what this method returns, and simpleButton2_Click runs the
                // preview only when it is empty.
                MyHelper.ShowOrHideLoadPanel(true, this, "正在加载预览数据...", Left, Top, Width, Height, Text);
                QualeNo.Helper.VelteLio.ExcelOperatingHelper excelHelper = new
                    QualeNo.Helper.VelteLio.ExcelOperatingHelper();
                grdList.DataSource = excelHelper.SelectDataTableByExcel(btnEditFilePath.Text, ref msg);
                MyHelper.ShowOrHideLoadPanel(false, this, "", Left, Top, Width, Height, Text);
                if (!msg.Equals("")) MyHelper.ShowMessage("提示", msg, "提示");
                return msg;
            }
        }

        /// <summary>
        /// 选择文件按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEdit1_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.CheckFileExists = true;
            openFileDialog.CheckPathExists = true;
            openFileDialog.Filter = "表格文件(*.csv,*.xls,*.xlsx)|*.csv;*.xls;*.xlsx";
            // If the dialog is cancelled, FileName keeps its empty default, so the path box is
            // cleared and the preview button then refuses to run.
            openFileDialog.ShowDialog();
            btnEditFilePath.Text = openFileDialog.FileName;
        }

        /// <summary>
        /// 导入并且预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            if (btnEditFilePath.Text.Trim().Equals(""))
            {
                MyHelper.ShowMessage("请先选择要导入的文件再预览");
                return;
            }
            // Cleared before reading, so an earlier successful preview cannot let a new,
            // unpreviewed table be imported.
            isPreview = false;
            string msg = simpleButton1_Click(sender,e);
            DataTable dt = grdList.DataSource as DataTable;
            // A blank first cell counts as no data: a sheet whose first row starts with an empty
            // cell is refused even if later cells hold values.
            if (dt == null || dt.Rows.Count == 0||dt.Columns.Count ==0 || dt.Rows[0][0].ToString().Trim().Equals(""))
            {
                MyHelper.ShowMessage("提示", "导入数据为0条。", "提示");
                return;
            }
            if (msg.Equals("")) PreviewTable();
            else MyHelper.ShowMessage("提示", msg, "提示");
            
        }

        private void PreviewTable()
        {
            btnImportandpreview.Enabled = false;
            isPreviewError = false;
            DataTable dt = grdList.DataSource as DataTable;
            
            if (dt != null && dt.Rows.Count > 0)
            {
                DataSet ds = new DataSet();
                // Copy gives a table with no owning DataSet, so it can be added here while the
                // table bound to the grid stays untouched.
                ds.Tables.Add(dt.Copy());
                QualeNo.Server.BLL.WFPUSER_T0404ServerBLL bll = new QualeNo.Server.BLL.WFPUSER_T0404ServerBLL();
                DataSet dsPreview = bll.CalculateIntoSingleNumberPreview(ds);
                if (!bll.Err.Equals(""))
                {
                    isPreviewError = true;
                    MyHelper.ShowMessage("提示", bll.Err, "提示");
                }
                // Only the second table of the result is displayed. A result with fewer than two
                // tables leaves the file's raw table in the grid, even if Err was set.
                if (dsPreview != null && dsPreview.Tables.Count > 1)
                {
                    // Unbinding and repopulating the view before binding drops the columns of the
                    // file's layout, so the grid shows the preview table's own columns.
                    grdList.DataSource = null;

                    grdList.MainView.PopulateColumns();
                    grdList.Refresh();
                    grdList.DataSource = dsPreview.Tables[1];
                }
                
            }
            else
            {
                MyHelper.ShowMessage("提示", "没有可预览的数据。", "提示");
            }
            isPreview = true;
            btnImportandpreview.Enabled = true ;
        }

        #region 格式示例
        private void linkLabel1_MouseEnter(object sender, EventArgs e)
        {
            pictureBox1.BringToFront();
            pictureBox1.Visible = true;
        }

        private void linkLabel1_MouseLeave(object sender, EventArgs e)
        {
            pictureBox1.Visible = false;
        }
        #endregion

        /// <summary>
        /// 执行导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton3_Click(object sender, EventArgs e)
        {
            // After a preview the grid holds the preview table, so that table, not the raw file,
            // is what gets sent. The same blank-first-cell rule applies here.
            DataTable dt = grdList.DataSource as DataTable;
            if (dt == null || dt.Rows.Count == 0 || dt.Columns.Count == 0 || dt.Rows[0][0].ToString().Trim().Equals(""))
            {
                MyHelper.ShowMessage("提示", "没有可导入的数据。", "提示");
                return;
            }
            if (isPreview && ! isPreviewError)
            {
                DataSet ds = new DataSet();
                ds.Tables.Add(dt.Copy());
                string isUpdate = "0";
                if (chkUpdateNumber.Checked) isUpdate = "1";
                QualeNo.Server.BLL.WFPUSER_T0404ServerBLL bll = new
                    QualeNo.Server.BLL.WFPUSER_T0404ServerBLL();
                string resultValue = bll.CalculateSingleNumber(isUpdate, ds);
                if (!bll.Err.Equals(""))
                {
                    MyHelper.ShowMessage("提示", bll.Err, "提示");
                    return;
                }
                else MyHelper.ShowMessage("提示", "成功更新：" + resultValue + "条", "提示");

            }
            else MyHelper.ShowMessage("提示", "导入失败。\r\n您还没有预览或者预览信息有错误。", "提示");
        }

        private void IntoSingleNumber_Load(object sender, EventArgs e)
        {
            // This static switch turns off the cross-thread access check for every control in the
            // process, not just for this form.
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;

        }

        
    }
}
