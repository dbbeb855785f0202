/*
 * Edits the invoice fields of the order model it is given, in place, so the caller sees every
 * change. The constructor fills the type list from the local invoice types (shown as objjc, valued
 * by objname) and copies the order's title and content into the boxes. On Load the saved type is
 * selected. Save writes the fields, sets AB0003 and marks the result OK. FormClosed clears AB0003
 * on any close whose result is not OK, so 取消 or the window's close box leaves the order
 * uninvoiced.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TALVENO.MODEL;

namespace PelnoTix.View
{
    /// <summary>
    /// 开发票: the order's invoice (type from the local invoice types, title, content). 确定 makes the
    /// order invoiced (AB0003) with these; 取消 (or closing) leaves it without an invoice.
    /// </summary>
    public class OrderEntryInvoiceSettingAidForm : Form
    {
        private readonly WFPUSER_T0404Model modelt0404;
        public ComboBox cbType = new ComboBox();
        public TextEdit txtTitle = new TextEdit();
        public TextEdit txtContent = new TextEdit();
        public SimpleButton btnOK = new SimpleButton();
        public SimpleButton btnCancel = new SimpleButton();

        public OrderEntryInvoiceSettingAidForm(WFPUSER_T0404Model modelt0404)
        {
            this.modelt0404 = modelt0404;
            Text = "发票设置";
            ClientSize = new Size(340, 170);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            cbType.DropDownStyle = ComboBoxStyle.DropDownList;
            DataTable types = new TALVENO.Localhost.BLL.WFPCODE_TD0601LocalhostBLL().SelectInvoiceType();
            cbType.DataSource = types;
            cbType.DisplayMember = "objjc";
            cbType.ValueMember = "objname";
            // The rows are placed at y = 16, 48 and 80, each 3 pixels above its label at 19, 51
            // and 83.
            int y = 16;
            foreach (Control c in new Control[] { cbType, txtTitle, txtContent })
            {
                c.SetBounds(90, y, 230, 21);
                y += 32;
            }
            txtTitle.Text = modelt0404.TC0262;
            txtContent.Text = modelt0404.TC0035;
            btnOK.Text = "确定";
            btnOK.SetBounds(160, 128, 75, 25);
            btnOK.Click += delegate { Save(); };
            btnCancel.Text = "取消";
            btnCancel.SetBounds(245, 128, 75, 25);
            btnCancel.Click += delegate { Close(); };
            // This runs after Save too, but Save has already set OK, so the flag stays true.
            FormClosed += delegate { if (DialogResult != DialogResult.OK) modelt0404.AB0003 = false; };
            Controls.AddRange(new Control[] { new Label { Text = "发票类型", Location = new Point(16, 19), AutoSize = true }, cbType,
                new Label { Text = "发票抬头", Location = new Point(16, 51), AutoSize = true }, txtTitle,
                new Label { Text = "发票内容", Location = new Point(16, 83), AutoSize = true }, txtContent, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Load += delegate
            {
                // Set on Load, once the bound list is in place; an empty ED1011 leaves the combo's
                // own first choice.
                if (!string.IsNullOrEmpty(modelt0404.ED1011))
                    cbType.SelectedValue = modelt0404.ED1011;
            };
        }

        /// <summary>The order is invoiced with the type, title and content given.</summary>
        public void Save()
        {
            modelt0404.AB0003 = true;
            // ED1011 keeps the type's value (objname), and EC0981 keeps the name shown for it.
            modelt0404.ED1011 = Convert.ToString(cbType.SelectedValue);
            modelt0404.EC0981 = cbType.Text;
            modelt0404.TC0262 = txtTitle.Text.Trim();
            modelt0404.TC0035 = txtContent.Text.Trim();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
