/*
 * Builds an OK/Cancel dialog in its constructor, with the message in a read-only, scrolling text
 * box above the two buttons. Callers show it modally and read IsPrint afterwards.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TALVENO.View
{
    /// <summary>
    /// The OK/Cancel question that TALVENO.Helper.EdbPublic.ShowDialogMsgOKCancel shows; IsPrint
    /// holds the answer: "1" for OK, "0" for Cancel or a closed window.
    /// </summary>
    public class MsgOkCanelForm : Form
    {
        /// <summary>
        /// Stays "0" unless OK is clicked.
        /// </summary>
        public string IsPrint = "0";
        public TextBox txtMessage = new TextBox();
        public Button btnOK = new Button();
        public Button btnCancel = new Button();

        public MsgOkCanelForm(string message)
        {
            Text = "确认";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(420, 240);
            txtMessage.Multiline = true;
            txtMessage.ReadOnly = true;
            txtMessage.ScrollBars = ScrollBars.Vertical;
            txtMessage.Text = message;
            txtMessage.SetBounds(12, 12, 396, 180);
            btnOK.Text = "确定";
            btnOK.SetBounds(120, 202, 80, 28);
            // OK sets IsPrint first and then DialogResult in code, so the answer is stored before
            // the modal dialog closes.
            btnOK.Click += delegate { IsPrint = "1"; DialogResult = DialogResult.OK; };
            btnCancel.Text = "取消";
            btnCancel.SetBounds(220, 202, 80, 28);
            // Cancel closes the dialog through its DialogResult property and leaves IsPrint at
            // "0".
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.Add(txtMessage);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            // Enter presses OK and Esc presses Cancel.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }
    }
}
