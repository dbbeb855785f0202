using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TALVENO.Helper;
using TALVENO.MODEL;

namespace PelnoTix.View
{
    /// <summary>
    /// 生成订单: shows the order to confirm (consignee, carrier, amounts, freight), then keeps it in
    /// the local database and sends it to the server (007's order call WT_USR_T0904_98); once the
    /// server holds it the local copy goes and the form starts a new order. A distributor whose
    /// account asks for it (IsCheckPwd) confirms with its prepaid password, its balance covering
    /// the amount.
    /// Also works out an order's freight (CalculateFreight) for the order-entry form.
    /// </summary>
    public class OrderEntryOrderToGenerateAidForm : Form
    {
        private readonly WFPUSER_T0404Model modelt0404;
        private readonly bool isCheckPwd;
        public Label lblOrder = new Label();
        public TextEdit txtFreight = new TextEdit();
        public TextEdit txtPassword = new TextEdit();
        public SimpleButton btnOK = new SimpleButton();
        public SimpleButton btnCancel = new SimpleButton();

        public OrderEntryOrderToGenerateAidForm(WFPUSER_T0404Model modelt0404, bool isCheckPwd)
        {
            this.modelt0404 = modelt0404;
            this.isCheckPwd = isCheckPwd;
            Text = "生成订单";
            ClientSize = new Size(420, 330);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            lblOrder.Location = new Point(16, 12);
            lblOrder.Size = new Size(390, 220);
            txtFreight.Location = new Point(90, 236);
            txtFreight.Width = 80;
            // A distributor's freight is worked out, never typed (the form's freight box is locked too).
            txtFreight.Properties.ReadOnly = ZendazoPublic.loginuser.Contains("zendazo_c");
            txtFreight.TextChanged += delegate { decimal freight; if (decimal.TryParse(txtFreight.Text, out freight)) { modelt0404.AM0029 = freight; ShowOrder(); } };
            txtPassword.Location = new Point(290, 236);
            txtPassword.Width = 110;
            txtPassword.PasswordChar = '*';
            btnOK.Text = "确定生成";
            btnOK.Location = new Point(220, 286);
            btnOK.Width = 90;
            btnOK.Click += delegate { string err = GenerateOrder(txtPassword.Text); if (err != "") MessageBox.Show(err, "提示"); };
            btnCancel.Text = "取消";
            btnCancel.Location = new Point(316, 286);
            btnCancel.Width = 90;
            btnCancel.Click += delegate { Close(); };
            Label freightLabel = new Label { Text = "运费", Location = new Point(16, 240), AutoSize = true };
            Label passwordLabel = new Label { Text = "预付款密码", Location = new Point(210, 240), AutoSize = true };
            passwordLabel.Visible = txtPassword.Visible = NeedsPassword;
            Controls.AddRange(new Control[] { lblOrder, freightLabel, txtFreight, passwordLabel, txtPassword, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Load += delegate { txtFreight.Text = ZendazoPublic.GetNotZro(modelt0404.AM0029 ?? 0); ShowOrder(); };
        }

        /// <summary>A distributor confirms with its prepaid password where its account asks for it.</summary>
        public bool NeedsPassword
        {
            get { return isCheckPwd && modelt0404.IsCheckPwd && ZendazoPublic.loginuser.Contains("zendazo_c"); }
        }

        /// <summary>
        /// Works out the freight of the order's weight (its lines' weights) from the carrier's rule
        /// (007's local freight tables), keeps it in the order (AM0029, TM0021) with the amount
        /// payable, and shows it in the box given (none: the order only).
        /// </summary>
        public void CalculateFreight(TextEdit txtFreight)
        {
            decimal weight = 0;
            foreach (WFPUSER_T0408Model line in modelt0404.T0408)
                weight += line.AD0001 ?? 0;
            decimal freight = new TALVENO.Localhost.BLL.WFPUSER_T0422LocalhostBLL().CalculateCustomerFreight(modelt0404.AD0005, modelt0404.ED1000, modelt0404.AD0006, weight);
            modelt0404.AM0029 = freight;
            SetAmount();
            if (txtFreight != null)
                txtFreight.Text = ZendazoPublic.GetNotZro(freight);
        }

        /// <summary>The amount payable: the goods after discounts, the freight, packing and fee.</summary>
        private void SetAmount()
        {
            modelt0404.TM0021 = modelt0404.AM0029 ?? 0;
            modelt0404.AM0060 = modelt0404.AM0030 + modelt0404.TM0021 + modelt0404.AM0008 + modelt0404.EM0949;
            modelt0404.EM0934 = modelt0404.AM0060;
        }

        private void ShowOrder()
        {
            SetAmount();
            lblOrder.Text = "订单编号：" + modelt0404.AC0018 + "\r\n下单者：" + modelt0404.EC0139 + "    仓库：" + modelt0404.AC0016
                + "\r\n收货人：" + modelt0404.AC0020 + "  " + modelt0404.EC0514 + "  " + modelt0404.EC0141
                + "\r\n地址：" + modelt0404.EC0142 + "  " + modelt0404.EC0516
                + "\r\n物流：" + modelt0404.AD0006 + "    店铺：" + modelt0404.AD0527
                + (modelt0404.AB0003 ? "\r\n发票：" + modelt0404.TC0262 + "  " + modelt0404.TC0035 : "")
                + "\r\n\r\n产品 " + modelt0404.TI0110 + " 件，产品总价 " + ZendazoPublic.GetNotZro(modelt0404.EM0945)
                + "\r\n优惠 " + ZendazoPublic.GetNotZro(modelt0404.TM0034) + "，包装费 " + ZendazoPublic.GetNotZro(modelt0404.AM0008)
                + "，手续费 " + ZendazoPublic.GetNotZro(modelt0404.EM0949)
                + "\r\n应付金额 " + ZendazoPublic.GetNotZro(modelt0404.AM0060);
        }

        /// <summary>
        /// Keeps the order locally and sends it to the server; "" when the server holds it, else why
        /// not (the local copy then stays, and the form resumes it).
        /// </summary>
        public string GenerateOrder(string password)
        {
            SetAmount();
            if (NeedsPassword)
            {
                DataSet balance = new PelnoTix.Server.BLL.WFPUSER_T0102ServerBLL().SelectBalacneByEc0139AndPwd(ZendazoPublic.loginuser, password);
                if (balance == null || balance.Tables.Count < 2 || balance.Tables[1].Rows.Count == 0)
                    return "预付款密码错误。";
                if (Convert.ToDecimal(balance.Tables[1].Rows[0][0]) < modelt0404.AM0060)
                    return "预付款余额不足，无法生成订单。";
            }
            modelt0404.EQ0722 = DateTime.Now;
            modelt0404.TC0114 = ZendazoPublic.loginuser;
            TALVENO.Localhost.BLL.WFPUSER_T0404LocalhostBLL bll0404 = new TALVENO.Localhost.BLL.WFPUSER_T0404LocalhostBLL(modelt0404);
            TALVENO.Localhost.BLL.WFPUSER_T0408LocalhostBLL bll0408 = new TALVENO.Localhost.BLL.WFPUSER_T0408LocalhostBLL(modelt0404);
            bll0404.AddOrder();
            if (bll0404.Err == "")
                bll0408.AddOrderDetails();
            if (bll0404.Err != "" || bll0408.Err != "")
                return "订单保存失败：" + bll0404.Err + bll0408.Err;
            string ac0018 = modelt0404.AC0018;

            DataSet order = new DataSet();
            DataTable header = bll0404.SelectAOrderInfoNumber(ac0018);
            header.TableName = "WFPUSER_T0404";
            DataTable lines = bll0408.SelectLocalAOrderDetailsInfoNumber(ac0018);
            lines.TableName = "WFPUSER_T0408";
            order.Tables.Add(header);
            order.Tables.Add(lines);
            TALVENO.Server.BLL.WFPUSER_T0404ServerBLL server = new TALVENO.Server.BLL.WFPUSER_T0404ServerBLL();
            DataSet reply = server.AddOrders(order);
            string answer = reply != null && reply.Tables.Count > 1 && reply.Tables[1].Rows.Count > 0 && reply.Tables[1].Columns.Contains("提示")
                ? reply.Tables[1].Rows[0]["提示"].ToString() : server.Err;
            if (answer != "下单成功")
                return "生成订单失败：" + answer + "（订单已保存在本地）";

            new PelnoTix.Localhost.BLL.WFPUSER_T0404LocalhostBLL().DeleteLocalOrderByAC0018(ac0018);
            modelt0404.Objpy = ac0018;
            // A new order: the lines go and the server gives the next number.
            modelt0404.refresh();
            DialogResult = DialogResult.OK;
            MessageBox.Show("生成订单成功，订单号：" + ac0018, "提示");
            Close();
            return "";
        }
    }
}
