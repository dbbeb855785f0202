/*
 * Borderless loading window that, once shown, starts an asynchronous data synchronisation limited
 * to the order-people data set. It shows each progress message in its docked loading control and
 * closes itself when the run reports completion. Load calls InitializeLoad, which queues the data
 * set and attaches both handlers before starting the run.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using PelnoTix.Localhost.BLL;
using TALVENO.MODEL;
using TALVENO.Localhost.DAL;
using TALVENO.Server.DAL;
using DevExpress.Data;
using TALVENO.Server.BLL;


namespace PelnoTix.View
{
    public partial class OrderEntryLodingAidForm : Form
    {
        public OrderEntryLodingAidForm()
        {
            InitializeComponent();
        }

        #region 加载启动菜单
        /// <summary>
        /// 购物框计时器执行
        /// </summary>
        /// <param name="e"></param>
        private void ExecShoppingCart(ProgressChangedEventArgs e)
        {
            // The handler takes the base ProgressChangedEventArgs, so it casts to the server BLL's
            // derived type to read Msg; arguments of any other type would throw
            // InvalidCastException.
            userLodingData1.Msg = ((AsynchronousServerBLL.CalculatePrimeProgressChangedEventArgs)e).Msg;
        }
        /// <summary>
        /// 购物框计时器结束
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OverShoppingCart(object sender, CalculatePrimeCompletedEventArgs e)
        {
            // Closing on completion is the only way this borderless form goes away in the shown
            // code.
            this.Close();
        }
        #endregion

        private void OrderEntryLodingAidForm_Load(object sender, EventArgs e)
        {
            InitializeLoad();
        }

        private void InitializeLoad()
        {
            SynchronizationDataServerBLL synchronizationData =
                                                  new SynchronizationDataServerBLL();
            userLodingData1.Msg = "系统初始化启动！";
            // Only the order-people set is queued, and the same name is passed to
            // CalculatePrimeAsync below.
            synchronizationData.Synchronizationdata.Add(SynchronizationDataServerBLL.SynchronizationData.OrderPeople);
            synchronizationData.ProgressChanged += new SynchronizationDataServerBLL.ProgressChangedEventHandler(ExecShoppingCart);
            synchronizationData.CalculatePrimeCompleted += new SynchronizationDataServerBLL.CalculatePrimeCompletedEventHandler(OverShoppingCart);
            // Both handlers are attached above before the run starts, so events raised by it reach
            // this form.
            synchronizationData.CalculatePrimeAsync("OrderPeople");
        }
    }
}
