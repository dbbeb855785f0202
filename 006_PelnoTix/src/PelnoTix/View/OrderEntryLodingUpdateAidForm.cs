/*
 * A borderless, centred loading form that runs the server-side UpdatedinRealtime update once it is
 * first shown, shows any error text in a message box, and then closes itself. The Shown event, not
 * Load, is wired to OrderEntryLodingAidForm_Load, so the update starts only after the form is on
 * screen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PelnoTix.View
{
    /// <summary>
    /// 订单 加载 服务数据 窗体
    /// </summary>
    public class OrderEntryLodingUpdateAidForm : Form
    {
        private void InitializeComponent()
        {
            this.userLodingData1 = new PelnoTix.UserControls.OrderEntryLodingUserControl();
            this.SuspendLayout();
            // 
            // userLodingData1
            // 
            this.userLodingData1.Dock = DockStyle.Fill;
            this.userLodingData1.Location = new Point(0, 0);
            this.userLodingData1.Msg = "更新 产品信息，产品明细，产品库存，请稍候。。。\r\n";
            this.userLodingData1.Name = "userLodingData1";
            this.userLodingData1.Size = new Size(413, 133);
            this.userLodingData1.TabIndex = 0;
            // 
            // OrderEntryLodingAidForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(413, 133);
            this.Controls.Add(this.userLodingData1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "OrderEntryLodingAidForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ZendazoOrderLoding";
            this.Shown += new EventHandler(this.OrderEntryLodingAidForm_Load);
            this.ResumeLayout(false);

        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if ((components != null))
                    components.Dispose();

            base.Dispose(disposing);
        }
        private IContainer components = null;

        public OrderEntryLodingUpdateAidForm()
        {
            InitializeComponent();
        }

        void OverShoppingCart(object sender, TALVENO.Server.BLL.CalculatePrimeCompletedEventArgs e)
        {
            this.Close();
        }

        PelnoTix.UserControls.OrderEntryLodingUserControl userLodingData1;


        private void OrderEntryLodingAidForm_Load(object sender, EventArgs e)
        {
            this.InitializeLoad();
        }

        /// <summary>
        /// 加载事件
        /// </summary>
        private void InitializeLoad()
        {
            // Lets the pending paint of the loading message run before the synchronous Update call
            // blocks the UI thread until it returns.
            Application.DoEvents();
            TALVENO.Server.BLL.UpdatedinRealtime pse = new TALVENO.Server.BLL.UpdatedinRealtime();
            string sErr = "";
            pse.Update(ref sErr);
            if (sErr != "")
            {
                MessageBox.Show(sErr, "更新错误");
            }
            this.Close();
        }
    }
}
