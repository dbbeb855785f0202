/*
 * Borderless prompt form that shows a status message with resubmit and cancel buttons. Callers set
 * DisplayText and read IsResubmit and IsCancel. Each button click only records a choice in the two
 * flags, so both stay false until a click and exactly one is true after any click.
 */
using System;
using System.Windows.Forms;

namespace PelnoTix.View
{
    /// <summary>
    /// 功能名　　:提交数据提示窗口
    /// </summary>
    public partial class SubmitDataForm : Form
    {
        #region 参数

        //是否再次提交
        private bool isResubmit = false;
        //是否取消
        private bool isCancel = false;

        /// <summary>
        /// 参数：是否再次提交
        /// </summary>
        public bool IsResubmit
        {
            get
            {
                return isResubmit;
            }
        }

        /// <summary>
        /// 参数：是否取消
        /// </summary>
        public bool IsCancel
        {
            get
            {
                return isCancel;
            }
        }

        /// <summary>
        /// 参数：显示内容
        /// </summary>
        public string DisplayText
        {
            get
            {
                // Trimmed on read, so the designer's default text comes back without its trailing
                // line break.
                return LabelControl1.Text.Trim();
            }
            set
            {
                // Stored untrimmed, so the label shows the value exactly as given.
                LabelControl1.Text = value;
            }
        }
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public SubmitDataForm()
        {
            // Builds the label and buttons and wires both click handlers.
            InitializeComponent();
        }

        #region 对象事件

        /// <summary>
        /// 取消操作
        /// </summary>
        private void sbCancel_Click(object sender, EventArgs e)
        {
            // Both flags are set together so the two choices stay mutually exclusive, and the
            // latest click wins.
            this.isResubmit = false;
            this.isCancel = true;
        }

        /// <summary>
        /// 再次提交操作
        /// </summary>
        private void sbResubmit_Click(object sender, EventArgs e)
        {
            this.isResubmit = true;
            this.isCancel = false;
        }
        #endregion
    }
}
