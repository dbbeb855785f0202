/*
 * Holds one row of query input made of three combo boxes and a text box, whose text callers read
 * and set through the paired get and set methods. SetList binds the combos to tables, and the
 * delete link disposes the row.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace QualeNo.UserControls
{
    public partial class QueryUserControl : UserControl
    {
        public QueryUserControl(DataTable dt1, DataTable dt2,DataTable dt3)
        {
            InitializeComponent();
            // The size set here overrides the designer size, so the row is 453 pixels wide.
            this.Size = new Size(453, 27);
            SetList(dt1, dt2, dt3);
            cboUnion.Text = "";
        }

        public QueryUserControl()
        {
            InitializeComponent();
            this.Size = new Size(453, 27);
        }

        public string GetcboCondition()
        {
            return cboCondition1.Text;
        }
        public string GetcboHandle()
        {
            return cboHandle1.Text;
        }

        //获取查询值
        public string GetcboUnion()
        {
            return cboUnion.Text;
        }
        public string GetText()
        {
            return this.txtCondition1.Text;
        }

        //设置条件
        public void SetHandle(string text)
        {
            this.cboHandle1.Text = text;
        }
        public void SetCondition(string text)
        {
            this.cboCondition1.Text = text;
        }
        public void SetUnion(string text)
        {
            this.cboUnion.Text = text;
        }
        public void SetText(string text)
        {
            this.txtCondition1.Text = text;
        }

        /// <summary>
        /// Each non-null table is bound with objname shown and objid as the value, so each table
        /// passed is expected to have both columns. A null table leaves that combo unchanged.
        /// </summary>
        public void SetList(DataTable dt1, DataTable dt2, DataTable dt3)
        {
            if (dt1 != null)
            {
                cboCondition1.DataSource = dt1;
                cboCondition1.DisplayMember = "objname";
                cboCondition1.ValueMember = "objid";
            }

            if (dt2 != null)
            {
                cboHandle1.DataSource = dt2;
                cboHandle1.DisplayMember = "objname";
                cboHandle1.ValueMember = "objid";
            }

            if (dt3 != null)
            {
                cboUnion.DataSource = dt3;
                cboUnion.DisplayMember = "objname";
                cboUnion.ValueMember = "objid";
                // The text is cleared after binding, so this combo starts with nothing shown
                // instead of the first row.
                cboUnion.Text = "";
            }

            
        }


        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Disposing the control also takes it out of its parent's controls.
            this.Dispose();
        }

    }


}
