/*
 * Shows the update settings in an edit dialog and writes them back when OK is pressed. OnLoad
 * copies each UpdateSettings.Instance value into a control. btnOK_Click parses and checks the
 * ports and interval, then assigns every field back to that shared instance. If any value changed,
 * it saves the settings next to the executable and restarts the application. Cancel closes through
 * its own DialogResult without touching the settings.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Principal;
namespace JaldaVia
{
	public class frmSetting : Form
	{
		private CheckBox chkAutoCheckUpdate;
		private Label lblAutoCheckUpdate;
		private TextBox txtInterval;
		private Label lblInterval;
		/// <summary>
		/// Disabled in the designer, so OK writes back the loaded download server text unchanged.
		/// </summary>
		private TextBox txtDownLoadServer;
		private Label lblAutoServer;
		private Button btnOK;
		private Button btnCancel;
		private Label lblConfig;
		private TextBox txtConfigServer;
		private TextBox txtConfigPort;
		private TextBox txtDownLoadPort;
		private IContainer components = null;

		public frmSetting()
		{
			this.InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.txtConfigServer.Text = UpdateSettings.Instance.ConfigServer;
			this.txtConfigPort.Text = UpdateSettings.Instance.ConfigServerPort.ToString();
			this.txtDownLoadServer.Text = UpdateSettings.Instance.UpdateServer;
			this.txtDownLoadPort.Text = UpdateSettings.Instance.UpdateServerPort.ToString();
			// Interval is kept in milliseconds but shown in whole seconds. Integer division drops
			// any remainder, so 10500 shows as "10".
			this.txtInterval.Text = (UpdateSettings.Instance.Interval / 1000).ToString();
			// Replaces the designer's default checked state with the stored value, so the box
			// reflects the saved setting.
			this.chkAutoCheckUpdate.Checked = UpdateSettings.Instance.Slient;
		}

		/// <summary>
		/// OK has no DialogResult of its own, so the dialog closes only when this handler sets one;
		/// each invalid field returns early with the dialog still open.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			// TryParse always overwrites this starting value, with 0 on failure. That failed value
			// is then rejected, so the starting value never reaches the settings.
			int configPort = 9128;
			// Fields are checked in order: config port, download port, interval. The first bad
			// field gets focus and the dialog stays open.
			if (!int.TryParse(this.txtConfigPort.Text, out configPort) || configPort < 0)
			{
				MessageBox.Show(this, "请输入一个有效的整数值！", "提示", MessageBoxButtons.OK);
				this.txtConfigPort.Focus();
				this.txtConfigPort.SelectAll();
			}
			else
			{
				int updatePort = 9128;
				// Zero passes this check: only negative or non-numeric text is rejected.
				if (!int.TryParse(this.txtDownLoadPort.Text, out updatePort) || updatePort < 0)
				{
					MessageBox.Show(this, "请输入一个有效的整数值！", "提示", MessageBoxButtons.OK);
					this.txtDownLoadPort.Focus();
					this.txtDownLoadPort.SelectAll();
				}
				else
				{
					int interval = 0;
					if (!int.TryParse(this.txtInterval.Text, out interval))
					{
						MessageBox.Show(this, "请输入一个有效的整数值！", "提示", MessageBoxButtons.OK);
						this.txtInterval.Focus();
						this.txtInterval.SelectAll();
					}
					else
					{
						// The minimum of 10 seconds is stored as 10000 ms.
						if (interval < 10)
						{
							MessageBox.Show(this, "输入的整数值不允许小于10秒！", "提示", MessageBoxButtons.OK);
							this.txtInterval.Focus();
							this.txtInterval.SelectAll();
						}
						else
						{
							string infoMessage = null;
							// Each setter marks the settings Dirty only when the value actually
							// changes. If every field is unchanged, the save and restart are
							// skipped.
							UpdateSettings.Instance.ConfigServer = this.txtConfigServer.Text;
							UpdateSettings.Instance.ConfigServerPort = configPort;
							UpdateSettings.Instance.UpdateServer = this.txtDownLoadServer.Text;
							UpdateSettings.Instance.UpdateServerPort = updatePort;
							// Converts seconds back to milliseconds, so 30 is stored as 30000.
							UpdateSettings.Instance.Interval = interval * 1000;
							UpdateSettings.Instance.Slient = this.chkAutoCheckUpdate.Checked;
							if (UpdateSettings.Instance.Dirty)
							{
								// On failure, the method returns without setting DialogResult, so
								// the dialog stays open.
								if (!MIDETORUtility.Settings<UpdateSettings>.Save(Application.ExecutablePath, UpdateSettings.Instance, ref infoMessage))
								{
									MessageBox.Show(this, infoMessage, "保存配置", MessageBoxButtons.OK);
									return;
								}
								// Reached only after Save has returned true.
								Application.Restart();
							}
							// This is also reached when nothing changed, which closes the dialog
							// with OK without saving.
							base.DialogResult = DialogResult.OK;
						}
					}
				}
			}
		}

		/// <summary>
		/// The components container is disposed only when the call comes from Dispose rather than a
		/// finalizer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and places the controls. AcceptButton makes Enter run the same validation as
		/// clicking OK, and the icon comes from the form's resources.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSetting));
			this.chkAutoCheckUpdate = new CheckBox();
			this.lblAutoCheckUpdate = new Label();
			this.txtInterval = new TextBox();
			this.lblInterval = new Label();
			this.txtDownLoadServer = new TextBox();
			this.lblAutoServer = new Label();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.lblConfig = new Label();
			this.txtConfigServer = new TextBox();
			this.txtConfigPort = new TextBox();
			this.txtDownLoadPort = new TextBox();
			base.SuspendLayout();
			this.chkAutoCheckUpdate.AutoSize = true;
			this.chkAutoCheckUpdate.Checked = true;
			this.chkAutoCheckUpdate.CheckState = CheckState.Checked;
			this.chkAutoCheckUpdate.Location = new Point(5, 115);
			this.chkAutoCheckUpdate.Name = "chkAutoCheckUpdate";
			this.chkAutoCheckUpdate.Size = new Size(96, 16);
			this.chkAutoCheckUpdate.TabIndex = 8;
			this.chkAutoCheckUpdate.Text = "自动升级模式";
			this.chkAutoCheckUpdate.UseVisualStyleBackColor = true;
			this.lblAutoCheckUpdate.AutoSize = true;
			this.lblAutoCheckUpdate.Location = new Point(22, 134);
			this.lblAutoCheckUpdate.Name = "lblAutoCheckUpdate";
			this.lblAutoCheckUpdate.Size = new System.Drawing.Size(233, 24);
			this.lblAutoCheckUpdate.TabIndex = 9;
			this.lblAutoCheckUpdate.Text = "自动模式检查到有更新时自动安装更新；\r\n非自动模式检查到有更新时提示下载安装。";
			this.txtInterval.Anchor = (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
			this.txtInterval.Location = new Point(107, 67);
			this.txtInterval.Name = "txtInterval";
			this.txtInterval.Size = new Size(208, 21);
			this.txtInterval.TabIndex = 7;
			this.lblInterval.AutoSize = true;
			this.lblInterval.Location = new Point(2, 70);
			this.lblInterval.Name = "lblInterval";
			this.lblInterval.Size = new Size(101, 12);
			this.lblInterval.TabIndex = 6;
			this.lblInterval.Text = "检查更新时间(秒)";
			this.txtDownLoadServer.Anchor = (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
			this.txtDownLoadServer.Enabled = false;
			this.txtDownLoadServer.Location = new Point(107, 41);
			this.txtDownLoadServer.Name = "txtDownLoadServer";
			this.txtDownLoadServer.Size = new Size(208, 21);
			this.txtDownLoadServer.TabIndex = 4;
			this.lblAutoServer.AutoSize = true;
			this.lblAutoServer.Location = new Point(2, 45);
			this.lblAutoServer.Name = "lblAutoServer";
			this.lblAutoServer.Size = new Size(89, 12);
			this.lblAutoServer.TabIndex = 3;
			this.lblAutoServer.Text = "下载服务器地址";
			this.btnOK.Location = new Point(206, 180);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.TabIndex = 10;
			this.btnOK.Text = "确定(&O)";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(302, 181);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.TabIndex = 11;
			this.btnCancel.Text = "取消(&C)";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.lblConfig.AutoSize = true;
			this.lblConfig.Location = new Point(2, 16);
			this.lblConfig.Name = "lblConfig";
			this.lblConfig.Size = new Size(89, 12);
			this.lblConfig.TabIndex = 0;
			this.lblConfig.Text = "配置务服器地址";
			this.txtConfigServer.Anchor = (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
			this.txtConfigServer.Location = new Point(107, 12);
			this.txtConfigServer.Name = "txtConfigServer";
			this.txtConfigServer.Size = new Size(208, 21);
			this.txtConfigServer.TabIndex = 1;
			this.txtConfigPort.Anchor = (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
			this.txtConfigPort.Location = new Point(321, 13);
			this.txtConfigPort.Name = "txtConfigPort";
			this.txtConfigPort.Size = new Size(69, 21);
			this.txtConfigPort.TabIndex = 2;
			this.txtDownLoadPort.Anchor = (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
			this.txtDownLoadPort.Location = new Point(321, 40);
			this.txtDownLoadPort.Name = "txtDownLoadPort";
			this.txtDownLoadPort.Size = new Size(69, 21);
			this.txtDownLoadPort.TabIndex = 5;
			base.AcceptButton = this.btnOK;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(402, 222);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.btnOK);
			base.Controls.Add(this.chkAutoCheckUpdate);
			base.Controls.Add(this.lblAutoCheckUpdate);
			base.Controls.Add(this.txtInterval);
			base.Controls.Add(this.lblInterval);
			base.Controls.Add(this.txtDownLoadPort);
			base.Controls.Add(this.txtConfigPort);
			base.Controls.Add(this.txtConfigServer);
			base.Controls.Add(this.lblConfig);
			base.Controls.Add(this.txtDownLoadServer);
			base.Controls.Add(this.lblAutoServer);
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.Name = "frmSetting";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "设置";
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
