/*
 * Packing-station form. On load it fills the packer list and reads the saved materials file into a
 * static table. Enter on an order number runs LoadOrder, which checks the packer and then fetches
 * the order, keeping its number in lblOrder.Tag. Enter on a barcode runs ScanPackaging, which
 * keeps the matching material row. Saving sends the weight and that material to the server; after
 * success the material is appended to the table and file and the form is reset for the next order.
 * The outbound button opens SelecDaytPackaging with a copy of the table.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using midetor.classlibrary;
using PelnoTix.Server.BLL;
using PelnoTix.Server.DAL;
using PelnoTix.View;

namespace PelnoTix
{
    /// <summary>
    /// 包装台: a packer (checked against the packers of the account) loads an order, records its
    /// weight with the packaging material used, and sends the day's materials out of stock.
    /// The materials used are kept in UserPackagingData.xml until they go out.
    /// </summary>
    public class OrderWeightMainForm : Form
    {
        /// <summary>The packaging materials used since the last outbound order (PackagingSystem.mytb1).</summary>
        public static DataTable PackagingInfoDt;
        /// <summary>
        /// Both fields are static, so every instance of the form shares one materials table.
        /// </summary>
        public static PackagingData PackagingSystem = new PackagingData();

        public readonly ComboBox cbPacker = new ComboBox();
        public readonly TextBox txtOrderNo = new TextBox();
        public readonly TextBox txtWeight = new TextBox();
        public readonly TextBox txtPackaging = new TextBox();
        public readonly Label lblOrder = new Label();
        public readonly Button btnSave = new Button();
        public readonly Button btnOutbound = new Button();
        /// <summary>
        /// The row from the last successful scan; null means the order is saved without a material.
        /// It is cleared after each successful save.
        /// </summary>
        private DataRow packaging;
        /// <summary>
        /// The order saved last, sent along with each lookup; it is "" until the first save.
        /// </summary>
        private string lastOrderNo = "";

        /// <summary>The materials table and its file.</summary>
        public class PackagingData
        {
            public DataTable mytb1 = new DataTable("Table1");

            public PackagingData()
            {
                foreach (string c in new string[] { "产品明细编号", "仓库", "包材条形码", "包材名称", "数量", "进货价", "销售价" })
                    mytb1.Columns.Add(c);
            }

            public void Load()
            {
                // Clearing first stops a second Load from duplicating rows. A missing file leaves
                // the table empty.
                mytb1.Clear();
                if (!File.Exists("UserPackagingData.xml")) return;
                DataSet ds = new DataSet();
                // Save writes the table named Table1, which comes back as the first table here.
                ds.ReadXml("UserPackagingData.xml");
                // Rows with an empty 产品明细编号 are skipped. ImportRow copies each kept row's values
                // into the columns set up in the constructor.
                if (ds.Tables.Count > 0)
                    foreach (DataRow r in ds.Tables[0].Rows)
                        if (r["产品明细编号"].ToString() != "") mytb1.ImportRow(r);
            }

            public void Save()
            {
                // The whole table is rewritten on each save.
                mytb1.WriteXml("UserPackagingData.xml");
            }
        }

        public OrderWeightMainForm()
        {
            Text = "包装台";
            Width = 520;
            Height = 260;
            string[] captions = { "包装员", "订单号", "重量(kg)", "包材条码" };
            Control[] boxes = { cbPacker, txtOrderNo, txtWeight, txtPackaging };
            // Each row sits 30 px below the last; for i = 2 the label is at y 75 and the box at y
            // 72.
            for (int i = 0; i < boxes.Length; i++)
            {
                Label l = new Label();
                l.Text = captions[i];
                l.SetBounds(12, 15 + i * 30, 70, 20);
                boxes[i].SetBounds(90, 12 + i * 30, 200, 21);
                Controls.Add(l);
                Controls.Add(boxes[i]);
            }
            lblOrder.SetBounds(300, 15, 200, 120);
            btnSave.Text = "保存重量";
            btnSave.SetBounds(90, 135, 95, 25);
            btnOutbound.Text = "包材出库";
            btnOutbound.SetBounds(195, 135, 95, 25);
            Controls.AddRange(new Control[] { lblOrder, btnSave, btnOutbound });
            txtOrderNo.KeyDown += delegate (object s, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) MessageShow(LoadOrder()); };
            txtPackaging.KeyDown += delegate (object s, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) MessageShow(ScanPackaging()); };
            btnSave.Click += delegate { MessageShow(SaveWeight()); };
            btnOutbound.Click += delegate { Outbound(); };
            // The file is loaded before PackagingInfoDt is pointed at the table.
            Load += delegate { LoadPackers(); PackagingSystem.Load(); PackagingInfoDt = PackagingSystem.mytb1; };
        }

        private static void MessageShow(string msg)
        {
            if (msg != "") MessageBox.Show(msg, "提示");
        }

        /// <summary>K3: the packers of the account.</summary>
        public void LoadPackers()
        {
            DataSet ds = new WFPSYS_UserServerDAL().GetPackedParticipan(MIDETORConfig.Login_Usr);
            cbPacker.Items.Clear();
            // Names come from the first column of the second table; with fewer than two tables the
            // list stays empty.
            if (ds != null && ds.Tables.Count > 1)
                foreach (DataRow r in ds.Tables[1].Rows) cbPacker.Items.Add(r[0].ToString());
            // The login user is preset even when that name is not in the list.
            cbPacker.Text = MIDETORConfig.Login_Usr;
        }

        /// <summary>K2: the order to weigh; "" when it may be weighed.</summary>
        public string LoadOrder()
        {
            WFPUSER_T0404ServerBLL bll = new WFPUSER_T0404ServerBLL();
            // The packer is checked again on every load, using whatever text is in the box, typed
            // or chosen.
            DataSet legal = bll.SelectUserNameLegal(cbPacker.Text, "包装员");
            if (bll.Err != "") return bll.Err;
            // A missing second table or an empty one means the name is not a packer of the
            // account.
            if (legal.Tables.Count < 2 || legal.Tables[1].Rows.Count == 0) return cbPacker.Text + " 不是包装员";
            // The previously saved order is passed together with 0.
            DataSet ds = bll.GetOrderInforMation(txtOrderNo.Text.Trim(), lastOrderNo, 0);
            if (bll.Err != "") return bll.Err;
            if (ds.Tables.Count < 2 || ds.Tables[1].Rows.Count == 0) return "没有此订单";
            DataRow r = ds.Tables[1].Rows[0];
            // A non-empty Msg from the server refuses the order and is shown as the message.
            if (r["Msg"].ToString() != "") return r["Msg"].ToString();
            lblOrder.Text = "订单 " + r["订单编号"] + "\r\n收货人 " + r["收货人"] + "\r\n快递 " + r["配送方式"] + " " + r["快递单号"] + "\r\n重量 " + r["重量"];
            // SaveWeight reads the order number from Tag, so saving works only after a successful
            // load.
            lblOrder.Tag = r["订单编号"].ToString();
            txtWeight.Focus();
            return "";
        }

        /// <summary>A packaging material scanned for this order.</summary>
        public string ScanPackaging()
        {
            // The barcode is looked up through the dictionary form with object name
            // WT_USR_T1008_10.
            DataSet ds = new WFPUSER_T0404ServerBLL().UpdateOrderWeightInfo(new System.Collections.Generic.Dictionary<string, string> { { "Barcode", txtPackaging.Text.Trim() } }, "WT_USR_T1008_10");
            if (ds == null || ds.Tables.Count < 2 || ds.Tables[1].Rows.Count == 0) return "没有此包材";
            // A new scan replaces the earlier one, so only the last scanned material is saved.
            packaging = ds.Tables[1].Rows[0];
            return "";
        }

        /// <summary>K2: records the weight (and the material) of the loaded order.</summary>
        public string SaveWeight()
        {
            string order = lblOrder.Tag as string;
            if (string.IsNullOrEmpty(order)) return "请先扫描订单";
            decimal weight;
            // Non-numbers, 0 and negative weights are rejected; "1.25" is accepted as 1.25.
            if (!decimal.TryParse(txtWeight.Text.Trim(), out weight) || weight <= 0) return "请输入重量";
            WFPUSER_T0404ServerBLL bll = new WFPUSER_T0404ServerBLL();
            DataRow p = packaging;
            // With no material, barcode, id and name are "", both prices "0" and the flag "0". A
            // scanned material sends its values with flag "1".
            DataSet ds = bll.UpdateOrderWeightInfo(order, weight.ToString(), MIDETORConfig.Login_Usr, cbPacker.Text,
                p == null ? "" : p["包材条形码"].ToString(), p == null ? "" : p["产品明细编号"].ToString(), p == null ? "" : p["包材名称"].ToString(),
                p == null ? "0" : p["进货价"].ToString(), p == null ? "0" : p["销售价"].ToString(), p == null ? "0" : "1");
            if (bll.Err != "") return bll.Err;
            // Success is only the exact text 更新成功 in the first cell of the second table. Anything
            // else, including a missing table (msg ""), is logged and returned, for example as
            // "保存失败：".
            string msg = ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0 ? ds.Tables[1].Rows[0][0].ToString() : "";
            if (msg != "更新成功")
            {
                bll.AddErrLog(cbPacker.Text, msg, order);
                return "保存失败：" + msg;
            }
            // The material is recorded locally only after the server accepts the save, with
            // quantity "1" per save, and the file is rewritten at once.
            if (p != null)
            {
                PackagingSystem.mytb1.Rows.Add(p["产品明细编号"], p["仓库"], p["包材条形码"], p["包材名称"], "1", p["进货价"], p["销售价"]);
                PackagingSystem.Save();
                PackagingInfoDt = PackagingSystem.mytb1;
            }
            // Clearing Tag and the scan means the next save needs a new order to be loaded.
            lastOrderNo = order;
            lblOrder.Tag = null;
            packaging = null;
            txtOrderNo.Text = txtWeight.Text = txtPackaging.Text = "";
            txtOrderNo.Focus();
            return "";
        }

        /// <summary>K1: the materials used go out of stock.</summary>
        public void Outbound()
        {
            SelecDaytPackaging form = new SelecDaytPackaging();
            // The dialog gets a copy, or null when no material is recorded, so it cannot change
            // the shared table.
            form.PackagingInfoData = PackagingInfoDt != null && PackagingInfoDt.Rows.Count > 0 ? PackagingInfoDt.Copy() : null;
            form.UserName = MIDETORConfig.Login_Usr;
            form.ShowDialog(this);
        }
    }
}
