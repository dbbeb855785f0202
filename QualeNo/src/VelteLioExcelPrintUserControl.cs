/*
 * Lets the user pick an Excel print template for one work item and upload, edit, preview or reset
 * it through a SelectListByExcelPrintServerBLL instance. The constructor loads the template list
 * into the combo as name(version) and keeps the matching table, whose row order matches the
 * combo's item order. Every action first refuses the 无 placeholder. Preview also needs the
 * selection count to differ from "0", and it sends the dataset that callers place in
 * SelectListDataSet.
 */
using System;
using System.Windows.Forms;
using QualeNo.Server.BLL;
using System.Data;

namespace QualeNo
{
    /// <summary>
    /// excel打印统一使用
    /// </summary>
    public partial class VelteLioExcelPrintUserControl : UserControl
    {
        public VelteLioExcelPrintUserControl()
        {
            InitializeComponent();
            VisibleAllWorkApp();
        }
        SelectListByExcelPrintServerBLL sd = new SelectListByExcelPrintServerBLL();
        //业务名称
        private string workname = "WK_USR_T0934";
        //业务简称
        private string workobjjc = "订单打印";
        //操作人员
        private string UserName = TALVENO.Helper.EdbPublic.loginuser;
        //模板数据表
        DataTable dtList = null;
        /// <summary>
        /// 模板选择类型
        /// </summary>
        public string SelectCount
        {
            // This is the text of a read-only box that starts at "0". Callers set it, and preview
            // is blocked while it is exactly "0".
            get { return this.lblSelectCount.Text; }
            set { this.lblSelectCount.Text = value; }
        }
        //已选择数据集
        private DataSet dsSelectList = null;
        /// <summary>
        /// 已选择数据集
        /// </summary>
        public DataSet SelectListDataSet
        {
            // This value is passed unchanged to the preview call; nothing in this control fills
            // it.
            get { return this.dsSelectList; }
            set { this.dsSelectList = value; }
        }
        /// <summary>
        /// 加载各种文件(已可用)
        /// </summary>
        private void VisibleAllWorkApp()
        {
            cmbTemplateList.Items.Clear();
            string re_Err = "";
            // An empty re_Err means success. On any error text the method adds only the 无
            // placeholder and returns.
            DataSet dt = sd.SelectListTemplates(ref re_Err);
            if (!re_Err.Equals(""))
            {
                MyHelper.ShowMessage("错误", re_Err, "错误");
                cmbTemplateList.Items.Add("无");
                cmbTemplateList.SelectedIndex = 0;
                return;
            }
            // Template rows are read from the second table only. With fewer than two tables, or
            // with no rows, dtList stays null and only the placeholder is listed.
            if (dt != null && dt.Tables.Count > 1)
            {
                foreach (DataRow dr in dt.Tables[1].Rows)
                {
                    cmbTemplateList.Items.Add(dr["FileName"] + "(" + dr["FileVersion"] + ")");
                    // The same table is assigned on each pass, so dtList refers to it once any row
                    // exists.
                    this.dtList = dt.Tables[1];
                }
            }
            if (!(cmbTemplateList.Items.Count > 0))
                cmbTemplateList.Items.Add("无");
            // Index 0 is selected here so that every handler below has a selected item to read.
            cmbTemplateList.SelectedIndex = 0;
        }
        //上传模板(接口已通过)
        private void Btn_EditTemplate_Click(object sender, EventArgs e)
        {
            if (this.cmbTemplateList.SelectedItem.ToString().Equals("无"))
            {
                MyHelper.ShowMessage("提示", "请先选择模板类型 再上传。", "提示");
                return;
            }
            sd.Btn_UploadTemplate(this.cmbTemplateList.SelectedItem.ToString(), this.workname, this.UserName);
        }
        /// <summary>
        /// 编辑模板(接口已通过)
        /// </summary>
        private void Btn_Print_Click(object sender, EventArgs e)
        {
            if (this.cmbTemplateList.SelectedItem.ToString().Equals("无"))
            {
                MyHelper.ShowMessage("提示", "请先选择模板类型再编辑。", "提示");
                return;
            }
            // SelectedIndex is used as a row index into dtList. This works because items were
            // added in row order, and the placeholder, the only other item, is turned away above.
            int FileID = int.Parse(dtList.Rows[this.cmbTemplateList.SelectedIndex]["FileID"].ToString());
            sd.Btn_EditTemplate(FileID, this.cmbTemplateList.SelectedItem.ToString(), this.workname, this.UserName);
        }
        /// <summary>
        /// 预览print 编辑excel文件(接口已添加)
        /// </summary>
        private void Btn_ExcelPreview_Click(object sender, EventArgs e)
        {
            if (this.cmbTemplateList.SelectedItem.ToString().Equals("无"))
            {
                MyHelper.ShowMessage("提示", "请先选择模板类型再编辑。", "提示");
                return;
            }
            if (this.lblSelectCount.Text.Equals("0"))
            {
                MyHelper.ShowMessage("提示", "请先选择要打印的数据。", "提示");
                return;
            }
            //打印文件名
            string FileName;
            // The file name joins workobjjc, the user and the current year, month, day, hour,
            // minute and second with no separators or zero padding, so a month of 3 adds "3".
            FileName = workobjjc + UserName + System.DateTime.Today.Year.ToString() + System.DateTime.Today.Month.ToString() + System.DateTime.Today.Day.ToString() + System.DateTime.Now.Hour.ToString() + System.DateTime.Now.Minute.ToString() + System.DateTime.Now.Second.ToString() + ".xls";
            //模板ID
            int FileID;
            FileID = int.Parse(dtList.Rows[this.cmbTemplateList.SelectedIndex]["FileID"].ToString());
            //读取模板名
            string name;
            name = "自定模版_" + workname + "_" + UserName + "_" + this.cmbTemplateList.SelectedItem.ToString() + ".xls";

            // sd receives the file name, the template ID, the selected text, the work name, the
            // user and dsSelectList, which is still null if no caller has set it.
            sd.Btn_PreviewTemplate(FileName, FileID, this.cmbTemplateList.SelectedItem.ToString(), this.workname, this.UserName,this.dsSelectList);
        }

        /// <summary>
        ///  /初始化模板
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.cmbTemplateList.SelectedItem.ToString().Equals("无"))
            {
                MyHelper.ShowMessage("提示", "请先选择模板类型 再上传。", "提示");
                return;
            }
            DialogResult dr = MessageBox.Show("确认恢复服务器上的“" + this.cmbTemplateList.SelectedItem + "”默认模版吗？该操作不可恢复。", "重新定义模版", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            // Any answer other than Yes returns without calling sd.
            if (dr != DialogResult.Yes)
                return;
            string FileName;
            FileName = workobjjc + UserName + System.DateTime.Today.Year.ToString() + System.DateTime.Today.Month.ToString() + System.DateTime.Today.Day.ToString() + System.DateTime.Now.Hour.ToString() + System.DateTime.Now.Minute.ToString() + System.DateTime.Now.Second.ToString() + ".xls";
            //模板ID
            int FileID;
            FileID = int.Parse(dtList.Rows[this.cmbTemplateList.SelectedIndex]["FileID"].ToString());
            //读取模板名
            string name;
            name = "自定模版_" + workname + "_" + UserName + "_" + this.cmbTemplateList.SelectedItem.ToString() + ".xls";
            // A success message appears only when InitializationTemplate returns true; a false
            // result shows nothing here.
            if (sd.InitializationTemplate(FileID, this.cmbTemplateList.SelectedItem.ToString(), this.workname, this.UserName))
                MyHelper.ShowMessage("提示", this.cmbTemplateList.SelectedItem.ToString() + "模板初始化成功。", "提示");
        }
    }
}
