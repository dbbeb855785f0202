/*
 * Shows the 快捷键设置 table of a DataSet passed in by the caller, and lets the user assign a hotkey to
 * the current row by pressing it. The key handler writes display text to the row's 热键 cell and an
 * integer key code to its 键值 cell. Because the grid is bound to that table, closing the form
 * writes the edited table to ../UserData/pos快捷键设置.xml.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace PelnoTix.View
{
    public class PosShortCutSetting : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView gvShortCutSetting;

        /// <summary>
        /// Stays null with the parameterless constructor, so Load and FormClosed then do nothing.
        /// </summary>
        DataSet dsShortCutSetting = null;      // 显示快捷键设置
        public PosShortCutSetting()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 快捷键设置
        /// </summary>
        /// <param name="ds"></param>
        public PosShortCutSetting(DataSet ds)
        {
            InitializeComponent();
            dsShortCutSetting = ds;
        }

        private void PosShortCutSetting_Load(object sender, EventArgs e)
        {
            //快捷键显示
            if (dsShortCutSetting != null && dsShortCutSetting.Tables.Contains("快捷键设置"))
            {
                this.gvShortCutSetting.DataSource = dsShortCutSetting.Tables["快捷键设置"];
                // Read-only flags are set only when objid exists, which assumes 功能说明 and 键值 come
                // with it; 键值 can then change only through key capture.
                if (this.gvShortCutSetting.Columns.Contains("objid"))
                {
                    this.gvShortCutSetting.Columns["objid"].Visible = false;
                    this.gvShortCutSetting.Columns["功能说明"].ReadOnly = true;    //只读
                    this.gvShortCutSetting.Columns["键值"].ReadOnly = true;
                }
            }
        }
        /// <summary>
        /// 当按下某个键的时候，对快捷键的设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvShortCutSetting_KeyDown(object sender, KeyEventArgs e)
        {
            string sKey = "";
            int iControlTemp = 0;

            // Arrow keys are ignored so moving between rows does not overwrite a hotkey.
            if (e.KeyCode.ToString().Equals("Up") || e.KeyCode.ToString().Equals("Right") || e.KeyCode.ToString().Equals("Left") || e.KeyCode.ToString().Equals("Down"))
            {
            }
            else if (e.KeyCode.ToString().Contains("F") & e.KeyCode.ToString().ToUpper()!="F")
            {
                sKey = e.KeyCode.ToString();
            }
            else if ((ModifierKeys & Keys.Control) != 0 && (ModifierKeys & Keys.Alt) != 0 && e.KeyCode.ToString() != "ControlKey" && e.KeyCode.ToString() != "Menu")
            {
                sKey = "Ctrl+Alt+" + e.KeyCode.ToString();
                // Ctrl+Alt+A gives 0x20000|0x40000|0x41 = 393281.
                iControlTemp = Convert.ToInt32(Keys.Control | Keys.Alt | e.KeyCode);
            }
            else if ((ModifierKeys & Keys.Control) != 0 && e.KeyCode.ToString() != "ControlKey")
            {
                // The Ctrl and Alt labels keep a space before "+", unlike "Ctrl+Alt+", and are
                // stored as written.
                sKey = "Ctrl +" + e.KeyCode.ToString();
            }
            else if ((ModifierKeys & Keys.Alt) != 0 && e.KeyCode.ToString() != "Menu")
            {
                sKey = "Alt +" + e.KeyCode.ToString();
            }

            if (!sKey.Equals(""))
            {
                this.gvShortCutSetting.CurrentRow.Cells["热键"].Value = sKey;
                // iControlTemp is non-zero only in the Ctrl+Alt case; other cases store KeyData,
                // which already includes held modifiers, so Ctrl+S gives 0x20000|0x53 = 131155.
                if (iControlTemp != 0)
                {
                    this.gvShortCutSetting.CurrentRow.Cells["键值"].Value = iControlTemp;
                }
                else
                {
                    this.gvShortCutSetting.CurrentRow.Cells["键值"].Value = Convert.ToInt32(e.KeyData);
                }
            }
        }
        //关闭的时候保存快捷键
        private void ShortCutSettingNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            DataTable tempDT = new DataTable();
            // The grid edits went straight into this bound table, so writing it saves them;
            // without the table no file is written.
            if (dsShortCutSetting != null && dsShortCutSetting.Tables.Contains("快捷键设置"))
            {
                tempDT = dsShortCutSetting.Tables["快捷键设置"];
                string XmlPath = @"../UserData/pos快捷键设置.xml";
                tempDT.WriteXml(XmlPath);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gvShortCutSetting = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gvShortCutSetting)).BeginInit();
            this.SuspendLayout();
            // 
            // gvShortCutSetting
            // 
            this.gvShortCutSetting.AllowUserToAddRows = false;
            this.gvShortCutSetting.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvShortCutSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvShortCutSetting.Location = new System.Drawing.Point(0, 0);
            this.gvShortCutSetting.Name = "gvShortCutSetting";
            this.gvShortCutSetting.RowTemplate.Height = 23;
            this.gvShortCutSetting.Size = new System.Drawing.Size(306, 397);
            this.gvShortCutSetting.TabIndex = 0;
            this.gvShortCutSetting.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvShortCutSetting_KeyDown);
            // 
            // PosShortCutSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(306, 397);
            this.Controls.Add(this.gvShortCutSetting);
            this.Name = "PosShortCutSetting";
            this.Text = "快捷键设置";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ShortCutSettingNew_FormClosed);
            this.Load += new System.EventHandler(this.PosShortCutSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gvShortCutSetting)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
