/*
 * Runs a manual order-entry screen around one shared order model, modelt0404, which the people,
 * consignee and shopping-cart user controls all load and edit. The constructor first reads a date
 * marker file to set Config.isOpenUpdate, which decides whether InitializeServerDb shows the
 * loading dialog before the form builds its controls. It then reads the update settings and binds
 * a local BLL and the user controls to the model. The model's SetValue event redraws the totals
 * through Update, and its Refresh event reloads everything through DBRefresh. Key handlers edit
 * the selected cart row t0408 and recompute the discount total with JsYh, and btnCreateOrder
 * checks the consignee fields before handing the model to the generation dialog.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TALVENO.MODEL;
using TALVENO.Helper;
using TALVENO.Localhost.BLL;
using TALVENO.Server.BLL;
using System.IO;
using DevExpress.XtraGrid;
using System.Reflection;
using PelnoTix.View;
using DevExpress.XtraEditors;
using PelnoTix.UserControls;
namespace PelnoTix
{
    /// <summary>
    /// Needs no setup call before use; all loading happens in the constructor, and a failed load
    /// closes and disposes the form before InitializeComponent runs.
    /// </summary>
    public class OrderEntryMainForm : Form
    {
        /// <summary>
        /// The one order model shared by this form, lbllt0404 and the three user controls; its
        /// SetValue and Refresh events drive Update and DBRefresh.
        /// </summary>
        WFPUSER_T0404Model modelt0404 = new WFPUSER_T0404Model();
        /// <summary>
        /// The cart row currently in the product editor; UpdateProductInfos replaces it, DBRefresh
        /// resets it, and the discount and quantity handlers change its fields.
        /// </summary>
        WFPUSER_T0408Model t0408 = new WFPUSER_T0408Model();
        /// <summary>
        /// Replaced in the constructor by an instance built on modelt0404, so the field initializer
        /// only covers the failure path.
        /// </summary>
        WFPUSER_T0404LocalhostBLL lbllt0404 = new WFPUSER_T0404LocalhostBLL();
        /// <summary>
        /// Passed to OrderEntryOrderToGenerateAidForm when an order is generated; nothing in this
        /// class reassigns it.
        /// </summary>
        bool isCheckPwd = true;

        public OrderEntryMainForm()
        {
            // The marker file lives under \UserData when the /WFPV2 directory exists, and next to
            // the data path otherwise. A missing file is created with today's date and forces the
            // update; an existing one is left to TxtOp to compare.
            if (System.IO.Directory.Exists("/WFPV2"))
            {
                if (System.IO.File.Exists("\\UserData\\IsFirstTime.txt"))
                {
                    TxtOp("\\UserData\\IsFirstTime.txt", "", "");
                }
                else
                {
                    TxtOp("\\UserData\\IsFirstTime.txt", "write", DateTime.Now.ToString("yyyy-MM-dd"));
                    Config.isOpenUpdate = true;
                }
            }
            else
            {
                if (System.IO.File.Exists(ZendazoPublic.GetDataPath() + "../IsFirstTime.txt"))
                {
                    TxtOp(ZendazoPublic.GetDataPath() + "../IsFirstTime.txt", "", "");
                }
                else
                {
                    TxtOp(ZendazoPublic.GetDataPath() + "../IsFirstTime.txt", "write", DateTime.Now.ToString("yyyy-MM-dd"));
                    Config.isOpenUpdate = true;
                }
            }
            // isOpenUpdate is true on the first start of a day, which makes InitializeServerDb
            // show the loading dialog; false lets a large enough local database skip it.
            if (!InitializeServerDb(Config.isOpenUpdate))
            {
                Close();
                Dispose();
            }
            else
            {
                InitializeComponent();
                try
                {
                    // All three values are converted before any Config field is set, so one bad
                    // value (e.g. "abc" for the interval) throws and leaves all three Config
                    // settings as they were.
                    XMLHelper xml = new XMLHelper();
                    string isAddUpdate = xml.G_GetXml(XMLHelper.xmlPath, "更新配置", "添加产品更新", "True");
                    string isAutoUpdate = xml.G_GetXml(XMLHelper.xmlPath, "更新配置", "自动产品更新", "True");
                    string AutoUpdateNum = xml.G_GetXml(XMLHelper.xmlPath, "更新配置", "自动产品间隔", "10");
                    bool isAddingan = Convert.ToBoolean(isAddUpdate);
                    bool isAuto = Convert.ToBoolean(isAutoUpdate);
                    int autoNum = Convert.ToInt32(AutoUpdateNum);
                    Config.isAddinganUpdate = isAddingan;
                    Config.isAutoUpdate = isAuto;
                    Config.AutoUpdateNum = autoNum;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("读取配置信息出错：" + ex.Message, "异常");
                }
                // UpdateOrderInfo receives Config.showOutofStock by ref, so the call can change
                // that global flag.
                lbllt0404 = new WFPUSER_T0404LocalhostBLL(modelt0404);
                lbllt0404.UpdateOrderInfo(ref Config.showOutofStock);
                modelt0404.TD0425 = "手工下单";
                // Update and DBRefresh only run for changes raised after these subscriptions.
                modelt0404.SetValue += new ChangeEvent(Update);
                modelt0404.Refresh += new ChangeEvent(DBRefresh);
                usOrderPeopleInfo.InitializeLoad(modelt0404);
                try
                {
                        // If loading any control throws, the catch below forces the loading dialog
                        // with InitializeServerDb(true) whatever the size of the local database,
                        // and closes the form if that returns false.
                        if (usBuyerInfo != null)
                        {
                            usBuyerInfo.InitializeLoad(modelt0404);
                        }
                        if (gvShoppingCar != null)
                        {
                            gvShoppingCar.InitializeLoad(modelt0404);
                            gvShoppingCar.UpdataProductInfos += new PelnoTix.UserControls.OrderEntryShoppingCartUserControl.deleUpdataProductInfos(UpdateProductInfos);
                        }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + "。尝试重新加载数据后再进入软件，请勿中断。", "数据异常");
                    if (!InitializeServerDb(true))
                    {
                        Close();
                        Dispose();
                        return;
                    }
                }
                // The counters come from Config; labelControl20 gets a fixed text here, and
                // SetLastUpdatedTimeLable is the only method that replaces it.
                labelControl23.Text = Config.UpdateDataSize.ToString();
                labelControl21.Text = Config.UpdateDateCount.ToString();
                labelControl20.Text = "未更新";
                // Accounts whose name contains zendazo_c cannot type the freight; this test is
                // case-sensitive, unlike the price-permission test in Load.
                if (ZendazoPublic.loginuser.Contains("zendazo_c"))
                    Txt_msgyf.Properties.ReadOnly = true;
                Config.isAccessControl = SynchronizationDataServerBLL.IsKhqx;
            }
        }

        /// <summary>
        /// Signature matches the three label setters below, each of which takes one string.
        /// </summary>
        private delegate void myDelegate(string info);

        private myDelegate mydelegate = null;

        private void UpdateProductInfos(string productNum)
        {
            // Raised by the cart's UpdataProductInfos event with a row key. TM0030 is the unit
            // price, AM0100 the unit discount and EI0734 the quantity. With 50, 10 and 3 the boxes
            // show 40 after discount, a line total of 120 and a rate of (50-10)/50*10 = 8; a zero
            // price shows the rate as "10".
            if (modelt0404.T0408 != null)
            {
                t0408 = modelt0404.T0408[productNum];
                txtProductName.Text = t0408.EC0155;
                txtEc0123.Text = t0408.EC0123;
                txtNum.Text = t0408.EI0734.ToString();
                txtPrice.Text = ZendazoPublic.GetNotZro(t0408.TM0030).ToString(); ;
                txtSingleJE.Text = ZendazoPublic.GetNotZro(((decimal)t0408.EI0734) * (t0408.TM0030 - t0408.AM0100)).ToString();
                Txt_gwcdpyh.Text = ZendazoPublic.GetNotZro(t0408.TM0030 - t0408.AM0100).ToString();
                Txt_gwcdpzk.Text = t0408.TM0030 != 0 ? ZendazoPublic.GetNotZro((t0408.TM0030 - t0408.AM0100) / t0408.TM0030 * 10).ToString() : "10";
            }
        }

        /// <summary>
        /// Each of these setters trims its text before showing it, so surrounding whitespace in the
        /// passed text is dropped.
        /// </summary>
        private void SetLastUpdatedTimeLable(string info)
        {
            labelControl20.Text = info.Trim();
        }

        private void SetUpdateDateCount(string info)
        {
            labelControl21.Text = info.Trim();
        }

        private void SetUpdateDataSize(string info)
        {
            labelControl23.Text = info.Trim();
        }

        /// <summary>  
        /// 文字TXT文件读写
        /// </summary>  
        /// <param name="path"></param>  
        /// <param name="type"></param>  
        /// <param name="data"></param>  
        private void TxtOp(string path, string type, string data)
        {
            // "write" creates or truncates the file and writes data as one line. Any other type
            // reads the file and sets Config.isOpenUpdate from the date stored in it.
            if (type == "write")
            {
                using (FileStream fs = new FileStream(path, FileMode.Create))
                {
                    StreamWriter wr = new StreamWriter(fs, Encoding.GetEncoding("utf-8"));
                    wr.WriteLine(data);
                    wr.Close();
                    fs.Close();
                }
            }
            else
            {
                // A missing file does nothing in read mode, so Config.isOpenUpdate keeps its old
                // value.
                if (System.IO.File.Exists(path)) //如果文件存在则读取内容
                {
                    string readStr = "";
                    // fs is opened with FileShare.ReadWrite, which lets the StreamReader open its
                    // own handle on the same path and read it.
                    using (System.IO.FileStream fs = new System.IO.FileStream(path, FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                    {
                        StreamReader sr = new StreamReader(path, Encoding.UTF8); //创建一个读取流
                        readStr = sr.ReadToEnd(); //读取文件数据
                        sr.Close();
                        fs.Close();
                        DateTime dateTime = System.DateTime.Now;
                        try
                        {
                            // If the text is not a date, the file is rewritten with today and
                            // dateTime stays at Now. The comparison below then matches, so
                            // isOpenUpdate becomes false.
                            dateTime = DateTime.Parse(readStr);
                        }
                        catch
                        {
                            using (FileStream wfs = new FileStream(path, FileMode.Create))
                            {
                                StreamWriter wr = new StreamWriter(wfs, Encoding.GetEncoding("utf-8"));
                                wr.WriteLine(System.DateTime.Now.ToString("yyyy-MM-dd"));
                                wr.Close();
                                wfs.Close();
                            }
                        }
                        // Only the date parts are compared as yyyy-MM-dd text. A file holding
                        // yesterday gives true and is rewritten with today, so a second start on
                        // the same day gives false.
                        bool isCompare = dateTime.ToString("yyyy-MM-dd").Equals(DateTime.Now.ToString("yyyy-MM-dd"));
                        if (!isCompare)
                        {
                            // A failed rewrite is ignored, but the flag below is still set to
                            // true.
                            try
                            {
                                using (FileStream wfs = new FileStream(path, FileMode.Create))
                                {
                                    StreamWriter wr = new StreamWriter(wfs, Encoding.GetEncoding("utf-8"));
                                    wr.WriteLine(System.DateTime.Now.ToString("yyyy-MM-dd"));
                                    wr.Close();
                                    wfs.Close();
                                }
                            }
                            catch (Exception)
                            { }
                            Config.isOpenUpdate = true;
                        }
                        else
                        {
                            Config.isOpenUpdate = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 初始化OR检查服务器数据库
        /// </summary>
        /// <param name="isload">是否为第一次加载</param>
        public bool InitializeServerDb(bool isload)
        {
            // Returns false to tell the caller to close the form.
            bool nextOpenZENDAZO = true;
            long size = 0;
            string databasePath = ZendazoPublic.GetDataPath();
            //读取门店编号,生成不同的数据库表
            string mdh = midetor.Server.WFPWS_DataSource.DBSwitch.Replace(".", "").Replace("'", "");
            string sqliteFile;
            string StoreNumber = mdh.Split(',')[1];
            sqliteFile = midetor.Server.WFPWS_DataSource.getServerUrl().Split('.')[0].Replace("http://", "") + "_" + StoreNumber + "_order.db";
            // With isload false, an existing file's size is stored in Config.OldDataSize. Over
            // 200000 bytes returns true at once without the dialog; a missing or smaller file
            // falls through to it.
            if (!isload)
            {
                    if (System.IO.File.Exists(databasePath + sqliteFile))
                    {
                        FileInfo f = new FileInfo(databasePath + sqliteFile);
                        size = f.Length;
                        Config.OldDataSize = size;
                        if (size > 200000L)
                            return nextOpenZENDAZO;
                    }
            }
            // The loading dialog is modal, so construction or the click handler waits here until
            // it closes.
            OrderEntryLodingAidForm frm = new OrderEntryLodingAidForm();
            frm.ShowDialog();
            try
            {
                nextOpenZENDAZO = true;
            }
            catch
            {
                MessageBox.Show("系统必备组件加载完成，需要重新进入E店宝程序才能使用");
                nextOpenZENDAZO = false;
            }
            return nextOpenZENDAZO;
        }

        /// <summary>
        /// 取得下单中需要的依赖信息
        /// </summary>
        private static ZendazoPublic GetEpc()
        {
            // Returns a new ZendazoPublic instance on each call.
            ZendazoPublic epc = new ZendazoPublic();
            return epc;
        }
        /// <summary>
        /// Runs on the model's SetValue event and from DBRefresh, copying the order totals into the
        /// read-only boxes. Writing Txt_msgyf raises its TextChanged handler, which stores the
        /// parsed value into AM0029. Any exception is swallowed, so boxes after the failing one
        /// keep their old text.
        /// </summary>
        private void Update()
        {
            try
            {
                Txt_msggmcp.Text = modelt0404.TI0110.ToString();
                Txt_msgcpzj.Text = ZendazoPublic.GetNotZro(modelt0404.EM0945).ToString();
                Txt_msgsscpzj.Text = ZendazoPublic.GetNotZro(modelt0404.AM0030).ToString();
                Txt_msgddyh.Text = ZendazoPublic.GetNotZro(modelt0404.TM0034).ToString();
                Txt_msgcjj.Text = ZendazoPublic.GetNotZro(modelt0404.AM0060).ToString();
                Txt_msgbzf.Text = ZendazoPublic.GetNotZro(modelt0404.AM0008).ToString();
                Txt_msgyf.Text = ZendazoPublic.GetNotZro(modelt0404.TM0021).ToString();
                Txt_msgsxf.Text = ZendazoPublic.GetNotZro(modelt0404.EM0949).ToString();
                usOrderPeopleInfo.RefreshXDZ();
            }
            catch
            { }
        }
        private string GetNotZro_re(decimal dec)
        {
            return ZendazoPublic.GetNotZro(dec);
        }
        /// <summary>
        /// Wired to usOrderPeopleInfo.Operachanged. It enables or disables the consignee and cart
        /// controls, and on enabling it empties a non-empty cart and redraws the grid.
        /// </summary>
        private void userOrderPeople1_Operachanged(bool _bool)
        {
            if (userConsignees != null)
                userConsignees.Enabled = _bool;
            gvShoppingCar.Enabled = _bool;
            if (_bool && modelt0404.T0408.Count > 0)
            {
                modelt0404.T0408.Clear();
                gvShoppingCar.ReferenceGridView();
            }
        }

        private void userConsignees_OperaChangedab0008()
        {
            // Only redraws the cart grid from the model's rows.
            gvShoppingCar.ReferenceGridView();
        }

        /// <summary>
        /// 这也是一个数据刷新的委托，也不知道与以上委托什么关系，描述可能比较模糊，看看以下代码也有委托，不过比较简单只起到刷新一下数据的作用也算是一个事件了吧。
        /// 原来的委托比较复杂，划分到vo中不好描述这个委托，为了不跳来跳去的影响思路，单独拿一块地方来定义这个委托。
        /// </summary>
        private void DBRefresh()
        {
            // Runs on the model's Refresh event. The steps run in this order: clear the rows,
            // reload the order, redraw the totals, then reset t0408 so later edits do not reach a
            // cleared row, and finally reload the cart control.
            modelt0404.T0408.Clear();
            lbllt0404.UpdateOrderInfo(ref Config.showOutofStock);
            Update();
            t0408 = new WFPUSER_T0408Model();
            gvShoppingCar.InitializeLoad(modelt0404);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            switch (keyData)
            {
                // Escape asks for confirmation and closes only on Yes; base.ProcessDialogKey still
                // runs for every key.
                case Keys.Escape:
                    if (MessageBox.Show("确定要退出录入订单吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Close();
                    }
                    break;
            }
            return base.ProcessDialogKey(keyData);
        }

        private void OrderEntryMainForm_Load(object sender, EventArgs e)
        {
            // The upgrade button appears only when the updater file exists in the parent of the
            // working directory.
            if (System.IO.File.Exists("..\\手动更新.exe"))
            {
                simpleButton2.Visible = true;
            }
            this.Text = this.Text + " V:" + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // MyupdateInfo calls these three handlers in the order they are added.
            usOrderPeopleInfo.MyupdateInfo += new PelnoTix.UserControls.OrderEntryPeopleUserControl.MyUpdateInfo(usBuyerInfo.BindExpressInfo);
            usOrderPeopleInfo.MyupdateInfo += new PelnoTix.UserControls.OrderEntryPeopleUserControl.MyUpdateInfo(usBuyerInfo.BindStoreInfo);
            usOrderPeopleInfo.MyupdateInfo += new PelnoTix.UserControls.OrderEntryPeopleUserControl.MyUpdateInfo(usBuyerInfo.SetKeyWordPosition);
            //改价权限
            if (ZendazoPublic.loginuser.ToLower().Contains("zendazo_b") || ZendazoPublic.loginuser.ToLower().Contains("zendazo_a"))
            {
                // Price-change controls are enabled only for accounts whose lower-cased name
                // contains zendazo_b or zendazo_a.
                ckbDiscount.Enabled = true;
                Txt_gwcdpzk.Enabled = true;
                txtAllDiscount.Enabled = true;
            }
            else
            {
                ckbDiscount.Enabled = false;
                Txt_gwcdpzk.Enabled = false;
                txtAllDiscount.Enabled = false;
            }
        }
        /// <summary>
        /// 更新数据源
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Forces the loading dialog, then rebinds the warehouse, express and store lists from
            // the reloaded data.
            bool isdr = InitializeServerDb(true);
            if (isdr)
            {
                usOrderPeopleInfo.BindWareInfo();
                usBuyerInfo.BindExpressInfo();
                usBuyerInfo.BindStoreInfo();
            }
            else
            {
                Close();
                Dispose();
            }
        }
        /// <summary>
        /// 升级录入订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("升级操作需要关闭E店宝，确定关闭E店宝吗？", "升级提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    // After a successful start, Environment.Exit ends the process at once, without
                    // the form's closing events. If Start throws, the message box shows and the
                    // program keeps running.
                    System.Diagnostics.Process process = new System.Diagnostics.Process();
                    process.StartInfo.FileName = "..\\\\手动更新.exe";
                    process.StartInfo.Arguments = "'paramstr1 paramstr2,paramstr3'";
                    process.Start();
                    System.Environment.Exit(0);
                }
                catch (Exception)
                {
                    MessageBox.Show("找不到升级文件“手动更新.exe”");
                }
            }
        }
        /// <summary>
        /// 更新优化本地库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton3_Click(object sender, EventArgs e)
        {
            OperationLocalDataLocalhostBLL op = new OperationLocalDataLocalhostBLL();
            // Passes SynchronizationDataServerBLL.IsKhqx, the same flag the constructor copies
            // into Config.isAccessControl.
            op.OptimizationDb(SynchronizationDataServerBLL.IsKhqx);
            MessageBox.Show("优化完成", "提示");
        }
        /// <summary>
        /// 打开“更新设置”界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton4_Click(object sender, EventArgs e)
        {
            // The settings dialog is modal, and nothing here reads its result.
            UpdateSettingsAidForm updateSet = new UpdateSettingsAidForm();
            updateSet.ShowDialog();
        }
        /// <summary>
        /// 改价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Txt_gwcdpzk_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepts digits, '.' and backspace. Char.IsNumber also lets other Unicode numerals
            // through, and repeated points are allowed, so text like "8..5" fails the TryParse in
            // KeyUp and changes nothing.
            if (!Char.IsNumber(e.KeyChar) && !(e.KeyChar == '.') && e.KeyChar != '\b')
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// 改价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Txt_gwcdpzk_KeyUp(object sender, KeyEventArgs e)
        {
            // This handler is shared by Txt_gwcdpzk and Txt_gwcdpyh, and Enter (13) is ignored.
            // With ckbDiscount checked, the input is a rate in tenths and an empty box counts as
            // 10. For example, TM0030 = 50 with input 8 gives 40 and AM0100 = 10. Text that is not
            // yet a number (a point typed first) changes nothing.
            if (e.KeyValue != 13)
            {
                if (ckbDiscount.Checked)
                {
                    decimal inputNum;
                    if (!decimal.TryParse(Txt_gwcdpzk.Text == "" ? "10" : Txt_gwcdpzk.Text, out inputNum)) return;
                        Txt_gwcdpyh.Text = ZendazoPublic.GetNotZro(t0408.TM0030 * inputNum / 10).ToString(); ;
                        t0408.AM0100 = t0408.TM0030 - (t0408.TM0030 * inputNum / 10);
                }
                else
                {
                    // Without the rate mode the box holds the unit price after discount, and an
                    // empty box is set to 0, which makes AM0100 equal TM0030. For example, TM0030
                    // = 50 and input 45 give AM0100 = 5.
                    if (Txt_gwcdpyh.Text.Equals("")) Txt_gwcdpyh.Text = "0";
                    decimal price;
                    if (!decimal.TryParse(Txt_gwcdpyh.Text, out price)) return;
                    t0408.AM0100 = t0408.TM0030 - price;
                }
                // The discount total is recomputed before the grid is redrawn, so both show the
                // new AM0100.
                JsYh();
                gvShoppingCar.ReferenceGridView();
            }
        }
        /// <summary>
        /// 改价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtNum_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        /// <summary>
        /// 改价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtNum_KeyUp(object sender, KeyEventArgs e)
        {
            // Non-empty text that is not a whole number, or is 0, shows a message and changes
            // nothing; empty text counts as 1.
            if (e.KeyValue != 13)
            {
                if (txtNum.Text != "")
                {
                    int inputNum = 0;
                    int.TryParse(txtNum.Text, out inputNum);
                    if (inputNum == 0)
                    {
                        MessageBox.Show("请输入正确的订货数量");
                        return;
                    }
                }
                int inputNum2 = int.Parse(txtNum.Text == "" ? "1" : txtNum.Text);
                // AD0001 is scaled by the new quantity over the old one, so it must run before
                // EI0734 is overwritten. For example, 40 at quantity 2 becomes 40 / 2 * 5 = 100 at
                // quantity 5.
                t0408.AD0001 = (t0408.AD0001 / (decimal)t0408.EI0734) * (decimal)inputNum2;
                t0408.EI0734 = inputNum2;
                // The freight of the new quantity.
                gvShoppingCar_AddProduct();
                gvShoppingCar.ReferenceGridView();
            }
        }
        /// <summary>
        /// 改价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtAllDiscount_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same key filter as the rate box, with digits, '.' and backspace only.
            if (!Char.IsNumber(e.KeyChar) && !(e.KeyChar == '.') && e.KeyChar != '\b')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 改价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtAllDiscount_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyValue != 13)
            {
                // Whole-order rate in tenths, where an empty box counts as 10. With AllNAM0100() =
                // 200 and input 9, the box shows 180 and SetAllTM0037 receives 20. Text that is not
                // yet a number changes nothing.
                decimal inputNum;
                if (!decimal.TryParse(txtAllDiscount.Text == "" ? "10" : txtAllDiscount.Text, out inputNum)) return;
                decimal dec = modelt0404.T0408.AllNAM0100();
                Txt_gwcsscpzj.Text = ZendazoPublic.GetNotZro(dec * inputNum / 10).ToString();
                modelt0404.T0408.SetAllTM0037(dec - (dec * inputNum / 10));
                JsYh();
                gvShoppingCar.ReferenceGridView();
            }
        }

       
        /// <summary>
        /// 计算优惠金额之合计
        /// </summary>
        private void JsYh()
        {
            // Sums (TM0037 + AM0100) * EI0734 over all rows; a row with 2, 10 and 3 adds 36. The
            // total is shown with plain ToString rather than GetNotZro.
            if (modelt0404.T0408 != null)
            {
                decimal t0504dec = 0;
                foreach (WFPUSER_T0408Model model in modelt0404.T0408)
                {
                    t0504dec += (model.TM0037 + model.AM0100) * model.EI0734;
                }
                Txt_msgddyh.Text = t0504dec.ToString();
            }
        }

        /// <summary>
        /// 生成订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCreateOrder_Click(object sender, EventArgs e)
        {
            // The freight check runs only when the box has text. It needs AM0029 with its points
            // removed to be ASCII digits only, so 12.50 passes as "1250" and a negative value
            // fails on '-'.
            if (Txt_msgyf.Text!="")
            {
                if (!IsNumeric(modelt0404.AM0029.ToString().Replace(".", "")))
                {
                    MessageBox.Show("请输入正确的运费。");
                    return;
                }
            }
            // Checks run in this order, and the first failure shows its message and skips
            // generation. Either EC0141 or EC0514 must be non-empty, a non-empty EC0514 must pass
            // IsPhoneNumber, and an empty EC0514 needs EC0141 to pass IsTel.
            if (modelt0404.T0408.Count == 0)
            {
                MessageBox.Show("购物车不允许为空");
            }
            else if (modelt0404.AC0020.Equals(""))
            {
                MessageBox.Show("收货人信息不能为空");
            }
            else if ( modelt0404.EC0141.Equals("")&&modelt0404.EC0514.Equals(""))
            {
                MessageBox.Show("收货人手机或电话不能为空");
            }
            else if (modelt0404.EC0142.Equals(""))
            {
                MessageBox.Show("收货人地址不能为空");
            }
            else if (modelt0404.AD0006.Equals(""))
            {
                MessageBox.Show("收货人派送物流不能为空，生成订单失败！", "提示");
            }
            else if (string.IsNullOrEmpty(modelt0404.AD0527))
            {
                System.Windows.Forms.MessageBox.Show("所属店铺为空，生成订单失败！", "提示");
            }
            else if (modelt0404.EC0514 != "" && !CheckClass.IsPhoneNumber(modelt0404.EC0514))
            {
                MessageBox.Show("收货人手机格式不正确。", "提示");
            }
            else if (!CheckClass.IsTel(modelt0404.EC0141) && modelt0404.EC0514 == "")
            {
                MessageBox.Show("收货人电话（座机）格式不正确。", "提示");
            }
            else
            {
                // An account containing "zendazo_c" is replaced with the main account before
                // generation.
                if (modelt0404.EC0139.Contains("zendazo_c"))
                {
                    modelt0404.EC0139 = OrderEntryPeopleUserControl.zendazo_cMainAccount;
                }
                // The dialog is modal. Once it closes, the model's Objpy is handed to the cart as
                // the last order number.
                OrderEntryOrderToGenerateAidForm frm = new OrderEntryOrderToGenerateAidForm(modelt0404, isCheckPwd);
                frm.ShowDialog();
                gvShoppingCar.SetLastOrderNum(modelt0404.Objpy);
            }
        }
        /// <summary>
        /// 改价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ckbDiscount_CheckedChanged(object sender, EventArgs e)
        {
            // Only one of the rate box and the price box is editable at a time. The designer
            // starts with the box checked, and for accounts where Load disables the checkbox the
            // toggle cannot be used.
            if (ckbDiscount.Checked)
            {
                Txt_gwcdpzk.Enabled = true;
                Txt_gwcdpyh.Enabled = false;
            }
            else
            {
                Txt_gwcdpzk.Enabled = false;
                Txt_gwcdpyh.Enabled = true;
            }
        }
        /// <summary>
        /// Runs on the cart's AddProduct event and after a quantity change. It builds the
        /// generation dialog without showing it, with false as the second argument, only to have
        /// CalculateFreight fill Txt_msgyf.
        /// </summary>
        private void gvShoppingCar_AddProduct()
        {
            OrderEntryOrderToGenerateAidForm frm = new OrderEntryOrderToGenerateAidForm(lbllt0404.modelt0404, false);
            frm.CalculateFreight(Txt_msgyf);
        }

        private void Txt_msgyf_TextChanged(object sender, EventArgs e)
        {
            // An empty box leaves AM0029 unchanged; text that does not parse stores 0.
            if(Txt_msgyf.Text!="")
            {
                decimal inputNum = 0;
                decimal.TryParse(Txt_msgyf.Text, out inputNum);
                lbllt0404.modelt0404.AM0029 = Convert.ToDecimal(inputNum);
            }
        }
        /// <summary> 
        /// 超级强大的判断字符串是否为数字示例（全角半角都支持） 
        /// </summary> 
        /// <param name="str">str</param> 
        /// <returns>bool</returns> 
        public bool IsNumeric(string str)
        {
            // Returns true only when every character is an ASCII digit 0-9. ASCIIEncoding turns
            // any non-ASCII character into '?' (63), which fails the range test too, and null or
            // empty input returns false.
            if (str == null || str.Length == 0) //验证这个参数是否为空 
                return false; //是，就返回False 
            System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();//new ASCIIEncoding 的实例 
            byte[] bytestr = ascii.GetBytes(str); //把string类型的参数保存到数组里 
            foreach (byte c in bytestr)   //遍历这个数组里的内容 
            {
                if (c < 48 || c > 57)  //判断是否为数字 
                {
                    return false; //不是，就返回False 
                }
            }
            return true; //是，就返回True 
        }

        private void usBuyerInfo_UpdateYFed()
        {
            // Raised by usBuyerInfo.UpdateYFed. Setting the text fires Txt_msgyf_TextChanged,
            // which writes the parsed value back into AM0029.
            Txt_msgyf.Text = lbllt0404.modelt0404.AM0029.ToString();
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base form release
        /// the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout as three nested split containers: order people above, consignee and
        /// cart in the middle, and the product editor and totals below. It also wires every
        /// handler; panel1 with the update buttons starts hidden, and Txt_gwcdpyh shares
        /// Txt_gwcdpzk_KeyUp. It runs only on the constructor's success path.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainerControl2 = new DevExpress.XtraEditors.SplitContainerControl();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.splitContainerControl3 = new DevExpress.XtraEditors.SplitContainerControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.plProductDetails = new System.Windows.Forms.Panel();
            this.btnCreateOrder = new DevExpress.XtraEditors.SimpleButton();
            this.label15 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtProductName = new System.Windows.Forms.TextBox();
            this.Txt_gwcsscpzj = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.ckbDiscount = new System.Windows.Forms.CheckBox();
            this.txtAllDiscount = new System.Windows.Forms.TextBox();
            this.txtEc0123 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtNum = new System.Windows.Forms.TextBox();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.label4 = new System.Windows.Forms.Label();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.txtPrice = new System.Windows.Forms.TextBox();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.Txt_gwcdpzk = new System.Windows.Forms.TextBox();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.Txt_gwcdpyh = new System.Windows.Forms.TextBox();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.txtSingleJE = new System.Windows.Forms.TextBox();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.label7 = new System.Windows.Forms.Label();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.Txt_msggmcp = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.Txt_msgddyh = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.Txt_msgbzf = new DevExpress.XtraEditors.TextEdit();
            this.Txt_msgyf = new DevExpress.XtraEditors.TextEdit();
            this.Txt_msgsscpzj = new DevExpress.XtraEditors.TextEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.Txt_msgcpzj = new DevExpress.XtraEditors.TextEdit();
            this.Txt_msgsxf = new DevExpress.XtraEditors.TextEdit();
            this.Txt_msgcjj = new DevExpress.XtraEditors.TextEdit();
            this.usOrderPeopleInfo = new PelnoTix.UserControls.OrderEntryPeopleUserControl();
            this.usBuyerInfo = new PelnoTix.UserControls.OrderEntryConsigneeUserControl();
            this.gvShoppingCar = new PelnoTix.UserControls.OrderEntryShoppingCartUserControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).BeginInit();
            this.splitContainerControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl3)).BeginInit();
            this.splitContainerControl3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.plProductDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_msggmcp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_msgddyh.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_msgbzf.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_msgyf.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_msgsscpzj.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_msgcpzj.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_msgsxf.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_msgcjj.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl2
            // 
            this.splitContainerControl2.Appearance.BackColor = System.Drawing.Color.White;
            this.splitContainerControl2.Appearance.Options.UseBackColor = true;
            this.splitContainerControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl2.Horizontal = false;
            this.splitContainerControl2.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl2.Name = "splitContainerControl2";
            this.splitContainerControl2.Panel1.Controls.Add(this.splitContainerControl1);
            this.splitContainerControl2.Panel1.Text = "Panel1";
            this.splitContainerControl2.Panel2.Controls.Add(this.plProductDetails);
            this.splitContainerControl2.Panel2.Text = "Panel2";
            this.splitContainerControl2.Size = new System.Drawing.Size(1119, 730);
            this.splitContainerControl2.SplitterPosition = 498;
            this.splitContainerControl2.TabIndex = 2;
            this.splitContainerControl2.Text = "splitContainerControl2";
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Appearance.BackColor = System.Drawing.Color.White;
            this.splitContainerControl1.Appearance.Options.UseBackColor = true;
            this.splitContainerControl1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.AutoScroll = true;
            this.splitContainerControl1.Panel1.Controls.Add(this.usOrderPeopleInfo);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.AutoScroll = true;
            this.splitContainerControl1.Panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.splitContainerControl1.Panel2.Controls.Add(this.splitContainerControl3);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(1119, 498);
            this.splitContainerControl1.SplitterPosition = 63;
            this.splitContainerControl1.TabIndex = 2;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // splitContainerControl3
            // 
            this.splitContainerControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl3.Horizontal = false;
            this.splitContainerControl3.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl3.Name = "splitContainerControl3";
            this.splitContainerControl3.Panel1.Controls.Add(this.usBuyerInfo);
            this.splitContainerControl3.Panel1.Text = "Panel1";
            this.splitContainerControl3.Panel2.AutoScroll = true;
            this.splitContainerControl3.Panel2.Controls.Add(this.panel1);
            this.splitContainerControl3.Panel2.Controls.Add(this.gvShoppingCar);
            this.splitContainerControl3.Panel2.Text = "Panel2";
            this.splitContainerControl3.Size = new System.Drawing.Size(1115, 426);
            this.splitContainerControl3.SplitterPosition = 154;
            this.splitContainerControl3.TabIndex = 4;
            this.splitContainerControl3.Text = "splitContainerControl3";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelControl23);
            this.panel1.Controls.Add(this.labelControl24);
            this.panel1.Controls.Add(this.labelControl21);
            this.panel1.Controls.Add(this.labelControl22);
            this.panel1.Controls.Add(this.labelControl20);
            this.panel1.Controls.Add(this.labelControl1);
            this.panel1.Controls.Add(this.simpleButton4);
            this.panel1.Controls.Add(this.simpleButton3);
            this.panel1.Controls.Add(this.simpleButton2);
            this.panel1.Controls.Add(this.simpleButton1);
            this.panel1.Location = new System.Drawing.Point(791, 90);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(207, 125);
            this.panel1.TabIndex = 4;
            this.panel1.Visible = false;
            // 
            // labelControl23
            // 
            this.labelControl23.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.labelControl23.Location = new System.Drawing.Point(86, 110);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(7, 14);
            this.labelControl23.TabIndex = 35;
            this.labelControl23.Text = "0";
            this.labelControl23.Visible = false;
            // 
            // labelControl24
            // 
            this.labelControl24.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.labelControl24.Location = new System.Drawing.Point(6, 109);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(84, 14);
            this.labelControl24.TabIndex = 34;
            this.labelControl24.Text = "累计更新大小：";
            this.labelControl24.Visible = false;
            // 
            // labelControl21
            // 
            this.labelControl21.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.labelControl21.Location = new System.Drawing.Point(86, 89);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(7, 14);
            this.labelControl21.TabIndex = 33;
            this.labelControl21.Text = "0";
            // 
            // labelControl22
            // 
            this.labelControl22.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.labelControl22.Location = new System.Drawing.Point(6, 88);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(84, 14);
            this.labelControl22.TabIndex = 32;
            this.labelControl22.Text = "累计更新次数：";
            // 
            // labelControl20
            // 
            this.labelControl20.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.labelControl20.Location = new System.Drawing.Point(86, 69);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(118, 14);
            this.labelControl20.TabIndex = 31;
            this.labelControl20.Text = "2012-06-21 14:56:11";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.labelControl1.Location = new System.Drawing.Point(6, 68);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(84, 14);
            this.labelControl1.TabIndex = 30;
            this.labelControl1.Text = "上次更新时间：";
            // 
            // simpleButton4
            // 
            this.simpleButton4.Location = new System.Drawing.Point(111, 6);
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Size = new System.Drawing.Size(75, 23);
            this.simpleButton4.TabIndex = 29;
            this.simpleButton4.Text = "更新设置";
            this.simpleButton4.Click += new System.EventHandler(this.simpleButton4_Click);
            // 
            // simpleButton3
            // 
            this.simpleButton3.Location = new System.Drawing.Point(6, 38);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(75, 23);
            this.simpleButton3.TabIndex = 28;
            this.simpleButton3.Text = "优化本地库";
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(111, 38);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(89, 23);
            this.simpleButton2.TabIndex = 27;
            this.simpleButton2.Text = "升级录入订单";
            this.simpleButton2.Visible = false;
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(6, 6);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(75, 23);
            this.simpleButton1.TabIndex = 3;
            this.simpleButton1.Text = "更新数据源";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // plProductDetails
            // 
            this.plProductDetails.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
            this.plProductDetails.Controls.Add(this.btnCreateOrder);
            this.plProductDetails.Controls.Add(this.label15);
            this.plProductDetails.Controls.Add(this.label5);
            this.plProductDetails.Controls.Add(this.label14);
            this.plProductDetails.Controls.Add(this.label1);
            this.plProductDetails.Controls.Add(this.label12);
            this.plProductDetails.Controls.Add(this.label13);
            this.plProductDetails.Controls.Add(this.label10);
            this.plProductDetails.Controls.Add(this.txtProductName);
            this.plProductDetails.Controls.Add(this.Txt_gwcsscpzj);
            this.plProductDetails.Controls.Add(this.label2);
            this.plProductDetails.Controls.Add(this.label9);
            this.plProductDetails.Controls.Add(this.ckbDiscount);
            this.plProductDetails.Controls.Add(this.txtAllDiscount);
            this.plProductDetails.Controls.Add(this.txtEc0123);
            this.plProductDetails.Controls.Add(this.label8);
            this.plProductDetails.Controls.Add(this.label3);
            this.plProductDetails.Controls.Add(this.txtNum);
            this.plProductDetails.Controls.Add(this.labelControl13);
            this.plProductDetails.Controls.Add(this.label4);
            this.plProductDetails.Controls.Add(this.labelControl7);
            this.plProductDetails.Controls.Add(this.txtPrice);
            this.plProductDetails.Controls.Add(this.labelControl18);
            this.plProductDetails.Controls.Add(this.Txt_gwcdpzk);
            this.plProductDetails.Controls.Add(this.labelControl5);
            this.plProductDetails.Controls.Add(this.Txt_gwcdpyh);
            this.plProductDetails.Controls.Add(this.labelControl17);
            this.plProductDetails.Controls.Add(this.txtSingleJE);
            this.plProductDetails.Controls.Add(this.labelControl11);
            this.plProductDetails.Controls.Add(this.label7);
            this.plProductDetails.Controls.Add(this.labelControl3);
            this.plProductDetails.Controls.Add(this.Txt_msggmcp);
            this.plProductDetails.Controls.Add(this.labelControl2);
            this.plProductDetails.Controls.Add(this.labelControl10);
            this.plProductDetails.Controls.Add(this.Txt_msgddyh);
            this.plProductDetails.Controls.Add(this.labelControl8);
            this.plProductDetails.Controls.Add(this.Txt_msgbzf);
            this.plProductDetails.Controls.Add(this.Txt_msgyf);
            this.plProductDetails.Controls.Add(this.Txt_msgsscpzj);
            this.plProductDetails.Controls.Add(this.labelControl14);
            this.plProductDetails.Controls.Add(this.labelControl15);
            this.plProductDetails.Controls.Add(this.Txt_msgcpzj);
            this.plProductDetails.Controls.Add(this.Txt_msgsxf);
            this.plProductDetails.Controls.Add(this.Txt_msgcjj);
            this.plProductDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plProductDetails.Location = new System.Drawing.Point(0, 0);
            this.plProductDetails.Name = "plProductDetails";
            this.plProductDetails.Size = new System.Drawing.Size(1119, 227);
            this.plProductDetails.TabIndex = 0;
            // 
            // btnCreateOrder
            // 
            this.btnCreateOrder.Location = new System.Drawing.Point(974, 70);
            this.btnCreateOrder.Name = "btnCreateOrder";
            this.btnCreateOrder.Size = new System.Drawing.Size(98, 35);
            this.btnCreateOrder.TabIndex = 27;
            this.btnCreateOrder.Text = "生成订单";
            this.btnCreateOrder.Click += new System.EventHandler(this.btnCreateOrder_Click);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(148, 83);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(29, 12);
            this.label15.TabIndex = 26;
            this.label15.Text = "总价";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(656, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 9;
            this.label5.Text = "单品折扣";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(260, 48);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 25;
            this.label14.Text = "产品总额";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "产品名称";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(945, 82);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(17, 12);
            this.label12.TabIndex = 21;
            this.label12.Text = "元";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(763, 19);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(23, 12);
            this.label13.TabIndex = 24;
            this.label13.Text = "折=";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(853, 82);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(29, 12);
            this.label10.TabIndex = 19;
            this.label10.Text = "合计";
            // 
            // txtProductName
            // 
            this.txtProductName.Enabled = false;
            this.txtProductName.Location = new System.Drawing.Point(66, 11);
            this.txtProductName.Name = "txtProductName";
            this.txtProductName.Size = new System.Drawing.Size(207, 21);
            this.txtProductName.TabIndex = 2;
            // 
            // Txt_gwcsscpzj
            // 
            this.Txt_gwcsscpzj.Enabled = false;
            this.Txt_gwcsscpzj.Location = new System.Drawing.Point(596, 43);
            this.Txt_gwcsscpzj.Name = "Txt_gwcsscpzj";
            this.Txt_gwcsscpzj.Size = new System.Drawing.Size(59, 21);
            this.Txt_gwcsscpzj.TabIndex = 18;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(277, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "规格";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(565, 47);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(23, 12);
            this.label9.TabIndex = 17;
            this.label9.Text = "折=";
            // 
            // ckbDiscount
            // 
            this.ckbDiscount.AutoSize = true;
            this.ckbDiscount.Checked = true;
            this.ckbDiscount.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbDiscount.Location = new System.Drawing.Point(1000, 17);
            this.ckbDiscount.Name = "ckbDiscount";
            this.ckbDiscount.Size = new System.Drawing.Size(72, 16);
            this.ckbDiscount.TabIndex = 22;
            this.ckbDiscount.Text = "折扣改价";
            this.ckbDiscount.UseVisualStyleBackColor = true;
            this.ckbDiscount.CheckedChanged += new System.EventHandler(this.ckbDiscount_CheckedChanged);
            // 
            // txtAllDiscount
            // 
            this.txtAllDiscount.Location = new System.Drawing.Point(501, 43);
            this.txtAllDiscount.Name = "txtAllDiscount";
            this.txtAllDiscount.Size = new System.Drawing.Size(59, 21);
            this.txtAllDiscount.TabIndex = 16;
            this.txtAllDiscount.Text = "10";
            this.txtAllDiscount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAllDiscount_KeyPress);
            this.txtAllDiscount.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtAllDiscount_KeyUp);
            // 
            // txtEc0123
            // 
            this.txtEc0123.Enabled = false;
            this.txtEc0123.Location = new System.Drawing.Point(312, 11);
            this.txtEc0123.Name = "txtEc0123";
            this.txtEc0123.Size = new System.Drawing.Size(97, 21);
            this.txtEc0123.TabIndex = 4;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(438, 47);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 15;
            this.label8.Text = "整单折扣";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(421, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "数量";
            // 
            // txtNum
            // 
            this.txtNum.Location = new System.Drawing.Point(456, 13);
            this.txtNum.Name = "txtNum";
            this.txtNum.Size = new System.Drawing.Size(60, 21);
            this.txtNum.TabIndex = 6;
            this.txtNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNum_KeyPress);
            this.txtNum.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtNum_KeyUp);
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(825, 80);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(12, 14);
            this.labelControl13.TabIndex = 0;
            this.labelControl13.Text = "元";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(528, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "单价";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(278, 82);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(12, 14);
            this.labelControl7.TabIndex = 0;
            this.labelControl7.Text = "元";
            // 
            // txtPrice
            // 
            this.txtPrice.Enabled = false;
            this.txtPrice.Location = new System.Drawing.Point(564, 14);
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Size = new System.Drawing.Size(64, 21);
            this.txtPrice.TabIndex = 8;
            // 
            // labelControl18
            // 
            this.labelControl18.Location = new System.Drawing.Point(681, 80);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(12, 14);
            this.labelControl18.TabIndex = 0;
            this.labelControl18.Text = "元";
            // 
            // Txt_gwcdpzk
            // 
            this.Txt_gwcdpzk.Location = new System.Drawing.Point(715, 14);
            this.Txt_gwcdpzk.Name = "Txt_gwcdpzk";
            this.Txt_gwcdpzk.Size = new System.Drawing.Size(44, 21);
            this.Txt_gwcdpzk.TabIndex = 10;
            this.Txt_gwcdpzk.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_gwcdpzk_KeyPress);
            this.Txt_gwcdpzk.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Txt_gwcdpzk_KeyUp);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(413, 47);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(12, 14);
            this.labelControl5.TabIndex = 0;
            this.labelControl5.Text = "元";
            // 
            // Txt_gwcdpyh
            // 
            this.Txt_gwcdpyh.Enabled = false;
            this.Txt_gwcdpyh.Location = new System.Drawing.Point(793, 14);
            this.Txt_gwcdpyh.Name = "Txt_gwcdpyh";
            this.Txt_gwcdpyh.Size = new System.Drawing.Size(70, 21);
            this.Txt_gwcdpyh.TabIndex = 12;
            this.Txt_gwcdpyh.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Txt_gwcdpzk_KeyUp);
            // 
            // labelControl17
            // 
            this.labelControl17.Location = new System.Drawing.Point(545, 80);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(12, 14);
            this.labelControl17.TabIndex = 0;
            this.labelControl17.Text = "元";
            // 
            // txtSingleJE
            // 
            this.txtSingleJE.Enabled = false;
            this.txtSingleJE.Location = new System.Drawing.Point(933, 16);
            this.txtSingleJE.Name = "txtSingleJE";
            this.txtSingleJE.Size = new System.Drawing.Size(59, 21);
            this.txtSingleJE.TabIndex = 14;
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(421, 80);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(12, 14);
            this.labelControl11.TabIndex = 0;
            this.labelControl11.Text = "元";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(876, 21);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 13;
            this.label7.Text = "单品总额";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(129, 82);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(12, 14);
            this.labelControl3.TabIndex = 0;
            this.labelControl3.Text = "件";
            // 
            // Txt_msggmcp
            // 
            this.Txt_msggmcp.Enabled = false;
            this.Txt_msggmcp.Location = new System.Drawing.Point(69, 77);
            this.Txt_msggmcp.Name = "Txt_msggmcp";
            this.Txt_msggmcp.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.Txt_msggmcp.Properties.Appearance.Options.UseForeColor = true;
            this.Txt_msggmcp.Size = new System.Drawing.Size(58, 21);
            this.Txt_msggmcp.TabIndex = 0;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(54, 80);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(12, 14);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "共";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(724, 80);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(36, 14);
            this.labelControl10.TabIndex = 0;
            this.labelControl10.Text = "包装费";
            // 
            // Txt_msgddyh
            // 
            this.Txt_msgddyh.Enabled = false;
            this.Txt_msgddyh.Location = new System.Drawing.Point(368, 77);
            this.Txt_msgddyh.Name = "Txt_msgddyh";
            this.Txt_msgddyh.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.Txt_msgddyh.Properties.Appearance.Options.UseForeColor = true;
            this.Txt_msgddyh.Size = new System.Drawing.Size(50, 21);
            this.Txt_msgddyh.TabIndex = 0;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(305, 80);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(60, 14);
            this.labelControl8.TabIndex = 0;
            this.labelControl8.Text = "优惠总金额";
            // 
            // Txt_msgbzf
            // 
            this.Txt_msgbzf.Enabled = false;
            this.Txt_msgbzf.Location = new System.Drawing.Point(764, 77);
            this.Txt_msgbzf.Name = "Txt_msgbzf";
            this.Txt_msgbzf.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.Txt_msgbzf.Properties.Appearance.Options.UseForeColor = true;
            this.Txt_msgbzf.Size = new System.Drawing.Size(58, 21);
            this.Txt_msgbzf.TabIndex = 0;
            // 
            // Txt_msgyf
            // 
            this.Txt_msgyf.Location = new System.Drawing.Point(484, 77);
            this.Txt_msgyf.Name = "Txt_msgyf";
            this.Txt_msgyf.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.Txt_msgyf.Properties.Appearance.Options.UseForeColor = true;
            this.Txt_msgyf.Size = new System.Drawing.Size(58, 21);
            this.Txt_msgyf.TabIndex = 0;
            this.Txt_msgyf.TextChanged += new System.EventHandler(this.Txt_msgyf_TextChanged);
            // 
            // Txt_msgsscpzj
            // 
            this.Txt_msgsscpzj.Enabled = false;
            this.Txt_msgsscpzj.Location = new System.Drawing.Point(314, 45);
            this.Txt_msgsscpzj.Name = "Txt_msgsscpzj";
            this.Txt_msgsscpzj.Size = new System.Drawing.Size(97, 21);
            this.Txt_msgsscpzj.TabIndex = 0;
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(457, 80);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(24, 14);
            this.labelControl14.TabIndex = 0;
            this.labelControl14.Text = "运费";
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(581, 80);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(36, 14);
            this.labelControl15.TabIndex = 0;
            this.labelControl15.Text = "手续费";
            // 
            // Txt_msgcpzj
            // 
            this.Txt_msgcpzj.Enabled = false;
            this.Txt_msgcpzj.Location = new System.Drawing.Point(179, 78);
            this.Txt_msgcpzj.Name = "Txt_msgcpzj";
            this.Txt_msgcpzj.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.Txt_msgcpzj.Properties.Appearance.Options.UseForeColor = true;
            this.Txt_msgcpzj.Size = new System.Drawing.Size(96, 21);
            this.Txt_msgcpzj.TabIndex = 0;
            // 
            // Txt_msgsxf
            // 
            this.Txt_msgsxf.Enabled = false;
            this.Txt_msgsxf.Location = new System.Drawing.Point(620, 77);
            this.Txt_msgsxf.Name = "Txt_msgsxf";
            this.Txt_msgsxf.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.Txt_msgsxf.Properties.Appearance.Options.UseForeColor = true;
            this.Txt_msgsxf.Size = new System.Drawing.Size(58, 21);
            this.Txt_msgsxf.TabIndex = 0;
            // 
            // Txt_msgcjj
            // 
            this.Txt_msgcjj.Enabled = false;
            this.Txt_msgcjj.Location = new System.Drawing.Point(884, 77);
            this.Txt_msgcjj.Name = "Txt_msgcjj";
            this.Txt_msgcjj.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.Txt_msgcjj.Properties.Appearance.Options.UseForeColor = true;
            this.Txt_msgcjj.Size = new System.Drawing.Size(58, 21);
            this.Txt_msgcjj.TabIndex = 0;
            // 
            // usOrderPeopleInfo
            // 
            this.usOrderPeopleInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.usOrderPeopleInfo.Location = new System.Drawing.Point(0, 0);
            this.usOrderPeopleInfo.Name = "usOrderPeopleInfo";
            this.usOrderPeopleInfo.Size = new System.Drawing.Size(1119, 63);
            this.usOrderPeopleInfo.TabIndex = 0;
            this.usOrderPeopleInfo.Operachanged += new PelnoTix.UserControls.OrderEntryPeopleUserControl.OperaChanged(this.userOrderPeople1_Operachanged);
            // 
            // usBuyerInfo
            // 
            this.usBuyerInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.usBuyerInfo.Location = new System.Drawing.Point(0, 0);
            this.usBuyerInfo.Name = "usBuyerInfo";
            this.usBuyerInfo.Size = new System.Drawing.Size(1115, 154);
            this.usBuyerInfo.TabIndex = 0;
            this.usBuyerInfo.UpdateYFed += new PelnoTix.UserControls.OrderEntryConsigneeUserControl.UpdateYF(this.usBuyerInfo_UpdateYFed);
            // 
            // gvShoppingCar
            // 
            this.gvShoppingCar.BackColor = System.Drawing.Color.Transparent;
            this.gvShoppingCar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvShoppingCar.Location = new System.Drawing.Point(0, 0);
            this.gvShoppingCar.Name = "gvShoppingCar";
            this.gvShoppingCar.Size = new System.Drawing.Size(1115, 267);
            this.gvShoppingCar.TabIndex = 0;
            this.gvShoppingCar.AddProduct += new PelnoTix.UserControls.OrderEntryShoppingCartUserControl.AddProducted(this.gvShoppingCar_AddProduct);
            // 
            // OrderEntryMainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1119, 730);
            this.Controls.Add(this.splitContainerControl2);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "OrderEntryMainForm";
            this.Text = "录入订单";
            this.Load += new System.EventHandler(this.OrderEntryMainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).EndInit();
            this.splitContainerControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl3)).EndInit();
            this.splitContainerControl3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.plProductDetails.ResumeLayout(false);
            this.plProductDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_msggmcp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_msgddyh.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_msgbzf.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_msgyf.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_msgsscpzj.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_msgcpzj.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_msgsxf.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Txt_msgcjj.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Controls created by InitializeComponent; they are null on the constructor path that
        /// closes the form before that call.
        /// </summary>
        private PelnoTix.UserControls.OrderEntryShoppingCartUserControl gvShoppingCar;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl2;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl3;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.TextEdit Txt_msgbzf;
        private DevExpress.XtraEditors.TextEdit Txt_msgsscpzj;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.TextEdit Txt_msgsxf;
        private DevExpress.XtraEditors.TextEdit Txt_msgcjj;
        private DevExpress.XtraEditors.TextEdit Txt_msgcpzj;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.TextEdit Txt_msgyf;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit Txt_msgddyh;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit Txt_msggmcp;
        /// <summary>
        /// These user controls receive modelt0404 through InitializeLoad in the constructor and
        /// edit it directly.
        /// </summary>
        private PelnoTix.UserControls.OrderEntryPeopleUserControl usOrderPeopleInfo;
        private PelnoTix.UserControls.OrderEntryConsigneeUserControl userConsignees;
        private PelnoTix.UserControls.OrderEntryConsigneeUserControl usBuyerInfo;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private DevExpress.XtraEditors.SimpleButton simpleButton4;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private System.Windows.Forms.TextBox Txt_gwcdpyh;
        private System.Windows.Forms.TextBox Txt_gwcdpzk;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtPrice;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtNum;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtEc0123;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtProductName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox Txt_gwcsscpzj;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtAllDiscount;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtSingleJE;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox ckbDiscount;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel plProductDetails;
        private DevExpress.XtraEditors.SimpleButton btnCreateOrder;
    }
}
