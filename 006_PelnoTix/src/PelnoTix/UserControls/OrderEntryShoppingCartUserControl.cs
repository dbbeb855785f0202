using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TALVENO.Helper;
using TALVENO.MODEL;
using TALVENO.Localhost.BLL;

namespace PelnoTix.UserControls
{
    /// <summary>
    /// 用户控件 - 购物车: the products (or suits) of the order's warehouse from the local database,
    /// with stock and grade prices, found by a keyword; a product is put into the order (its lines,
    /// modelt0404.T0408) with a quantity, and the cart shows the lines and recalculates the totals.
    /// </summary>
    public class OrderEntryShoppingCartUserControl : UserControl
    {
        /// <summary>The line (产品明细编号) chosen in the cart, for the detail panel.</summary>
        public delegate void deleUpdataProductInfos(string productNum);
        public event deleUpdataProductInfos UpdataProductInfos;
        /// <summary>A product was put into the cart (the freight is worked out again).</summary>
        public delegate void AddProducted();
        public event AddProducted AddProduct;

        private WFPUSER_T0404Model modelt0404 = new WFPUSER_T0404Model();
        public TextBox txtKeyWord;
        public CheckEdit chkSuit;
        public TextBox txtQuantity;
        public SimpleButton btnSearch;
        public SimpleButton btnAdd;
        public SimpleButton btnDelete;
        public LabelControl lblLastOrder;
        public DevExpress.XtraGrid.GridControl gcProduct;
        public DevExpress.XtraGrid.Views.Grid.GridView gvProduct;
        public DevExpress.XtraGrid.GridControl gcShoppingCar;
        public DevExpress.XtraGrid.Views.Grid.GridView gvShoppingCar;

        public OrderEntryShoppingCartUserControl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            txtKeyWord = new TextBox { Location = new Point(60, 6), Width = 160 };
            chkSuit = new CheckEdit { Text = "套装", Location = new Point(228, 6) };
            btnSearch = new SimpleButton { Text = "查询", Location = new Point(290, 4), Width = 60 };
            txtQuantity = new TextBox { Text = "1", Location = new Point(400, 6), Width = 40 };
            btnAdd = new SimpleButton { Text = "加入购物车", Location = new Point(448, 4), Width = 90 };
            btnDelete = new SimpleButton { Text = "删除", Location = new Point(546, 4), Width = 60 };
            lblLastOrder = new LabelControl { Location = new Point(620, 9), AutoSize = true };
            Panel top = new Panel { Dock = DockStyle.Top, Height = 32 };
            top.Controls.AddRange(new Control[] { new Label { Text = "关键字", Location = new Point(8, 9), AutoSize = true }, txtKeyWord, chkSuit, btnSearch,
                new Label { Text = "数量", Location = new Point(364, 9), AutoSize = true }, txtQuantity, btnAdd, btnDelete, lblLastOrder });
            gcProduct = new DevExpress.XtraGrid.GridControl { Dock = DockStyle.Fill };
            gvProduct = new DevExpress.XtraGrid.Views.Grid.GridView();
            gcProduct.MainView = gvProduct;
            gvProduct.OptionsBehavior.Editable = false;
            gcShoppingCar = new DevExpress.XtraGrid.GridControl { Dock = DockStyle.Fill };
            gvShoppingCar = new DevExpress.XtraGrid.Views.Grid.GridView();
            gcShoppingCar.MainView = gvShoppingCar;
            gvShoppingCar.OptionsBehavior.Editable = false;
            SplitContainer split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            split.Panel1.Controls.Add(gcProduct);
            split.Panel2.Controls.Add(gcShoppingCar);
            Controls.Add(split);
            Controls.Add(top);
            Size = new Size(800, 260);

            txtKeyWord.KeyDown += delegate (object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) { SearchProduct(); e.Handled = true; } };
            btnSearch.Click += delegate { SearchProduct(); };
            chkSuit.CheckedChanged += delegate { SearchProduct(); };
            btnAdd.Click += delegate { AddFocusedProduct(); };
            gcProduct.DoubleClick += delegate { AddFocusedProduct(); };
            btnDelete.Click += delegate { DeleteFocusedLine(); };
            gvShoppingCar.FocusedRowChanged += delegate { ShowFocusedLine(); };
        }

        /// <summary>Takes the order, lists its warehouse's products and shows its lines.</summary>
        public void InitializeLoad(WFPUSER_T0404Model modelt0404)
        {
            this.modelt0404 = modelt0404;
            SearchProduct();
            ReferenceGridView();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Enabled once a buyer and a warehouse are chosen: the warehouse's products.
            if (Enabled)
                SearchProduct();
        }

        /// <summary>
        /// The products (or suits) matching the keyword: a distributor (zendazo_c) sees its grade's
        /// prices less the brands it may not sell, the others the products' own prices.
        /// </summary>
        public void SearchProduct()
        {
            TALVENO.Localhost.DAL.WFPUSER_T0304LocalhostDAL dal = new TALVENO.Localhost.DAL.WFPUSER_T0304LocalhostDAL(modelt0404);
            string keyWord = txtKeyWord.Text.Trim();
            try
            {
                if (chkSuit.Checked)
                {
                    int rows = Convert.ToInt32(dal.SelectSuitRowCount(keyWord, "全部").Rows[0][0]);
                    gcProduct.DataSource = dal.SelectSuitInfo(rows, 1, Config.showOutofStock);
                }
                else
                {
                    int rows = Convert.ToInt32(dal.SelectProductRowCount(keyWord, "全部").Rows[0][0]);
                    gcProduct.DataSource = ZendazoPublic.loginuser.Contains("zendazo_c")
                        ? dal.SelectDistributorProductInfo(rows, 1, Config.showOutofStock)
                        : dal.SelectAdminiProductInfo(rows, 1, Config.showOutofStock);
                }
            }
            catch (Exception ex)
            {
                // No local data yet (the first sync has not run).
                gcProduct.DataSource = null;
                System.Diagnostics.Trace.WriteLine(ex.Message);
            }
        }

        /// <summary>Puts the focused product into the order with the quantity given.</summary>
        public void AddFocusedProduct()
        {
            DataRow row = gvProduct.GetFocusedDataRow();
            int quantity;
            if (row == null || !Enabled)
                return;
            if (!int.TryParse(txtQuantity.Text, out quantity) || quantity <= 0)
            {
                MessageBox.Show("请输入正确的订货数量");
                return;
            }
            WFPUSER_T0408Model line = new WFPUSER_T0408Model();
            line.AC0018 = modelt0404.AC0018;
            line.AC0016 = modelt0404.AC0016;
            line.TC0013 = row["产品明细编号"].ToString();
            line.EC0155 = row["产品品名"].ToString();
            line.EC0123 = row["规格"].ToString();
            line.AC2037 = row["条形码"].ToString();
            line.TD0502 = row["品牌"].ToString();
            line.AI0030 = row["库存数量"].ToString();
            line.AB0002 = row["是否包装"].ToString() == "是";
            line.AM0008 = Decimal(row, "包装费");
            line.TM0030 = line.AM0024 = Decimal(row, "等级价格");
            line.AM0025 = Decimal(row, "建议零售价");
            line.EI0734 = quantity;
            line.AI0013 = quantity;
            // AD0001 is the line's weight: the product's weight times the quantity.
            line.AD0001 = Decimal(row, "重量") * quantity;
            WFPUSER_T0408Model held = modelt0404.T0408[line.TC0013];
            if (held != null)
                held.AD0001 = (held.AD0001 ?? 0) + line.AD0001;
            modelt0404.T0408.Add(line);
            // The customer's (or distributor's) grade price where it has one.
            new WFPUSER_T0304LocalhostBLL(modelt0404).CalculateProductGradePrice();
            if (AddProduct != null)
                AddProduct();
            ReferenceGridView();
            FocusLine(line.TC0013);
        }

        private static decimal Decimal(DataRow row, string column)
        {
            decimal value;
            return row.Table.Columns.Contains(column) && decimal.TryParse(Convert.ToString(row[column]), out value) ? value : 0;
        }

        /// <summary>Takes the focused line out of the order.</summary>
        public void DeleteFocusedLine()
        {
            object code = gvShoppingCar.GetFocusedRowCellValue("产品明细编号");
            if (code == null)
            {
                MessageBox.Show("购物车中没有商品。", "提示");
                return;
            }
            modelt0404.T0408.Remove(code.ToString());
            if (AddProduct != null)
                AddProduct();
            ReferenceGridView();
        }

        /// <summary>
        /// Shows the order's lines and works out its totals: quantity, goods at grade price, goods
        /// less the line and whole-order discounts, the discounts, packing, and the amount payable
        /// with the freight (AM0029, typed or worked out; kept as TM0021) and fee.
        /// </summary>
        public void ReferenceGridView()
        {
            modelt0404.TM0021 = modelt0404.AM0029 ?? 0;
            modelt0404.TI0110 = modelt0404.T0408.AllEI0734();
            modelt0404.AM0008 = modelt0404.T0408.AllAM0008();
            modelt0404.EM0945 = modelt0404.T0408.AllEM0945();
            modelt0404.TM0034 = modelt0404.T0408.AllTM0034();
            modelt0404.AM0030 = modelt0404.T0408.AllAM0030();
            modelt0404.AM0060 = modelt0404.AM0030 + modelt0404.TM0021 + modelt0404.AM0008 + modelt0404.EM0949;
            modelt0404.EM0934 = modelt0404.AM0060;
            string focused = Convert.ToString(gvShoppingCar.GetFocusedRowCellValue("产品明细编号"));
            // The focused line stays; the detail panel is shown again only for another line, not
            // rewritten while the clerk types in it.
            rebinding = true;
            gcShoppingCar.DataSource = new WFPUSER_T0408LocalhostBLL().TransformationT0408ModelAidToDataTable(modelt0404.T0408);
            FocusLine(focused);
            rebinding = false;
            if (Convert.ToString(gvShoppingCar.GetFocusedRowCellValue("产品明细编号")) != focused)
                ShowFocusedLine();
        }

        private bool rebinding;

        private void FocusLine(string code)
        {
            DataTable dt = gcShoppingCar.DataSource as DataTable;
            for (int i = 0; dt != null && i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["产品明细编号"].ToString() == code)
                {
                    gvShoppingCar.FocusedRowHandle = i;
                    break;
                }
            }
            ShowFocusedLine();
        }

        private void ShowFocusedLine()
        {
            object code = gvShoppingCar.GetFocusedRowCellValue("产品明细编号");
            if (!rebinding && code != null && modelt0404.T0408.Contains(code.ToString()) && UpdataProductInfos != null)
                UpdataProductInfos(code.ToString());
        }

        /// <summary>Shows the number of the order generated last.</summary>
        public void SetLastOrderNum(string orderNum)
        {
            lblLastOrder.Text = string.IsNullOrEmpty(orderNum) ? "" : "上一单：" + orderNum;
        }
    }
}
