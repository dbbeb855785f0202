/*
 * A WinForms web browser control that loads the address put in its Text and overlays a 32-pixel
 * picture that opens the same address through IOctrl.OpenIELink. A context menu beside the picture
 * can open the page now, switch on a mode where every new Text opens externally instead of
 * navigating in place, or move the picture to the right edge. Both toggles are saved per control
 * Name through ctrlConfig, and Load_config restores them, so Name must be set before it runs. The
 * IValidateable members re-run label layout on each change and validate on an empty Text.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using MIDETORPublic;

namespace midetor.classlibrary
{
    public class BASC_WEBROWSER : WebBrowser, MIDETORPublic.IValidateable, midetor.classlibrary.IWFPCtrlApp
    {
        
        string Str_Text;
        EventHandler onTextChanged;
        private ToolTip toolTip1;

        private IContainer components;

        public BASC_WEBROWSER(int MaxLength, DataTable DT)
        {
            // Must run first because it creates toolTip1 and contextMenuStrip1, which are used
            // below. It also hooks SizeChanged, which the width change on the next lines fires
            // before mypicie exists.
            InitializeComponent();
            MaxLength = MaxLength < 0 ? 100 : MaxLength;
            // Clamps the width to 100..255, so 50 gives 100, 300 gives 255 and 180 stays 180. Dock
            // Fill then sizes the control to its parent once it is placed.
            this.Width = MaxLength < 100 ? 100 : MaxLength > 255 ? 255 : MaxLength;
            this.Height = 20;
            this.ScriptErrorsSuppressed = true;
            this.Dock = DockStyle.Fill;

            mypicie = new PictureBox();
            mypicie.Image = midetor.classlibrary.Properties.Resources.ie;
            mypicie.SizeMode = PictureBoxSizeMode.Zoom;
            mypicie.Cursor = Cursors.Default;
            mypicie.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            mypicie.Location = new Point(1, 1);
            mypicie.Size = new Size(32, 32);
            mypicie.ContextMenuStrip = contextMenuStrip1;
            mypicie.MouseClick+=new MouseEventHandler(picie_MouseClick);

            toolTip1.SetToolTip(mypicie, "单击此处将在IE浏览器中打开页面\r\n点击鼠标右键显示更多功能");
            this.Controls.Add(mypicie);
        }
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem tsmenu01;
        private ToolStripMenuItem tsmenu02;
        private ToolStripMenuItem tsmenu03;
        private PictureBox mypicie;
        /// <summary>
        /// Starts at DateTime.MinValue, so the first external open is never throttled.
        /// </summary>
        private DateTime lasttime;

        #region IWFPCtrlApp 成员
        private MIDETORCtrlApp _appCtrl;
        public MIDETORCtrlApp appCtrl
        {
            get
            {
                // Created lazily, so the getter never returns null unless null was assigned
                // through the setter.
                if (_appCtrl == null)
                {
                    _appCtrl = new MIDETORCtrlApp();
                }
                return _appCtrl;
            }
            set
            {
                _appCtrl = value;
            }
        }
        /// <summary>
        /// Restores both toggles from the values "1" or "0" keyed by this.Name. The position toggle
        /// is restored by calling its click handler, which flips the current state. Calling this
        /// twice, or after the picture was moved right, moves it back left.
        /// </summary>
        public void Load_config()
        {
            string s = midetor.classlibrary.ctrlConfig.Read_config("WEBROWSERIE" + this.Name, "0");
            if (s == "1")
            {
                tsmenu02.Text = "取消始终在IE显示";
                tsmenu02.Checked = true;
            }

            s = midetor.classlibrary.ctrlConfig.Read_config("WEBROWSERWz" + this.Name, "0");
            if (s == "1")
            {
                tsmenu03_Click(null, null);
            }
            
        }

        #endregion IWFPCtrlApp 成员


        /// <summary>
        /// Only the left button opens the page; a right click shows the context menu. Any exception
        /// from the open is swallowed.
        /// </summary>
        private void picie_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                try
                {
                    MIDETORPublic.IOctrl.OpenIELink(this.Str_Text);
                }
                catch { }
            }
        }

        private void tsmenu01_Click(object sender, EventArgs e)
        {
            try
            {
                // Ignores repeats within one second. For example, a call 0.4 s after the last
                // accepted one returns without opening, and lasttime is left unchanged.
                System.TimeSpan ss = DateTime.Now.Subtract(lasttime);
                if (ss.TotalSeconds < 1)
                {
                    return;
                }
                lasttime = DateTime.Now;
                this.picie_MouseClick(mypicie, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            }
            catch { }
        }

        private void tsmenu02_Click(object sender, EventArgs e)
        {
            // The mode is stored only in the item's caption. The unchecked state is the initial
            // caption set in InitializeComponent.
            if (string.Compare(tsmenu02.Text, "始终在IE中显示") == 0)
            {
                tsmenu02.Text = "取消始终在IE显示";
                tsmenu02.Checked = true;

                midetor.classlibrary.ctrlConfig.Save_config("WEBROWSERIE" + this.Name, "1");
                return;
            }
            tsmenu02.Text = "始终在IE中显示";
            tsmenu02.Checked = false;
            midetor.classlibrary.ctrlConfig.Save_config("WEBROWSERIE" + this.Name,"0");
        }

        private void tsmenu03_Click(object sender, EventArgs e)
        {
            // Right-anchored means the picture is currently on the right, so this branch switches
            // back to the left. Either way the new state is saved.
            if (mypicie.Anchor == (AnchorStyles.Top | AnchorStyles.Right))
            {
                mypicie.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                mypicie.Left = 1;
                tsmenu03.Checked = false;
                midetor.classlibrary.ctrlConfig.Save_config("WEBROWSERWz"+this.Name,"0");
            }
            else 
            {
                mypicie.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                // Places the picture 25 px in from the right edge. With Width 800 that is 800 - 32
                // - 25 = 743. The right anchor then keeps that gap on resize.
                mypicie.Left = this.Width - mypicie.Width-(25);
                
                tsmenu03.Checked = true;

                midetor.classlibrary.ctrlConfig.Save_config("WEBROWSERWz"+this.Name,"1");
            }
            
        }
        #region ICtrlConfig 成员

        public override string Text
        {
            get
            {
                // Never null: Mono makes the window from this text.
                return this.Str_Text ?? "";
            }
            set
            {
                this.Str_Text = value;
                // In external mode the control shows a fixed page only if nothing is loaded yet.
                // It then opens the new address externally, subject to the one-second throttle in
                // tsmenu01_Click.
                if(tsmenu02.Checked==false)
                    this.Navigate(value);
                else
                {
                    if (this.Url == null || string.IsNullOrEmpty(this.Url.ToString()))
                        this.Navigate("http://intranet.example/openinie.htm");
                    tsmenu01_Click(tsmenu01,null);
                }
            }
        }


        public event EventHandler TextChanged
        {
            add { onTextChanged += value; }
            remove { onTextChanged -= value; }
        }
        #endregion

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmenu01 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmenu02 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmenu03 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmenu01,
            this.tsmenu02,
            this.tsmenu03});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(155, 70);
            // 
            // tsmenu01
            // 
            this.tsmenu01.Name = "tsmenu01";
            this.tsmenu01.Size = new System.Drawing.Size(154, 22);
            this.tsmenu01.Text = "IE中显示";
            this.tsmenu01.Click += new System.EventHandler(this.tsmenu01_Click);
            // 
            // tsmenu02
            // 
            this.tsmenu02.Name = "tsmenu02";
            this.tsmenu02.Size = new System.Drawing.Size(154, 22);
            this.tsmenu02.Text = "始终在IE中显示";
            this.tsmenu02.Click += new System.EventHandler(this.tsmenu02_Click);
            // 
            // tsmenu03
            // 
            this.tsmenu03.Name = "tsmenu03";
            this.tsmenu03.Size = new System.Drawing.Size(154, 22);
            this.tsmenu03.Text = "右侧停靠";
            this.tsmenu03.Click += new System.EventHandler(this.tsmenu03_Click);
            // 
            // BASC_WEBROWSER
            // 
            this.SizeChanged += new System.EventHandler(this.BASC_WEBROWSER_SizeChanged);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void BASC_WEBROWSER_SizeChanged(object sender, EventArgs e)
        {
            // Guards the SizeChanged events raised inside the constructor before mypicie is
            // assigned.
            if (this.mypicie == null) 
            {
                return;
            }

            // The picture shows only on a large control. 300x400 shows it, while 300x200 or
            // 150x400 hides it.
            if (this.Width > 200 && this.Height > 260)
            {
                this.mypicie.Visible = true;
            }
            else 
            {
                this.mypicie.Visible = false;
            }
        }

        #region IValidateable 成员
        private bool m_Mustable;
        public bool Mustable
        {
            get
            {
                return m_Mustable;
            }
            set
            {
                m_Mustable = value;
            }
        }

        private string m_Descript;
        public string Descript
        {
            get
            {
                return m_Descript;
            }
            set
            {
                m_Descript = value;
            }
        }

        private Label m_Label;
        public Label OwnedLabel
        {
            get
            {
                return m_Label;
            }
            set
            {
                m_Label = value;
                // Each layout-related setter re-places the owned labels right after storing its
                // value.
                MIDETORPublic.Utility.LayoutLabel(this, false);
            }
        }

        private MIDETORPublic.LableLayout m_Layout;
        public MIDETORPublic.LableLayout LabelLayout
        {
            get
            {
                return m_Layout;
            }
            set
            {
                m_Layout = value;
                MIDETORPublic.Utility.LayoutLabel(this, false);
            }
        }

        private bool m_AutoLayoutLable;
        public bool AutoLayoutLabel
        {
            get
            {
                return m_AutoLayoutLable;
            }
            set
            {
                m_AutoLayoutLable = value;
                MIDETORPublic.Utility.LayoutLabel(this, false);
            }
        }
        private Label m_TitleLabel;
        public Label OwnedTitle
        {
            get
            {
                return m_TitleLabel;
            }
            set
            {
                m_TitleLabel = value;
                MIDETORPublic.Utility.LayoutLabel(this, false);
            }
        }


        public MIDETORPublic.ValidatedType PerformValidate()
        {
            // Text never returns null, so a required control with no address reports Empty.
            if (this.m_Mustable && String.IsNullOrEmpty(this.Text))
            {
                return MIDETORPublic.ValidatedType.Empty;
            }
            return MIDETORPublic.ValidatedType.Successful;

        }
        #endregion

        #region 设置标签位置
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            // Keeps the owned labels following the control as it moves or resizes.
            MIDETORPublic.Utility.LayoutLabel(this, false);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            MIDETORPublic.Utility.LayoutLabel(this, false);
        }
        #endregion
    }
}
