using System.Drawing;
using System.Windows.Forms;

namespace PelnoTix.View
{
    /// <summary>
    /// The message window that TALVENO.Helper.EdbPublic shows (ShowMessage, ShowDialogMessage):
    /// the text and an OK button; Enter or Esc closes it. It lives in TALVENO's assembly because
    /// EdbPublic, which every PelnoTix program uses, shows it.
    /// </summary>
    public class MessageForm : Form
    {
        public Label lblMessage = new Label();
        public Button btnOK = new Button();

        public MessageForm(string message)
        {
            Text = "提示";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(360, 150);
            lblMessage.Text = message;
            lblMessage.SetBounds(12, 12, 336, 90);
            lblMessage.Font = new Font(Font.FontFamily, 10.5f);
            btnOK.Text = "确定";
            btnOK.SetBounds(140, 112, 80, 28);
            btnOK.DialogResult = DialogResult.OK;
            Controls.Add(lblMessage);
            Controls.Add(btnOK);
            AcceptButton = CancelButton = btnOK;
        }
    }
}
