/*
 * A test form holding a DevExpress button, a drop-down-only WinForms ComboBox filled with fixed
 * strings, and an OrderEntryShoppingCartUserControl placed partly over the button. Sample
 * DataTables with the objjc and objname-style columns that CDropDownList uses are built in the
 * constructor and in GetTable.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace PelnoTix.View
{
    public class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
            // Builds a two-row table with objname and objjc columns, the names CDropDownList falls
            // back to. Both rows share one display text, so a CDropDownList lookup by that text
            // finds two rows and keeps the value of the first one returned.
            DataTable mydt = new DataTable();
            mydt.Columns.Add("objname");
            mydt.Columns.Add("objjc");
            mydt.Rows.Add(new object[] { "0", "显示1" });
            mydt.Rows.Add(new object[] { "1", "显示1" });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if ((components != null))
                    components.Dispose();

            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer layout. The ComboBox is drop-down-only, so only listed items can be chosen, and
        /// its list holds an empty entry and many repeated 1 entries.
        /// </summary>
        private void InitializeComponent()
        {
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.orderEntryShoppingCartUserControl1 = new PelnoTix.UserControls.OrderEntryShoppingCartUserControl();
            this.SuspendLayout();
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(133, 119);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(75, 23);
            this.simpleButton1.TabIndex = 3;
            this.simpleButton1.Text = "测试";
            this.simpleButton1.Click += new EventHandler(this.simpleButton1_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.BackColor = System.Drawing.Color.White;
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.ForeColor = System.Drawing.Color.Black;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.IntegralHeight = false;
            this.comboBox1.Items.AddRange(new object[] {
            "111",
            "1",
            "1",
            "",
            "1",
            "1",
            "1",
            "1",
            "1",
            "1",
            "1",
            "1",
            "1"});
            this.comboBox1.Location = new System.Drawing.Point(81, 66);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(121, 20);
            this.comboBox1.TabIndex = 4;
            // 
            // orderEntryShoppingCartUserControl1
            // 
            this.orderEntryShoppingCartUserControl1.Location = new System.Drawing.Point(133, 112);
            this.orderEntryShoppingCartUserControl1.Name = "orderEntryShoppingCartUserControl1";
            this.orderEntryShoppingCartUserControl1.Size = new System.Drawing.Size(437, 236);
            this.orderEntryShoppingCartUserControl1.TabIndex = 5;

            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(614, 360);
            this.Controls.Add(this.orderEntryShoppingCartUserControl1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.simpleButton1);
            this.Name = "Form1";
            this.Text = "Form1";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Returns a two-row sample in which TT maps to 1 and DD maps to 2, under the columns objjc
        /// and Objname.
        /// </summary>
        private DataTable GetTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("objjc");
            dt.Columns.Add("Objname");
            DataRow dr = dt.NewRow();
            dr["objjc"] = "TT";
            dr["Objname"] = "1";
            dt.Rows.Add(dr);
            DataRow dr1 = dt.NewRow();
            dr1["objjc"] = "DD";
            dr1["Objname"] = "2";
            dt.Rows.Add(dr1);
            return dt;
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            DataTable aa = GetTable();
            foreach (DataRow dr in aa.Rows)
            {
            }
        }

        private void cDropDownList1_TextChanged(object sender, EventArgs e)
        {

        }

        private void cDropDownList1_SelectedValueChanged(object sender, EventArgs e)
        {

        }

        private void cDropDownList1_Click(object sender, EventArgs e)
        {

        }

        private void cDropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void cDropDownList1_ParseEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {

        }

        private void cDropDownList1_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {

        }

        private void cDropDownList1_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {

        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBox1.DataSource = "";
            comboBox1.DisplayMember = "";
            comboBox1.ValueMember = "";
        }

        private void comboBox1_SelectedIndexChanged_1(object sender, EventArgs e)
        {

        }

        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private ComboBox comboBox1;
        private PelnoTix.UserControls.OrderEntryShoppingCartUserControl orderEntryShoppingCartUserControl1;
    }
}
