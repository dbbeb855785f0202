/*
 * Shows a marquee progress bar above a disabled message box; callers report progress by assigning
 * Msg.
 */
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using TALVENO.Localhost.BLL;
using WFPCSBase;

namespace PelnoTix.UserControls
{
    public partial class OrderEntryLodingUserControl : UserControl
    {
        public OrderEntryLodingUserControl()
        {
            InitializeComponent();
        }
        string _msg = "";
        public string Msg
        {
            get
            {
                return _msg;
            }
            set
            {
                // The newest text goes first: setting "a" and then "b" leaves "b\r\na\r\n".
                _msg = value + "\r\n" + _msg;
                Txt_Msg.Text = _msg;
                Txt_Msg.ScrollToCaret();
                Txt_Msg.Focus();
            }
        }

    }
}
