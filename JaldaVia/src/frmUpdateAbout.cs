/*
 * A read-only text dialog with a vertical scroll bar; UpdateDescript sets and reads its text, and
 * both Enter and Esc close it with OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
namespace JaldaVia
{
	/// <summary>
	/// 更新说明：shows the release notes (WFPCJ_Update.txt) that the updater downloaded.
	/// </summary>
	public class frmUpdateAbout : Form
	{
		private TextBox txtDescript;
		private Button btnOK;
		private IContainer components = null;

		public frmUpdateAbout()
		{
			this.InitializeComponent();
		}

		public string UpdateDescript
		{
			get
			{
				return this.txtDescript.Text;
			}
			set
			{
				this.txtDescript.Text = value;
				// Select(0, 0) leaves the caret at the start with nothing selected, so newly set
				// text is not shown highlighted.
				this.txtDescript.Select(0, 0);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.txtDescript = new TextBox();
			this.btnOK = new Button();
			base.SuspendLayout();
			this.txtDescript.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
			this.txtDescript.BackColor = SystemColors.Window;
			this.txtDescript.Location = new Point(12, 12);
			this.txtDescript.Multiline = true;
			this.txtDescript.Name = "txtDescript";
			this.txtDescript.ReadOnly = true;
			this.txtDescript.ScrollBars = ScrollBars.Vertical;
			this.txtDescript.Size = new Size(456, 277);
			this.txtDescript.TabIndex = 0;
			this.btnOK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(393, 298);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "确定(&O)";
			this.btnOK.UseVisualStyleBackColor = true;
			base.AcceptButton = this.btnOK;
			base.CancelButton = this.btnOK;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(480, 333);
			base.Controls.Add(this.btnOK);
			base.Controls.Add(this.txtDescript);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmUpdateAbout";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "更新说明";
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
