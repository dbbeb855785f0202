/*
 * Shows network quality as five rising bars. A BackgroundWorker pings the host part of PingUrl
 * every 2000 ms and turns the round-trip time into a level from 0 to 6. Setting PingUrl, or a
 * change of Enabled or Visible, runs startTest, which cancels the previous worker and starts a new
 * one. The worker writes m_NetValue, m_BarColor and m_LocalRoundtripTime, which OnPaint and
 * calculateToolTip read later on the UI thread, and it hands the tooltip text over through Invoke.
 * For the two slowest levels the tooltip also pings ReferenceHost, to tell a slow local network
 * from a fault further out.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Net.NetworkInformation;

namespace midetor.classlibrary.BASC
{
    public class PingnetCtrl : Control
    {
        /// <summary>
        /// Quality level: 0 after a ping that got no successful reply, otherwise 1 (worst) to 6
        /// (best) from calculatePingValue. OnPaint lights the first m_NetValue of five bars, so
        /// level 6 looks the same as level 5.
        /// </summary>
        int m_NetValue;
        /// <summary>
        /// Round trip in ms of the last successful ping to PingUrl. It is -1 before the first
        /// success and after a ping that throws; a non-success reply leaves it unchanged.
        /// </summary>
        long m_LocalRoundtripTime;
        ToolTip m_InnerToolTip;
        IContainer components;
        /// <summary>
        /// Polling worker. Each startTest call creates a new one and does not reuse the old one.
        /// </summary>
        BackgroundWorker m_Invoker;
        string m_PingUrl;
        /// <summary>
        /// Fill colour of the lit bars. A failed ping skips calculateBarColor, so the colour keeps
        /// its last value.
        /// </summary>
        Color m_BarColor = Color.Red;

        public PingnetCtrl()
        {
            // The double-buffered, WM_PAINT-only painting suits a control that the worker
            // invalidates every 2000 ms. ResizeRedraw repaints the bars whenever the size changes.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | 
                ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | 
                ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
            m_LocalRoundtripTime = -1;
        }
        /// <summary>The outside host pinged for reference when the server answers slowly (a setting).</summary>
        public static string ReferenceHost = "www.baidu.com";

        /// <summary>
        /// The value must be an absolute URI, because the worker parses it with new Uri and pings
        /// only its DnsSafeHost. Every set restarts polling, even when the value is the same.
        /// </summary>
        public string PingUrl
        {
            get
            {
                return m_PingUrl;
            }
            set
            {
                m_PingUrl = value;
                startTest();
            }
        }
        /// <summary>
        /// Only requests cancellation and does not wait. The worker checks the request at the top
        /// of its next loop pass, which can come after a 10 000 ms ping plus the 2000 ms sleep.
        /// </summary>
        public void Stop()
        {
            if (m_Invoker != null)
            {
                if (m_Invoker.IsBusy)
                {
                    m_Invoker.CancelAsync();
                }
            }
        }
        /// <summary>
        /// Disposing components also disposes the tooltip, because InitializeComponent created the
        /// tooltip inside that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        { 
            if (disposing)
            {
                if (m_Invoker != null) m_Invoker.Dispose();
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Sets the default 200 by 20 size that OnPaint divides into five bars.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            m_InnerToolTip = new ToolTip(components);
            this.SuspendLayout();
            this.Size = new Size(200, 20);
            this.ResumeLayout(false);
        }
        #region 代理方法
        /// <summary>
        /// Lets the worker thread marshal setToolTip onto the UI thread through Control.Invoke.
        /// </summary>
        private delegate void invokeSetTip(string str);
        #endregion
        void startTest()
        {
            // For levels 1 and 2, calculateToolTip pings an outside host synchronously, which can
            // hold the calling thread up to the 10 000 ms timeout, so those levels are left to
            // the polling worker.
            if (m_NetValue == 0 || m_NetValue > 2)
            {
                setToolTip(calculateToolTip());
            }
            // The old worker only receives a cancellation request and may still be inside a ping
            // or a sleep. For that time it and the new worker both run and both write the shared
            // fields.
            if (m_Invoker != null)
            {
                if (m_Invoker.IsBusy)
                {
                    m_Invoker.CancelAsync();
                }
            }
            m_Invoker = new BackgroundWorker();
            m_Invoker.WorkerSupportsCancellation = true;
            m_Invoker.DoWork += new DoWorkEventHandler(m_Invoker_DoWork);
            m_Invoker.RunWorkerAsync();
        }
        void m_Invoker_DoWork(object sender, DoWorkEventArgs e)
        {

            // Starts at level 1 with red bars, so the control shows a poor reading until the first
            // ping returns.
            m_NetValue = 1;
            calculateBarColor(m_NetValue);
            // The worker ends once the URL is empty or the control is disposed, disabled, hidden
            // or in the designer. OnEnabledChanged and OnVisibleChanged call startTest again so
            // polling can resume.
            while (!string.IsNullOrEmpty(m_PingUrl) != false && DesignMode == false && IsDisposed == false && Enabled && Visible)
            {
                BackgroundWorker bk = sender as BackgroundWorker;
                if (bk.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                bool pingOk = false;
                try
                {
                    using (Ping ping = new Ping())
                    {
                        // A URL without a scheme makes new Uri throw; the catch then records a
                        // failed ping.
                        Uri u = new Uri(m_PingUrl);
                        // A non-success status, such as a timeout after 10 000 ms, leaves pingOk
                        // false and keeps the previous m_LocalRoundtripTime.
                        PingReply pReply = ping.Send(u.DnsSafeHost, 10000);
                        if (pReply.Status == IPStatus.Success)
                        {
                            m_LocalRoundtripTime = pReply.RoundtripTime;
                            pingOk = true;
                        }
                    }
                }
                catch
                {
                    m_LocalRoundtripTime = -1;
                    pingOk = false;
                }
                // Level 0 means no reply; it is replaced only when the ping succeeded.
                m_NetValue = 0;
                if (pingOk) {
                    m_NetValue = calculatePingValue(m_LocalRoundtripTime);
                    calculateBarColor(m_NetValue);
                }

                // Computed here on the worker thread because for levels 1 and 2 it runs a second
                // blocking ping.
                string tipText = calculateToolTip();
                
                invokeSetTip inTip = new invokeSetTip(this.setToolTip);
                if (IsDisposed == false)
                {
                    Invoke(inTip, new object[] { tipText });//不可使用 BeginInvoke,否则 dispose异常                
                    Invalidate();
                    // The 2000 ms sleep sets the polling rate.
                    System.Threading.Thread.Sleep(2000);
                }
            }
        }
        void setToolTip(string tipText)
        {
            
            m_InnerToolTip.SetToolTip(this, tipText);
        }
        /// <summary>
        /// Maps a round trip in ms to a level by band: below 2 gives 6, 2–49 gives 5, 50–99 gives
        /// 4, 100–199 gives 3, 200–2999 gives 2, and 3000 or more gives 1. For example, 75 ms falls
        /// in the 50–99 band and gives level 4. It never returns 0.
        /// </summary>
        int calculatePingValue(long roundtripTime)
        {
            if (roundtripTime < 2)
            {
                return 6;
            }
            else if (roundtripTime >= 2 && roundtripTime < 50)
            {
                return 5;
            }
            else if (roundtripTime >= 50 && roundtripTime < 100)
            {
                return 4;
            }
            else if (roundtripTime >= 100 && roundtripTime < 200)
            {
                return 3;
            }
            else if (roundtripTime >= 200 && roundtripTime < 3000)
            {
                return 2;
            }
            else
                return 1;
        }
        /// <summary>
        /// Levels 1–2 give red, 3–4 give yellow, and anything else (5, 6 or 0) gives green.
        /// </summary>
        void calculateBarColor(int netValue)
        {
            switch (netValue)
            {
                case 1:
                case 2:
                    m_BarColor = Color.Red;
                    break;
                case 3:
                case 4:
                    m_BarColor = Color.Yellow;
                    break;
                default:
                    m_BarColor = Color.Green;
                    break;
            }
        }
        /// <summary>
        /// Builds the text from m_NetValue. Level 0 gives the no-network text, and levels 3–4 and
        /// 5–6 each have their own wording with m_LocalRoundtripTime. For levels 1–2 it pings
        /// ReferenceHost. A reference reply that also ranks 1 or 2 blames the local network, a
        /// faster one points outward, and a failed reference ping falls back to the no-network
        /// text.
        /// </summary>
        string calculateToolTip()
        {
            string txt = "无网络";
            if (m_NetValue == 0)
                return txt;
            if (m_NetValue > 2)
            {
                switch (m_NetValue)
                {
                    case 3:
                    case 4:
                        txt = string.Format("网络好:{0}毫秒", m_LocalRoundtripTime);
                        break;
                    default:
                        txt = string.Format("网络良好:{0}毫秒", m_LocalRoundtripTime);
                        break;

                }
                return txt;
            }
            bool pingOk=false;
            // Holds only the reference ping's time for the text; m_LocalRoundtripTime is left
            // untouched.
            long RoundtripTime=-1;
            try
            {
                using (Ping ping = new Ping())
                {
                    PingReply pReply = ping.Send(ReferenceHost, 10000);
                    if (pReply.Status == IPStatus.Success)
                    {
                        RoundtripTime = pReply.RoundtripTime;
                        pingOk = true;
                    }
                }
            }
            catch
            {
                pingOk = false;
            }
            if (pingOk)
            {
                int mv = calculatePingValue(RoundtripTime);
                switch (mv)
                {
                    case 0:
                        txt = "无网络";
                        break;
                    case 1:
                    case 2:
                        txt = string.Format("本地网络慢，请检查内网是否有下载，在线电影等！参考Ping值:{0}毫秒", RoundtripTime);
                        break;
                    default: txt = string.Format("外网可能有问题，请使用tracert命令检查故障原因！参考Ping值:{0}毫秒", RoundtripTime);
                        break;
                }
            }
            return txt;
        }
        /// <summary>
        /// Splits the client area into five columns of width (Width-1)/5; bar i is i*(Height-1)/5
        /// tall and stands on the bottom edge. At the default 200 by 20 size, w = 39 and h = 3, so
        /// bar 3 spans x 78 to 117 and y 10 to 19.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {

            base.OnPaint(e);
            Rectangle rect = ClientRectangle;
            int bottom = rect.Bottom - 1;
            int w = (rect.Width - 1) / 5;
            int h = (rect.Height - 1) / 5;
            using (Pen pen = new Pen(Color.Black, 1))
            {
                for (int i = 1; i < 6; i++)
                {
                    Rectangle barRect = Rectangle.FromLTRB(
                        w * (i - 1),
                        bottom - i * h,
                        w * i,
                        bottom);
                    // Bar i is lit when i-1 < m_NetValue, so level 3 fills bars 1 to 3 and leaves
                    // the rest light grey.
                    using (SolidBrush brush = new SolidBrush(i - 1 < m_NetValue ? m_BarColor : Color.LightGray))
                    {
                        e.Graphics.FillRectangle(brush, barRect);
                    }
                    e.Graphics.DrawRectangle(SystemPens.ControlText, barRect);
                }
            }
            // At level 0 every bar is grey, and a red cross over the whole control marks the
            // outage.
            if (m_NetValue == 0)
            {
                using (Pen darkPen = new Pen(Color.Red, 2))
                {
                    e.Graphics.DrawLine(darkPen, 0, 0, rect.Width, rect.Height);
                    e.Graphics.DrawLine(darkPen, rect.Width, 0, 0, rect.Height);
                }
            }
        }
        /// <summary>
        /// The worker loop stops while the control is disabled or hidden, so this and
        /// OnVisibleChanged start a new worker.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            startTest();
        }
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            startTest();
        }
    }
}
