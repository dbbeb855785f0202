/*
 * Product search dialog that queries the till's local products by keyword when it loads and on
 * each Enter in the keyword box. Double-clicking the grid, or pressing Enter while the grid has
 * focus, calls ChooseProduct. ChooseProduct builds an order line from the focused row, appends it
 * to the order's T0408, runs the grade-price calculation over the order and closes with OK. Escape
 * closes without setting a result, so ShowDialog returns Cancel.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TALVENO.MODEL;

namespace PelnoTix
{
    /// <summary>
    /// 搜产品: the products of the till's warehouse matching a keyword (barcode, name, pinyin, spec,
    /// code); choosing one (double-click or Enter) puts it in the cart at the order's grade price.
    /// </summary>
    public class SearchProduct : Form
    {
        private readonly WFPUSER_T0404Model modelt0404;
        public readonly TextBox txtKeyWord = new TextBox();
        public readonly DevExpress.XtraGrid.GridControl gcProduct = new DevExpress.XtraGrid.GridControl();
        public readonly DevExpress.XtraGrid.Views.Grid.GridView gvProduct = new DevExpress.XtraGrid.Views.Grid.GridView();

        public SearchProduct(WFPUSER_T0404Model modelt0404, string keyWord)
        {
            this.modelt0404 = modelt0404;
            Text = "搜产品";
            Width = 760;
            Height = 420;
            StartPosition = FormStartPosition.CenterParent;
            // The form sees keys before its controls, which lets Escape close the dialog from any
            // control.
            KeyPreview = true;
            gcProduct.MainView = gvProduct;
            gvProduct.OptionsBehavior.Editable = false;
            gcProduct.Dock = DockStyle.Fill;
            txtKeyWord.Dock = DockStyle.Top;
            txtKeyWord.Text = keyWord;
            // Handled stops the Enter in the keyword box from being processed further after the
            // new search.
            txtKeyWord.KeyDown += delegate (object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) { Search(); e.Handled = true; } };
            gcProduct.DoubleClick += delegate { ChooseProduct(); };
            Controls.Add(gcProduct);
            Controls.Add(txtKeyWord);
            // The first search uses the keyword passed to the constructor.
            Load += delegate { Search(); };
        }

        public void Search()
        {
            TALVENO.Localhost.DAL.WFPUSER_T0304LocalhostDAL dal = new TALVENO.Localhost.DAL.WFPUSER_T0304LocalhostDAL(modelt0404);
            // Both queries run on the same dal object, with the row count called first with the
            // trimmed keyword and "全部".
            dal.SelectProductRowCount(txtKeyWord.Text.Trim(), "全部");
            // Only page 1 is requested, with 100 as the page-size argument and
            // Config.showOutofStock passed through.
            gcProduct.DataSource = dal.SelectAdminiProductInfo(100, 1, Config.showOutofStock);
            // Focusing the first row lets Enter or a double-click take the top match directly.
            gvProduct.FocusedRowHandle = 0;
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Enter counts as a choice only while the grid has focus. In the keyword box it falls
            // through to the base method and reaches the KeyDown search.
            if (keyData == Keys.Enter && gcProduct.ContainsFocus)
            {
                ChooseProduct();
                return true;
            }
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>Adds the focused product to the cart (one more when it is there) and closes.</summary>
        public void ChooseProduct()
        {
            DataRow row = gvProduct.GetFocusedDataRow();
            // With an empty result there is no focused row; nothing is added and the dialog stays
            // open.
            if (row == null)
                return;
            PelnoTix.MODEL.WFPUSER_T0408Model line = new PelnoTix.MODEL.WFPUSER_T0408Model();
            line.AC0018 = modelt0404.AC0018;
            line.AC0016 = modelt0404.AC0016;
            line.TC0013 = row["产品明细编号"].ToString();
            line.EC0155 = row["产品品名"].ToString();
            line.EC0123 = row["规格"].ToString();
            line.AC2037 = row["条形码"].ToString();
            line.TD0502 = row["品牌"].ToString();
            // Both price fields take the grade price, and DBNull gives 0. For example, 等级价格 12.50
            // sets TM0030 and AM0024 to 12.50.
            line.TM0030 = line.AM0024 = row["等级价格"] == DBNull.Value ? 0 : Convert.ToDecimal(row["等级价格"]);
            line.AD0001 = row["重量"] == DBNull.Value ? 0 : Convert.ToDecimal(row["重量"]);
            line.EI0734 = 1;
            line.AI0013 = 1;
            modelt0404.T0408.Add(line);
            // The calculation runs after the Add, so it sees the new line in the order.
            new PelnoTix.Localhost.BLL.WFPUSER_T0304LocalhostBLL(modelt0404).CalculateProductGradePrice();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
