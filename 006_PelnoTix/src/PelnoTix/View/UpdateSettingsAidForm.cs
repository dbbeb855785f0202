/*
 * Edits the three product-update settings in section 更新配置 of the settings file. The constructor
 * reads them through G_GetXml, passing "True", "True" and "10" as the last argument. Save checks
 * the interval, writes all three values back, copies them into the static Config fields and closes
 * the dialog with OK. Save is also the button's click handler, and any message it returns is shown
 * in a box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TALVENO.Helper;

namespace PelnoTix.View
{
    /// <summary>
    /// 更新设置: whether products are refreshed when added and automatically, and every how many
    /// minutes; kept in the settings file (XMLHelper.xmlPath, 更新配置) the order-entry form reads
    /// at its start, and set for this run (Config).
    /// </summary>
    public class UpdateSettingsAidForm : Form
    {
        public CheckEdit chkAddUpdate = new CheckEdit();
        public CheckEdit chkAutoUpdate = new CheckEdit();
        public TextEdit txtInterval = new TextEdit();
        public SimpleButton btnOK = new SimpleButton();

        public UpdateSettingsAidForm()
        {
            Text = "更新设置";
            ClientSize = new Size(300, 140);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            XMLHelper xml = new XMLHelper();
            chkAddUpdate.Text = "添加产品时更新";
            chkAddUpdate.Location = new Point(16, 14);
            // The box is ticked only when the stored text is exactly "True". Save writes
            // bool.ToString(), which gives "True" or "False", so a saved value reads back the same
            // way.
            chkAddUpdate.Checked = xml.G_GetXml(XMLHelper.xmlPath, "更新配置", "添加产品更新", "True") == "True";
            chkAutoUpdate.Text = "自动更新产品";
            chkAutoUpdate.Location = new Point(16, 42);
            chkAutoUpdate.Checked = xml.G_GetXml(XMLHelper.xmlPath, "更新配置", "自动产品更新", "True") == "True";
            txtInterval.SetBounds(160, 72, 50, 21);
            // The interval is loaded as raw text and is only checked when Save runs.
            txtInterval.Text = xml.G_GetXml(XMLHelper.xmlPath, "更新配置", "自动产品间隔", "10");
            btnOK.Text = "保存";
            btnOK.SetBounds(200, 104, 80, 25);
            // Save returns "" on success and a message otherwise. A message is shown and the
            // dialog stays open so the value can be corrected.
            btnOK.Click += delegate { string err = Save(); if (err != "") MessageBox.Show(err, "提示"); };
            Controls.AddRange(new Control[] { chkAddUpdate, chkAutoUpdate, new Label { Text = "自动更新间隔（分钟）", Location = new Point(16, 75), AutoSize = true }, txtInterval, btnOK });
            // Enter anywhere in the dialog presses Save.
            AcceptButton = btnOK;
        }

        /// <summary>Keeps the settings; "" when saved, else why not.</summary>
        public string Save()
        {
            int interval;
            // TryParse rejects empty text, non-integers such as "1.5" and values outside int. Zero
            // and negative values are rejected as well, so "0" gets the message and "15" becomes
            // 15.
            if (!int.TryParse(txtInterval.Text, out interval) || interval <= 0)
                return "请输入正确的更新间隔。";
            XMLHelper xml = new XMLHelper();
            // The file is written before Config changes. The interval is written from the parsed
            // int, so "015" is stored as "15".
            xml.G_WriteXML(XMLHelper.xmlPath, "更新配置", "添加产品更新", chkAddUpdate.Checked.ToString());
            xml.G_WriteXML(XMLHelper.xmlPath, "更新配置", "自动产品更新", chkAutoUpdate.Checked.ToString());
            xml.G_WriteXML(XMLHelper.xmlPath, "更新配置", "自动产品间隔", interval.ToString());
            // Config is set as well, so the new values take effect in this run without rereading
            // the file.
            Config.isAddinganUpdate = chkAddUpdate.Checked;
            Config.isAutoUpdate = chkAutoUpdate.Checked;
            Config.AutoUpdateNum = interval;
            // DialogResult is set before Close, so the caller's ShowDialog returns OK.
            DialogResult = DialogResult.OK;
            Close();
            return "";
        }
    }
}
