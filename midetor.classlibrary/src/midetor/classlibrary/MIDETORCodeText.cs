/*
 * A user control that stacks a tab strip above a multiline text box in a horizontal split.
 * Assigning a DataTable to DataCode rebuilds the tabs, with one tab for each distinct group value.
 * Each tab holds a flow panel of links for that group's rows. Clicking a link writes the value
 * stored in the link into the text box. MaxLength, ForeColor and BackColor read and write the text
 * box directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress;
using DevExpress.XtraEditors;
using System.Data;

namespace midetor.classlibrary
{
    public class MIDETORCodeText : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private MIDETORSplitContainer midetorSplitContainer1;
        private MIDETORTabControl midetorTabControl1;
        private TextBox textBox1;
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            // The split container, tab control and text box sit in Controls, so base.Dispose
            // disposes them too.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The split gives the tab strip 109 of the 344 pixels of height and the text box the rest.
        /// Each BeginInit and SuspendLayout needs its matching EndInit and ResumeLayout at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.midetorSplitContainer1 = new midetor.classlibrary.MIDETORSplitContainer();
            this.midetorTabControl1 = new midetor.classlibrary.MIDETORTabControl();
            this.textBox1 = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.midetorSplitContainer1)).BeginInit();
            this.midetorSplitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.midetorTabControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // midetorSplitContainer1
            // 
            this.midetorSplitContainer1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.midetorSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.midetorSplitContainer1.Horizontal = false;
            this.midetorSplitContainer1.IsSplitterFixed = false;
            this.midetorSplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.midetorSplitContainer1.Name = "midetorSplitContainer1";
            this.midetorSplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // midetorSplitContainer1.Panel1
            // 
            this.midetorSplitContainer1.Panel1.Controls.Add(this.midetorTabControl1);
            this.midetorSplitContainer1.Panel1.Text = "Panel1";
            this.midetorSplitContainer1.Panel1Collapsed = false;
            // 
            // midetorSplitContainer1.Panel2
            // 
            this.midetorSplitContainer1.Panel2.Controls.Add(this.textBox1);
            this.midetorSplitContainer1.Panel2.Text = "Panel2";
            this.midetorSplitContainer1.Panel2Collapsed = false;
            this.midetorSplitContainer1.Size = new System.Drawing.Size(448, 344);
            this.midetorSplitContainer1.SplitterDistance = 109;
            this.midetorSplitContainer1.SplitterPosition = 109;
            this.midetorSplitContainer1.TabIndex = 0;
            this.midetorSplitContainer1.Text = "midetorSplitContainer1";
            // 
            // midetorTabControl1
            // 
            this.midetorTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.midetorTabControl1.Location = new System.Drawing.Point(0, 0);
            this.midetorTabControl1.Name = "midetorTabControl1";
            this.midetorTabControl1.SelectedIndex = -1;
            this.midetorTabControl1.SelectedTab = null;
            this.midetorTabControl1.Size = new System.Drawing.Size(448, 109);
            this.midetorTabControl1.TabIndex = 0;
            // 
            // textBox1
            // 
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Location = new System.Drawing.Point(0, 0);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(448, 230);
            this.textBox1.TabIndex = 0;
            // 
            // MIDETORCodeText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.midetorSplitContainer1);
            this.Name = "MIDETORCodeText";
            this.Size = new System.Drawing.Size(448, 344);
            ((System.ComponentModel.ISupportInitialize)(this.midetorSplitContainer1)).EndInit();
            this.midetorSplitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.midetorTabControl1)).EndInit();
            this.ResumeLayout(false);

        }
        public MIDETORCodeText()
        {
            InitializeComponent();
        }

        /// <summary>
        /// TextBox limits only typed input with MaxLength, so text set by a link click can exceed
        /// it.
        /// </summary>
        public int MaxLength
        {
            get { return textBox1.MaxLength; }
            set { textBox1.MaxLength = value; }
        }

        // The box takes this control's font as its own (ambient): asking the box here would ask
        // this control again without end.
        public override Font Font
        {
            get { return base.Font; }
            set { base.Font = value; }
        }
        public override Color ForeColor
        {
            get { return textBox1.ForeColor; }
            set { textBox1.ForeColor = value; }
        }
        public override Color BackColor
        {
            get { return textBox1.BackColor; }
            set { textBox1.BackColor = value; }
        }

        private DataTable dataCode;
        public DataTable DataCode 
        {
            get { return dataCode; }
            // A null value throws at value.Columns before any page is touched.
            set
            {
                // The table needs the columns objname, objjc and group; otherwise the current data
                // stays and only a message is shown.
                if (value.Columns.Contains("objname") && value.Columns.Contains("objjc") && value.Columns.Contains("group"))
                {
                    dataCode = value;
                    // Pages from an earlier assignment are released before the new ones are built.
                    for (int i = midetorTabControl1.Controls.Count - 1; i >= 0; i--)
                    {
                        if (midetorTabControl1.Controls[i] is MIDETORTabPage)
                            midetorTabControl1.Controls[i].Dispose();
                    }
                    // One row per distinct group value, so each group gets exactly one tab.
                    DataTable dt = dataCode.DefaultView.ToTable(true, "group");
                    MIDETORTabPage tabpage = null;
                    // For rows with groups A, B and A, dt has the rows A and B. That gives two
                    // tabs, with A holding two links and B holding one.
                    foreach (DataRow dr in dt.Rows)
                    {
                        tabpage = new MIDETORTabPage(dr["group"].ToString());
                        // The panel must stay the page's first control, because AddLinkLable adds
                        // its links to Controls[0].
                        FlowLayoutPanel pnl = new FlowLayoutPanel();
                        pnl.Dock = DockStyle.Fill;
                        tabpage.Controls.Add(pnl);
                        AddLinkLable(dataCode, tabpage, dr["group"].ToString());
                        midetorTabControl1.Controls.Add(tabpage);
                    }
                }
                else
                {
                    MessageBox.Show("DataTable格式不正确");
                }
            }
        }

        /// <summary>
        /// Tag is set in AddLinkLable to the row's objName value.
        /// </summary>
        void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Replaces the text box content instead of appending to it.
            this.textBox1.Text = ((LinkLabel)sender).Tag.ToString();
          
        }
        protected void AddLinkLable(DataTable dt, MIDETORTabPage tabpage, string strKey)
        {
            // Doubling single quotes keeps a quote inside the key from ending the filter literal,
            // and a null key is treated as empty.
            DataRow[] drs = dt.Select("group='" + (strKey ?? "").Replace("'", "''") + "'");
            LinkLabel lbl;
            // Links are added in table order, and the flow panel lays them out left to right,
            // wrapping at the page edge.
            foreach (DataRow dr in drs)
            {
                lbl = new LinkLabel();
                // The link shows objjc but carries objName, which a click copies into the text
                // box.
                lbl.Tag = dr["objName"].ToString();
                lbl.Text = dr["objjc"].ToString();
                lbl.Height = 10;
                lbl.AutoSize = true;
                // Disposing a page on the next DataCode assignment disposes these labels along
                // with their panel.
                lbl.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel1_LinkClicked);
                ((FlowLayoutPanel)tabpage.Controls[0]).Controls.Add(lbl);
            }
        }
    }
}
