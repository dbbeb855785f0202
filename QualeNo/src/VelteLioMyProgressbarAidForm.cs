/*
 * Shows a borderless overlay, with a label and a picture, over another form. The overlay's modal
 * loop runs on its own thread, so the host's thread stays free. ShowOrHideLoadPanel(true, ...)
 * sizes the overlay to the host and starts the show thread and a watch thread;
 * ShowOrHideLoadPanel(false, ...) closes it. The hideRequested flag, guarded by sync, lets a hide
 * that arrives before the overlay's window exists still close it once Load runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using MIDETORPublic;
using TALVENO.Helper;

namespace QualeNo
{
    public partial class VelteLioMyProgressbarAidForm : Form
    {
        int x = 0;              //左边
        int y = 0;              //顶部
        int w = 0;              //宽
        int h = 0;              //高
        string title = "";      //标题
        Form form = null;       //PP主窗体
        Thread td = null;       //显示用的线程
        Thread tdd = null;      //判断用的线程
        readonly object sync = new object();
        bool hideRequested = false;





        #region 异步显示
        public VelteLioMyProgressbarAidForm(int x,int y)
        {
            InitializeComponent();
            this.x = x;
            this.y = y;
            Control.CheckForIllegalCrossThreadCalls = false;
        }

        /// <summary>
        /// 初始化窗体 参数 获得窗体和 各自左边 和结束线程
        /// </summary>
        /// <param name="f">要是使用的窗体</param>
        void InitializationFrm(Form f)
        {
            TopMost = true;
            // For a host at Left 100 and Top 50, sized 600 by 400, the overlay sits at (108, 80)
            // and is sized 584 by 364.
            x = f.Left+8;
            y = f.Top + 30;
            w = f.Width-16;
            h = f.Height-36;
            title = f.Text;
            Width = w;
            Height = h;
            Text = title;
            form = f;
            Location = new Point(x, y);
            BringToFront();//显示到最前端
            Activate();    //窗口可激活 防止重叠窗口被激活
        }

        /// <summary>
        /// 显示进度条
        /// </summary>
        /// <param name="showOrhide">是否需要显示</param>
        public void ShowOrHideLoadPanel(bool showOrhide, string lblText, Form form)
        {
            //lblText要加的文字
            //Form 窗体
            if (showOrhide)//显示
            {
                TopMost = true;
                InitializationFrm(form);
                label1.Text = lblText;
                // The label is centred horizontally and raised half its height above centre. With
                // Height 364 and a label 12 high, Top is 182 - 6 - 6 = 170, and the picture goes 3
                // below it, at 185.
                label1.SetBounds(Width / 2 - label1.Width / 2,
                        Height / 2 - label1.Height / 2 - label1.Height / 2,
                         label1.Width, label1.Height);
                pictureBox1.SetBounds(Width / 2 - pictureBox1.Width / 2,
                        label1.Top+label1.Height + 3,
                        pictureBox1.Width, pictureBox1.Height);
                // Cleared before the threads start, so a hide left over from an earlier showing
                // cannot close this one during Load.
                lock (sync) { hideRequested = false; }
                //启动线程用于显示
                td = new Thread(ShowForm);
                td.Start();
                //启动线程 用于判断父窗口 的状态 
                tdd = new Thread(Check);
                tdd.Start();
            }
            else//隐藏
            {
                // Closes the overlay on its own thread, then aborts the watch thread.
                CloseOnOwnThread();
                if (tdd != null) tdd.Abort();
                
            }
        }
        private void MyProgressbarFrm_Load(object sender, EventArgs e)
        {
            Location = new Point(x, y);
            lock (sync)
            {
                // A hide that came before the handle existed could not be posted, so it is
                // honoured here. BeginInvoke delays Close until Load has finished.
                if (hideRequested)
                    BeginInvoke(new MethodInvoker(Close));
            }
        }

        private void CloseOnOwnThread()
        {
            lock (sync)
            {
                hideRequested = true;
                // BeginInvoke needs a window handle. Without one, only the flag is set, and
                // MyProgressbarFrm_Load closes the form later.
                if (IsHandleCreated && !IsDisposed)
                    BeginInvoke(new MethodInvoker(Close));
            }
        }
        /// <summary>
        /// 线程用 显示窗体
        /// </summary>
        private void ShowForm()
        {
            TopMost = true;
            if (!IsDisposed)
                ShowDialog();
        }

        /// <summary>
        /// 线程用于监视窗体是否隐藏或者生成了窗体收到影响 调成激活
        /// </summary>
        private void Check()
        {
            while (true)
            {
                //当父窗体被关闭时 关闭进度条面板 
                if (form.IsDisposed)
                {
                    CloseOnOwnThread();
                    // The watch loop has no other exit. It ends when this thread or the hide path
                    // aborts it.
                    tdd.Abort();
                }
                //当前激活窗体是PP窗体时 本窗体要Activate激活
                if (Form.ActiveForm == form && IsHandleCreated && !IsDisposed)
                {
                    // Checked every 100 ms: whenever the host is the active form, the overlay is
                    // reactivated so it stays above the host.
                    BeginInvoke(new MethodInvoker(Activate));
                }
                Thread.Sleep(100); //100毫秒
            }
        }


        #endregion




    }
}
