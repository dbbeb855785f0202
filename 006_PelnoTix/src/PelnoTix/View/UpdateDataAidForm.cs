using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TALVENO.Server.BLL;

namespace PelnoTix.View
{
    /// <summary>
    /// 初始化数据: the data sets of the local database (007's sync, by their names) to copy from the
    /// server again; the chosen ones are synchronised with their progress shown.
    /// </summary>
    public class UpdateDataAidForm : Form
    {
        public CheckedListBox lstData = new CheckedListBox();
        public LabelControl lblProgress = new LabelControl();
        public SimpleButton btnStart = new SimpleButton();
        private SynchronizationDataServerBLL sync;

        public UpdateDataAidForm()
        {
            Text = "初始化数据";
            ClientSize = new Size(320, 420);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            lstData.SetBounds(12, 12, 296, 330);
            lstData.CheckOnClick = true;
            // The data sets by their own (Chinese) names; the Latin names are other names of 全部
            // and of the local order tables.
            foreach (string name in Enum.GetNames(typeof(SynchronizationDataServerBLL.SynchronizationData)))
                if (name[0] > 127)
                    lstData.Items.Add(name);
            lblProgress.Location = new Point(12, 352);
            lblProgress.AutoSize = true;
            btnStart.Text = "开始";
            btnStart.SetBounds(228, 384, 80, 25);
            btnStart.Click += delegate { Start(); };
            Controls.AddRange(new Control[] { lstData, lblProgress, btnStart });
        }

        /// <summary>Synchronises the checked data sets; the form closes when done.</summary>
        public void Start()
        {
            if (lstData.CheckedItems.Count == 0)
            {
                MessageBox.Show("请选择要初始化的数据。", "提示");
                return;
            }
            btnStart.Enabled = false;
            sync = new SynchronizationDataServerBLL();
            foreach (object item in lstData.CheckedItems)
                sync.Synchronizationdata.Add((SynchronizationDataServerBLL.SynchronizationData)Enum.Parse(typeof(SynchronizationDataServerBLL.SynchronizationData), item.ToString()));
            sync.ProgressChanged += delegate (ProgressChangedEventArgs e) { lblProgress.Text = ((AsynchronousServerBLL.CalculatePrimeProgressChangedEventArgs)e).Msg; };
            sync.CalculatePrimeCompleted += delegate
            {
                if (!string.IsNullOrEmpty(sync.err))
                    MessageBox.Show(sync.err, "初始化数据");
                DialogResult = DialogResult.OK;
                Close();
            };
            sync.CalculatePrimeAsync("UpdateData");
        }
    }
}
