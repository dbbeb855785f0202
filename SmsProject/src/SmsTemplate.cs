/*
 * Edits one SMS template in a fixed dialog. On load it fills the fields from the row of
 * UserInfo.ModeTemplateSource whose objid equals UserInfo.ModeModifyID, so callers set that id
 * before showing the form. Save checks that the name and text are filled, hands the trimmed values
 * to SmsClass.SaveTemplate, and closes with OK. Cancel or Esc closes with Cancel and saves
 * nothing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SmsProject
{
    /// <summary>
    /// Adds (UserInfo.ModeModifyID -2) or modifies (a template's objid) an SMS template of the
    /// mode, saved through SmsClass.SaveTemplate, which reloads UserInfo.ModeTemplateSource.
    /// </summary>
    public class SmsTemplate : Form
    {
        private Label label1;
        private TextBox txt_TemplateName;
        private Label label2;
        private TextBox txt_TemplateText;
        private Label label3;
        private Label lb_ModeContent;
        private CheckBox cb_DefaultFlag;
        private Label label4;
        private TextBox txt_Memo;
        private Button btn_Save;
        private Button btn_Cancel;

        public SmsTemplate()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label { Text = "模版名称：", AutoSize = true, Location = new Point(12, 15) };
            this.txt_TemplateName = new TextBox { Name = "txt_TemplateName", Location = new Point(80, 12), Size = new Size(300, 21), MaxLength = 50 };
            this.label2 = new Label { Text = "模版内容：", AutoSize = true, Location = new Point(12, 44) };
            this.txt_TemplateText = new TextBox { Name = "txt_TemplateText", Location = new Point(80, 41), Size = new Size(300, 120), Multiline = true, ScrollBars = ScrollBars.Vertical, MaxLength = 350 };
            this.label3 = new Label { Text = "模版变量：", AutoSize = true, Location = new Point(12, 172) };
            this.lb_ModeContent = new Label { Location = new Point(80, 172), Size = new Size(300, 36) };
            this.cb_DefaultFlag = new CheckBox { Name = "cb_DefaultFlag", Text = "默认模版", AutoSize = true, Location = new Point(80, 212) };
            this.label4 = new Label { Text = "备    注：", AutoSize = true, Location = new Point(12, 243) };
            this.txt_Memo = new TextBox { Name = "txt_Memo", Location = new Point(80, 240), Size = new Size(300, 21), MaxLength = 100 };
            this.btn_Save = new Button { Name = "btn_Save", Text = "保存", Location = new Point(224, 272), Size = new Size(75, 23) };
            this.btn_Save.Click += new EventHandler(btn_Save_Click);
            this.btn_Cancel = new Button { Text = "取消", Location = new Point(305, 272), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };
            this.Controls.AddRange(new Control[] { label1, txt_TemplateName, label2, txt_TemplateText, label3, lb_ModeContent, cb_DefaultFlag, label4, txt_Memo, btn_Save, btn_Cancel });
            this.CancelButton = btn_Cancel;
            this.ClientSize = new Size(394, 307);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(SmsTemplate_Load);
        }

        private void SmsTemplate_Load(object sender, EventArgs e)
        {
            try
            {
                // -2 is the "新增模版" row, whose text is the mode's variables; any other id is a saved template.
                DataRow[] dr = UserInfo.ModeTemplateSource.Select(string.Format("objid={0}", UserInfo.ModeModifyID));
                // The title depends only on the id, so it is set even when no row matches.
                this.Text = UserInfo.ModeModifyID == -2 ? "新增模版" : "修改模版";
                // When no row matches, every field stays empty and no message is shown.
                if (dr.Length > 0)
                {
                    lb_ModeContent.Text = dr[0]["ModeContent"].ToString().Trim();
                    txt_TemplateText.Text = dr[0]["TemplateText"].ToString().Trim();
                    // Name, default flag and memo are filled only when editing. A new template
                    // gets only the mode variables and the row's starter text.
                    if (UserInfo.ModeModifyID != -2)
                    {
                        txt_TemplateName.Text = dr[0]["TemplateName"].ToString().Trim();
                        // Only a DefaultFlag of 1 checks the box. A DBNull makes Convert.ToInt32
                        // throw, and the catch below shows that error.
                        cb_DefaultFlag.Checked = Convert.ToInt32(dr[0]["DefaultFlag"]) == 1;
                        txt_Memo.Text = dr[0]["Memo"].ToString().Trim();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误信息");
            }
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            try
            {
                // Quotes are removed only for this check, so a name made only of ' characters
                // counts as empty. The saved name keeps its quotes.
                if (txt_TemplateName.Text.Trim().Replace("'", "") == "")
                {
                    MessageBox.Show("请填写模版名称！", "提示信息");
                    txt_TemplateName.Focus();
                }
                else if (txt_TemplateText.Text.Trim().Replace("'", "") == "")
                {
                    MessageBox.Show("请填写模版内容！", "提示信息");
                    txt_TemplateText.Focus();
                }
                else
                {
                    // The busy indicator starts only after both checks pass. It is stopped after
                    // the save and again in the catch if the save throws.
                    MIDETORPublic.IOctrl.busy_Start("正在保存模版......");
                    SmsClass sc = new SmsClass();
                    // The default flag is sent as 1 or 0. The memo may be empty.
                    sc.SaveTemplate(txt_TemplateName.Text.Trim(), txt_TemplateText.Text.Trim(), cb_DefaultFlag.Checked ? 1 : 0, txt_Memo.Text.Trim());
                    MIDETORPublic.IOctrl.Busy_Stop();
                    MessageBox.Show("保存成功！", "提示信息");
                    // Setting DialogResult closes the modal form with OK.
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                // Stops the busy indicator when the save throws, so it does not stay on behind the
                // error message.
                MIDETORPublic.IOctrl.Busy_Stop();
                MessageBox.Show(ex.Message, "错误信息");
            }
        }
    }
}
