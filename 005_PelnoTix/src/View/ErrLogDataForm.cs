/*
 * Shows the error log in a read-only memo. On load it reads the log text through config and moves
 * the caret to the end, then scrolls there so the newest entries are visible. The clear button
 * asks for a Yes first. It then empties the memo, deletes the file at config.pathErr and closes
 * the form. Any exception is shown in a message box instead. The checkbox switches word wrap.
 */
using System;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraEditors;


namespace PelnoTix.View
{
    /// <summary>
    /// 验货错误信息窗体类
    /// </summary>
    public partial class ErrLogDataForm : Form
    {

        public ErrLogDataForm()
        {
            InitializeComponent();
        }

        private void memoEdit1_EditValueChanged(object sender, EventArgs e)
        {

        }

        private void sbSubmit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定要清空日志信息吗？此操作无法恢复。", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    // The memo is emptied before the delete, so it stays blank even when the
                    // delete fails and the error message appears.
                    this.memoEdit1.Text = "";
                    FileInfo fi_from = new FileInfo(config.pathErr);
                    fi_from.Delete();
                    MessageBox.Show("清除成功。");
                    sbSubmit_Click(sender, e);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("清除异常：" + ex.Message);
                }
            }



        }

        private void ErrLogDataForm_Load(object sender, EventArgs e)
        {
            Application.DoEvents();
            this.memoEdit1.Text = config.ReadErrLogs();
            this.memoEdit1.SelectionStart = this.memoEdit1.Text.Length;
            this.memoEdit1.ScrollToCaret();     
        }

        private void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkEdit1.Checked)
                this.memoEdit1.Properties.WordWrap = true;
            else
                this.memoEdit1.Properties.WordWrap = false;
        }


    }
}
