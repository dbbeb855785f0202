/*
 * Adds properties to the DevExpress split container that map onto its SplitterPosition,
 * PanelVisibility and Horizontal settings. A mouse-down in either panel moves focus to that panel.
 * Fixing the splitter stores a position, and every later position change is undone by writing that
 * stored value back. The stored position is taken when IsSplitterFixed is turned on or when
 * setSplitterPosition is called.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraBars;


namespace midetor.classlibrary
{
    public class MIDETORSplitContainer:DevExpress.XtraEditors.SplitContainerControl
    {
        
        private IContainer components;
        /// <summary>
        /// These two flags only remember the last value passed to the collapse setters. They are
        /// never read back from PanelVisibility.
        /// </summary>
        bool Panel1collapsed = false;
        bool Panel2collapsed = false;
        bool issplitterfixed = false;
        /// <summary>
        /// This is the splitter position restored while issplitterfixed is true.
        /// </summary>
        int position = 0;


        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires both panels' MouseDown events so that a click selects the clicked panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.Panel1.MouseDown += new MouseEventHandler(this.Panel1_MouseDown);
            this.Panel2.MouseDown += new MouseEventHandler(this.Panel2_MouseDown);
        }

        void Panel1_MouseDown(object sender, MouseEventArgs e)
        {
            Control ctr = sender as Control;
            if (ctr != null)
                ctr.Select();
        }
        void Panel2_MouseDown(object sender, MouseEventArgs e)
        {
            Control ctr = sender as Control;
            if (ctr != null)
                ctr.Select();
        }
        public MIDETORSplitContainer()
        {
            InitializeComponent();
        }

        public int SplitterDistance
        {
            get
            {
                return this.SplitterPosition;
            }
            set
            {

                this.SplitterPosition = value;
            }
        }
        public bool IsSplitterFixed
        {
            get
            {
                return issplitterfixed;
            }
            set
            {

                issplitterfixed = value;
                // Turning the lock on captures the current position, so later moves snap back to
                // where the splitter was at that moment.
                if (value)
                {
                    position = SplitterPosition;
                }
            }
        }

        public void setSplitterPosition(int loction)
        {
            // The stored position is updated before assigning, so a fixed splitter keeps the new
            // value. Otherwise OnSplitterPositionChanged would restore the old one.
            position = loction;
            this.SplitterPosition = loction;

        }
        protected override void OnSplitterPositionChanged()
        {
            // While fixed, any change is overwritten with the stored position, and the base
            // handler is skipped.
            if (issplitterfixed)
            {
                this.SplitterPosition = position;
                return;
            }

            base.OnSplitterPositionChanged();
        }

        public bool Panel1Collapsed
        {
            get
            {
                return Panel1collapsed;
            }
            set
            {

                // True shows only Panel2. False shows Both, which also brings back Panel1 if
                // Panel2 had been hidden.
                if (value)
                {
                    this.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel2;
                }
                else
                {
                    this.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;
                }
                Panel1collapsed = value;
            }
        }
        public bool Panel2Collapsed
        {
            get
            {
                return Panel2collapsed;
            }
            set
            {

                if (value)
                {
                    this.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
                }
                else
                {
                    this.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;
                }
                Panel2collapsed = value;
            }
        }

        public Orientation Orientation
        {
            get
            {
                // The mapping is inverted: Horizontal false reads as Orientation.Horizontal and
                // true as Vertical. The setter uses the same mapping, so a value read and then
                // written back is unchanged.
                if (!this.Horizontal)
                {
                    return Orientation.Horizontal;
                }
                else
                    return Orientation.Vertical;
            }
            set
            {
                if (value == Orientation.Vertical)
                {
                    this.Horizontal = true;
                }
                else
                {
                    this.Horizontal = false;
                }
            }
        }
    }
}
