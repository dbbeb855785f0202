/*
 * Provides a multi-line DevExpress memo editor with a right-click menu of editing commands, a
 * full-screen editing mode and required-field validation. The constructors build the menu through
 * InitializeComponent and wire each item to a handler. The full-screen item opens a maximized form
 * holding a second instance named "rtf_fullsrceen" and hides this one. Closing that form copies
 * the text back and shows this editor again. Setting the owned labels, the layout mode, the
 * location or the size re-runs Utility.LayoutLabel on this control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using MIDETORPublic;
namespace midetor.classlibrary
{
    [ToolboxBitmap(typeof(RichTextBox))]
    public class BASC_RICHTEXT : DevExpress.XtraEditors.MemoEdit, IValidateable,IWFPCtrlApp
    {
        /// <summary>
        /// Container that owns the context menu, so disposing it also releases the menu.
        /// </summary>
        private IContainer components;


        #region InitializeComponent
        private ContextMenuStrip conMenurRich;
        private ToolStripMenuItem TlSpMenusallrtb;
        private ToolStripSeparator tlssrxt01;
        private ToolStripMenuItem TlSpMenuCopyAll;
        private ToolStripMenuItem TlSpMenucopyrtb;
        private ToolStripMenuItem TlSpMenupasrtb;
        private ToolStripSeparator tlssrxt02;
        private ToolStripMenuItem TlSpMenuundo;
        private ToolStripMenuItem TLSpMenuRedo;
        private ToolStripMenuItem TlSpMenulen;
        /// <summary>
        /// Internal rather than private so a full-screen copy's F11 item text can be changed by the
        /// instance that created it.
        /// </summary>
        internal ToolStripMenuItem TlSpFull;
        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
            { this.components.Dispose(); }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the ten menu entries in display order: select all, a separator, three copy/paste
        /// entries, a separator, then undo, redo, character count and the F11 full-screen toggle.
        /// </summary>
        private void InitializeComponent()
        {

            this.components = new System.ComponentModel.Container();
            this.conMenurRich = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.TlSpMenusallrtb = new System.Windows.Forms.ToolStripMenuItem();
            this.tlssrxt01 = new System.Windows.Forms.ToolStripSeparator();
            this.TlSpMenuCopyAll = new System.Windows.Forms.ToolStripMenuItem();
            this.TlSpMenucopyrtb = new System.Windows.Forms.ToolStripMenuItem();
            this.TlSpMenupasrtb = new System.Windows.Forms.ToolStripMenuItem();
            this.tlssrxt02 = new System.Windows.Forms.ToolStripSeparator();
            this.TlSpMenuundo = new System.Windows.Forms.ToolStripMenuItem();
            this.TLSpMenuRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.TlSpMenulen = new System.Windows.Forms.ToolStripMenuItem();
            this.TlSpFull = new System.Windows.Forms.ToolStripMenuItem();
            this.conMenurRich.SuspendLayout();
            this.SuspendLayout();
            // 
            // conMenurRich
            // 
            this.conMenurRich.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TlSpMenusallrtb,
            this.tlssrxt01,
            this.TlSpMenuCopyAll,
            this.TlSpMenucopyrtb,
            this.TlSpMenupasrtb,
            this.tlssrxt02,
            this.TlSpMenuundo,
            this.TLSpMenuRedo,
            this.TlSpMenulen,
            this.TlSpFull});
            this.conMenurRich.Name = "conMenurRich";
            this.conMenurRich.Size = new System.Drawing.Size(174, 192);
            // 
            // TlSpMenusallrtb
            // 
            this.TlSpMenusallrtb.Name = "TlSpMenusallrtb";
            this.TlSpMenusallrtb.Size = new System.Drawing.Size(173, 22);
            this.TlSpMenusallrtb.Text = "全选 Ctrl+A";
            // 
            // tlssrxt01
            // 
            this.tlssrxt01.Name = "tlssrxt01";
            this.tlssrxt01.Size = new System.Drawing.Size(170, 6);
            // 
            // TlSpMenuCopyAll
            // 
            this.TlSpMenuCopyAll.Name = "TlSpMenuCopyAll";
            this.TlSpMenuCopyAll.Size = new System.Drawing.Size(173, 22);
            this.TlSpMenuCopyAll.Text = "复制全部(Ctrl+A,C)";
            // 
            // TlSpMenucopyrtb
            // 
            this.TlSpMenucopyrtb.Name = "TlSpMenucopyrtb";
            this.TlSpMenucopyrtb.Size = new System.Drawing.Size(173, 22);
            this.TlSpMenucopyrtb.Text = "复制 Ctrl+C";
            // 
            // TlSpMenupasrtb
            // 
            this.TlSpMenupasrtb.Name = "TlSpMenupasrtb";
            this.TlSpMenupasrtb.Size = new System.Drawing.Size(173, 22);
            this.TlSpMenupasrtb.Text = "粘贴 Ctrl+V";
            // 
            // tlssrxt02
            // 
            this.tlssrxt02.Name = "tlssrxt02";
            this.tlssrxt02.Size = new System.Drawing.Size(170, 6);
            // 
            // TlSpMenuundo
            // 
            this.TlSpMenuundo.Name = "TlSpMenuundo";
            this.TlSpMenuundo.Size = new System.Drawing.Size(173, 22);
            this.TlSpMenuundo.Text = "撤销 Ctrl+Z";
            // 
            // TLSpMenuRedo
            // 
            this.TLSpMenuRedo.Name = "TLSpMenuRedo";
            this.TLSpMenuRedo.Size = new System.Drawing.Size(173, 22);
            this.TLSpMenuRedo.Text = "恢复";
            // 
            // TlSpMenulen
            // 
            this.TlSpMenulen.Name = "TlSpMenulen";
            this.TlSpMenulen.Size = new System.Drawing.Size(173, 22);
            this.TlSpMenulen.Text = "字符数";
            // 
            // TlSpFull
            // 
            this.TlSpFull.Name = "TlSpFull";
            this.TlSpFull.ShortcutKeys = System.Windows.Forms.Keys.F11;
            this.TlSpFull.Size = new System.Drawing.Size(173, 22);
            this.TlSpFull.Text = "全屏";
            this.conMenurRich.ResumeLayout(false);
            this.ResumeLayout(false);

            this.Font = new System.Drawing.Font("新宋体", 9F);

        }


        #endregion




        #region Shows
        /// <summary>
        /// Designer constructor; unlike the sized constructor it leaves MaxLength, AcceptsTab and
        /// AcceptsReturn at their DevExpress defaults.
        /// </summary>
        public BASC_RICHTEXT()
        {
            this.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            InitializeComponent();
            // The menu must be attached and its handlers wired only after InitializeComponent has
            // created the items, or these lines would dereference null fields.
            this.ContextMenuStrip = conMenurRich;




            TlSpMenusallrtb.Click += new System.EventHandler(this.TlSpMenusallrtb_Click);
            TlSpMenuCopyAll.Click += new System.EventHandler(this.TlSpMenuCopyAll_Click);
            TlSpMenucopyrtb.Click += new System.EventHandler(this.TlSpMenucopyrtb_Click);
            TlSpMenupasrtb.Click += new System.EventHandler(this.TlSpMenupasrtb_Click);
            TlSpMenuundo.Click += new System.EventHandler(this.TlSpMenuundo_Click);
            TLSpMenuRedo.Click += new System.EventHandler(this.TLSpMenuRedo_Click);
            TlSpMenulen.Click += new System.EventHandler(this.TlSpMenulen_Click);
            TlSpFull.Click += new System.EventHandler(this.TlSpFull_Click);
        }
        /// <summary>
        /// The DataTable argument is not read.
        /// </summary>
        public BASC_RICHTEXT(int MaxLength,DataTable DT)
        {
            // A negative limit becomes 100. Only the local parameter changes here, not the
            // MaxLength property.
            MaxLength = MaxLength < 0 ? 100 : MaxLength;
            // The width is clamped to 100..255 pixels. For example, 50 gives a width of 100, 180
            // gives 180, and 300 gives 255 while the length limit stays 300.
            this.Width = MaxLength<100?100:(MaxLength > 255 ? 255 : MaxLength);
            this.Properties.MaxLength = MaxLength;
            this.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.Properties.AcceptsTab = true;
            this.Properties.AcceptsReturn = true;
            InitializeComponent();
            this.ContextMenuStrip = conMenurRich;
            TlSpMenusallrtb.Click += new System.EventHandler(this.TlSpMenusallrtb_Click);
            TlSpMenuCopyAll.Click += new System.EventHandler(this.TlSpMenuCopyAll_Click);
            TlSpMenucopyrtb.Click += new System.EventHandler(this.TlSpMenucopyrtb_Click);
            TlSpMenupasrtb.Click += new System.EventHandler(this.TlSpMenupasrtb_Click);
            TlSpMenuundo.Click += new System.EventHandler(this.TlSpMenuundo_Click);
            TLSpMenuRedo.Click += new System.EventHandler(this.TLSpMenuRedo_Click);
            TlSpMenulen.Click += new System.EventHandler(this.TlSpMenulen_Click);
            TlSpFull.Click += new System.EventHandler(this.TlSpFull_Click);
        }
        public int MaxLength
        {
            get {
                return this.Properties.MaxLength;
            }
            set {
                this.Properties.MaxLength = value;
            }
        }
        #endregion

        #region Components
        private MIDETORCtrlApp _appCtrl;
        #endregion

        #region IWFPCtrlApp
        public MIDETORCtrlApp appCtrl
        {
            // A default MIDETORCtrlApp is created on first read, so this getter never returns null
            // unless a later set stores null.
            get
            {
                if (_appCtrl == null)
                {
                    _appCtrl = new MIDETORCtrlApp();
                }
                return _appCtrl;
            }
            set
            { _appCtrl = value; }
        }


        #endregion

        #region Overrides
        #region Text属性
        /// <summary>
        /// Line breaks are stored in the control as CRLF but exposed to callers as LF. For example,
        /// setting "a\nb" stores "a\r\nb", and reading it back returns "a\nb".
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text.Replace("\r\n", "\n");
            }
            set
            {
                if (value != null)
                    base.Text = value.Replace("\n", "\r\n");
                else
                    base.Text = value;
            }
        }
        #endregion



        #endregion

        #region Menu
        /// <summary>
        /// Holds the editor inside the most recently opened full-screen form; Richform_Closed reads
        /// its text back.
        /// </summary>
        private BASC_RICHTEXT myrtext;

        private void TlSpMenusallrtb_Click(object sender, EventArgs e)
        {
            this.Focus();
            this.SelectAll();
        }

        /// <summary>
        /// An empty selection leaves the clipboard untouched.
        /// </summary>
        private void TlSpMenucopyrtb_Click(object sender, EventArgs e)
        {
            this.Focus();
            string tmpStr = this.SelectedText;
            if (tmpStr.Length > 0)
            {
                System.Windows.Forms.Clipboard.SetText(tmpStr);
            }
        }

        /// <summary>
        /// The whole text is selected first so the user sees what was copied. Empty text does not
        /// clear the clipboard.
        /// </summary>
        private void TlSpMenuCopyAll_Click(object sender, EventArgs e)
        {
            this.Focus();
            this.SelectAll();
            string tmpStr = this.Text;
            if (tmpStr.Length > 0)
            {
                System.Windows.Forms.Clipboard.SetText(tmpStr);
            }
        }

        private void TlSpMenupasrtb_Click(object sender, EventArgs e)
        {
            this.Focus();
            // Clipboard.GetText returns an empty string when no text is present, so that case
            // skips the paste.
            string tmpStr = System.Windows.Forms.Clipboard.GetText();
            if (tmpStr.Length > 0)
            {
                // Assigning SelectedText replaces the current selection, or inserts at the caret
                // when nothing is selected.
                this.SelectedText = tmpStr;
            }
        }

        private void TlSpMenulen_Click(object sender, EventArgs e)
        {
            this.Focus();
            // Text.Length is taken after the getter turns CRLF into LF, so each line break counts
            // as one character in the total.
            string msg = "选定字符数：" + this.SelectionLength;
            msg += "\r\n字符数量是: " + this.Text.Length;
            MessageBox.Show(msg);
        }

        private void TlSpMenuundo_Click(object sender, EventArgs e)
        {
            this.Focus();
            this.Undo();
        }

        private void TLSpMenuRedo_Click(object sender, EventArgs e)
        {
            this.Focus();
        }

        private void TlSpFull_Click(object sender, EventArgs e)
        {
            // A control with this name is itself a full-screen copy, so F11 on it closes its host
            // form instead of opening another level.
            if (string.Compare(this.Name, "rtf_fullsrceen") == 0)
            {
                this.FindForm().Close();
                return;
            }


            // The closed handler is attached right after Show, before the copy is added; every way
            // of closing the form runs it.
            Form tf = new Form();
            tf.Show();
            tf.FormClosed += new FormClosedEventHandler(Richform_Closed);


            // The int constructor is used so the copy also accepts Tab and Enter. The original's
            // limit also becomes the copy's MaxLength, so the copied text is limited by that value.
            myrtext = new BASC_RICHTEXT(this.MaxLength, null);
            myrtext.Name = "rtf_fullsrceen";
            myrtext.Dock = DockStyle.Fill;
            myrtext.Text = this.Text;
            // Changes only the copy's menu text, so the same item reads as an exit command there.
            myrtext.TlSpFull.Text = "退出全屏";
            // The original stays hidden until the full-screen form closes.
            this.Visible = false;

            tf.WindowState = FormWindowState.Maximized;
            tf.Controls.Add(myrtext);


            myrtext.Focus();
        }
        /// <summary>
        /// The text is copied back for every close reason, so edits survive even when the original
        /// stays hidden.
        /// </summary>
        private void Richform_Closed(object sender, FormClosedEventArgs e)
        {
            if (myrtext != null)
            { this.Text = myrtext.Text; }
            // Only a user close or an owner close makes the original visible again; other close
            // reasons leave it hidden.
            if (e.CloseReason == CloseReason.FormOwnerClosing || e.CloseReason == CloseReason.UserClosing)
            { this.Visible = true; }
        }
        #endregion Menu
        #region IValidateable 成员

        private bool m_Mustable = false;
        private string m_Descript;
        public bool Mustable
        {
            get { return m_Mustable; }
            set { m_Mustable = value; }
        }

        public string Descript
        {
            get { return m_Descript; }
            set { m_Descript = value; }
        }

        private System.Windows.Forms.Label m_Label;
        public System.Windows.Forms.Label OwnedLabel
        {
            get { return m_Label; }
            set 
            {
                // Every setter in this region stores its value first, because Utility.LayoutLabel
                // runs right after and reads this control.
                m_Label = value;
                Utility.LayoutLabel(this, false);
            }
        }

        private LableLayout m_Layout;
        public LableLayout LabelLayout
        {
            get { return m_Layout; }
            set 
            {
                m_Layout = value;
                Utility.LayoutLabel(this, false);
            }
        }
        private bool m_AutoLayoutLable;
        public bool AutoLayoutLabel
        {
            get { return m_AutoLayoutLable; }
            set 
            {
                m_AutoLayoutLable = value;
                Utility.LayoutLabel(this, false);
            }
        }

        private System.Windows.Forms.Label m_TitleLabel;

        public System.Windows.Forms.Label OwnedTitle
        {
            get { return m_TitleLabel; }
            set
            {
                m_TitleLabel = value;
                Utility.LayoutLabel(this, false);
            }
        }

        /// <summary>
        /// Text that is only whitespace still passes, because only null or empty text counts as
        /// missing. A non-required editor always returns Success.
        /// </summary>
        public ValidatedType PerformValidate()
        {
            if (m_Mustable && string.IsNullOrEmpty(this.Text))
            {
                return ValidatedType.NullError;
            }
            else
            {
                return ValidatedType.Success;
            }
        }


        
        #endregion

        #region Override Layout
        /// <summary>
        /// Moving or resizing the editor re-runs the label layout so the owned labels follow it.
        /// </summary>
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            Utility.LayoutLabel(this, false);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Utility.LayoutLabel(this, false);
        }
        #endregion
    }
}
