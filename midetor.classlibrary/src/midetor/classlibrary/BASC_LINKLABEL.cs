/*
 * A link label that splits its assigned text into a caption and a link target, opens that target
 * on click, and reports a required-value check. Assigning text with the "{**}" separator fills
 * LinkUrl. The click handler passes LinkUrl first to IOctrl.StartMIDETORExe and then, only when
 * that call returns 0, to Process.Start. Setting an owned label or a layout property re-runs
 * Utility.LayoutLabel on this control, and so does a change of location or size.
 */
using System;
using System.Windows.Forms;
using MIDETORPublic;
using MIDETORPublic.ctrlpublic;
using System.Data;
using System.Diagnostics;
namespace midetor.classlibrary
{
    public class BASC_LINKLABEL : LinkLabel, IValidateable, IWFPCtrlApp
    {
        private string LinkUrl;
        private MIDETORCtrlApp _appCtrl;
        private bool m_Mustable;
        private string m_Descript;
        private Label m_Label;
        private LableLayout m_Layout;
        private bool m_AutoLayoutLable;
        private Label m_TitleLabel;

        /// <summary>
        /// MaxLength only sets the width, clamped to 100..255: -5 becomes 100, 80 gives 100, 150
        /// stays 150 and 300 gives 255.
        /// </summary>
        public BASC_LINKLABEL(int MaxLength,DataTable DT)
        {
            MaxLength = MaxLength < 0 ? 100 : MaxLength;
            this.Width = MaxLength < 100 ? 100 : (MaxLength > 255 ? 255 : MaxLength);
            this.Click += new EventHandler(LINKLABEL_Click);
        }
        public MIDETORCtrlApp appCtrl
        {
            get
            {
                // Created on first read, so the getter never returns null; assigning null only
                // means a new instance is made on the next read.
                if (_appCtrl == null)
                {
                    _appCtrl = new MIDETORCtrlApp();
                }
                return _appCtrl;
            }
            set { _appCtrl = value; }
        }
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                string[] Sepator = new string[] { "{**}" };
                // Null or empty values are ignored, so the caption and LinkUrl both keep their
                // previous values.
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
                // Only the first two parts are used: "Help{**}docs\a.htm" shows "Help" with
                // LinkUrl "docs\a.htm", and anything after a second separator is dropped.
                string[] TetA = value.Split(Sepator, StringSplitOptions.None);
                if (TetA.Length > 1)
                {
                    base.Text = TetA[0];
                    this.LinkUrl = TetA[1];
                }
                else
                {
                    base.Text = value;
                    // Clearing LinkUrl makes clicks on plain text do nothing.
                    LinkUrl = null;
                }
            }
        }

        private void LINKLABEL_Click(object sender, EventArgs e)
        {
            if (LinkUrl != null)
            {
                // The label is marked visited before any launch attempt, so it stays marked even
                // if launching fails.
                LinkVisited = true;
                // Process.Start runs only when StartMIDETORExe returns 0; any other result ends
                // the click here.
                if (MIDETORPublic.IOctrl.StartMIDETORExe(LinkUrl, "MIDETOR.EXE") == 0)
                {
                    Process.Start(LinkUrl);
                }
            }
        }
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
        public Label OwnedLabel
        {
            get { return m_Label; }
            set
            {
                m_Label = value;
                Utility.LayoutLabel(this, false);
            }
        }
        public LableLayout LabelLayout
        {
            get
            {
                return m_Layout;
            }
            set
            {
                m_Layout = value;
                Utility.LayoutLabel(this, false);
            }
        }
        public bool AutoLayoutLabel
        {
            get
            {
                return m_AutoLayoutLable;
            }
            set
            {
                m_AutoLayoutLable = value;
                Utility.LayoutLabel(this, false);
            }
        }
        public Label OwnedTitle
        {
            get
            {
                return m_TitleLabel;
            }
            set
            {
                m_TitleLabel = value;
                Utility.LayoutLabel(this, false);
            }
        }
        public ValidatedType PerformValidate()
        {
            // The check reads the caption only, so a required control returns HingJin when its
            // caption is empty, even if it holds a LinkUrl.
            if (m_Mustable && string.IsNullOrEmpty(this.Text))
            {
                return ValidatedType.HingJin;
            }
            return ValidatedType.VALIDATED;

        }
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            // The layout helper runs after the base handler has raised its events, for both
            // location and size changes.
            Utility.LayoutLabel(this, false);
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Utility.LayoutLabel(this, false);
        }
    }
}
