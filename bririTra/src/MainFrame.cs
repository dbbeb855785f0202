/*
 * Main window logic for three tabs: looking up orders for customer service, downloading goods and
 * listing or delisting them, and starting order synchronisation. It also saves splitter positions
 * to an XML file next to the executable. Every action that starts a BackgroundWorker works the
 * same way. Its click handler checks input on the UI thread, disables its button and starts the
 * worker with the parsed shop info. DoWork calls the BLL/DAL classes and sends results back
 * through SetControlValue and SetProgressMsg, which move onto the UI thread with Invoke, and
 * RunWorkerCompleted re-enables the button. Load must run first, because it restores splitters,
 * hooks up the log handler and fills the three shop dropdowns those actions read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using bririTra.DAL;
using System.Drawing;
using bririTra.BLL;

namespace bririTra
{
    public partial class MainFrame : Form
    {
        #region 变量参数

        /// <summary>
        /// Copied from the goods-state dropdown on the UI thread just before a download starts,
        /// then read by the download worker and handed to Item.Item_State.
        /// </summary>
        private string tool2_Item_State = String.Empty;
        /// <summary>
        /// Maps a splitter control's Name to its SplitterDistance as a string. Only splitters moved
        /// after Load are recorded here, and saveConfig rewrites the whole file from this
        /// dictionary.
        /// </summary>
        private Dictionary<string, string> dic_splitContainer = new Dictionary<string, string>();
        /// <summary>
        /// Hooked to SetProgressMsg in Load and then shared with DortaRo.EdbDataCheck, so that
        /// class's progress messages reach the log box.
        /// </summary>
        private DownInfoHandler downInfoHandler = new DownInfoHandler();
        /// <summary>
        /// Set by the Yes/No dialog in the download click handler. The download worker reads it
        /// afterwards to decide whether to call GoodsWrite.
        /// </summary>
        private bool tool2_IsImportGood = false;//是否导入软件
        /// <summary>
        /// Default view of the order table from the last customer-service search, assigned on the
        /// worker thread.
        /// </summary>
        private DataView tool1_dv_trade;
        /// <summary>
        /// Default view of the order line table from the last search. Clicking a row in the order
        /// grid filters it by order number.
        /// </summary>
        private DataView tool1_dv_tradeInfo;
        /// <summary>
        /// The grid that last received a mouse-down. The four check-box context-menu handlers act
        /// on it.
        /// </summary>
        private DataGridView selectdgv;

        //tool3 ///////
        private int TimerAutoUpOrder = 18;//Timer间隔

        #endregion

        #region 构造函数

        public MainFrame()
        {
            InitializeComponent();
        }

        #endregion

        #region 配置文件读取设置
        

        /// <summary>
        /// Because the button uses CheckOnClick, Checked has already flipped when Click runs, so
        /// the icon swapped in here matches the new state. The search worker reads Checked later to
        /// decide whether to import.
        /// </summary>
        private void tool1_btn_IsImport_Click(object sender, EventArgs e)
        {
            if (tool1_btn_IsImport.Checked)
            {
                tool1_btn_IsImport.Image = com_imgList.Images["checked"];
            }
            else
            {
                tool1_btn_IsImport.Image = com_imgList.Images["unchecked"];
            }
        }

        /// <summary>
        /// Subscribed to every splitter by SetControl in empty-value mode. It records the latest
        /// distance under the control's Name, overwriting any earlier entry for the same splitter.
        /// </summary>
        private void splitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            SplitContainer spt = (SplitContainer)sender;
            string value = spt.SplitterDistance.ToString();

            if (dic_splitContainer.ContainsKey(spt.Name))
            {
                dic_splitContainer[spt.Name] = value;
            }
            else
            {
                dic_splitContainer.Add(spt.Name, value);
            }
        }

        /// <summary>
        /// 保存Split分割数据
        /// </summary>
        private void saveConfig()
        {
            // Same file name that LoadConfig reads, in the application's start-up folder.
            string path = Path.Combine(Application.StartupPath, "SC_deF_SplitContainer.def");
            using (XmlTextWriter xmlWriter = new XmlTextWriter(path, null))
            {
                xmlWriter.Formatting = Formatting.Indented;
                // The true argument writes standalone="yes" into the XML declaration. The result
                // is one SplitContainer root holding one Split element per dictionary entry, each
                // with Name and Value attributes.
                xmlWriter.WriteStartDocument(true);
                xmlWriter.WriteStartElement("SplitContainer");

                foreach (KeyValuePair<string, string> kvp in dic_splitContainer)
                {
                    xmlWriter.WriteStartElement("Split");
                    xmlWriter.WriteAttributeString("Name", kvp.Key);
                    xmlWriter.WriteAttributeString("Value", kvp.Value);
                    xmlWriter.WriteEndElement();
                }
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndDocument();
            }
        }

        /// <summary>
        /// 读取设置的SplitContainer分隔数据
        /// </summary>
        public void LoadConfig()
        {
            // A missing file is normal on first run; the splitters then keep their designer
            // distances.
            string path = Path.Combine(Application.StartupPath, "SC_deF_SplitContainer.def");
            if (!File.Exists(path))
                return;

            using (XmlTextReader xmlReader = new XmlTextReader(path))
            {
                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "SplitContainer")
                    {
                        // The subtree reader ends at the close of the SplitContainer element,
                        // which bounds the inner loop. Attributes are read from xmlReader, whose
                        // position the subtree reader moves along.
                        using (XmlReader nversion = xmlReader.ReadSubtree())
                        {
                            while (nversion.Read())
                            {
                                if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "Split")
                                {
                                    // Each Split element triggers a fresh recursive search from
                                    // the form for a splitter with that Name.
                                    SetControl(this, xmlReader.GetAttribute("Name"), xmlReader.GetAttribute("Value"));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works in two modes. With an empty value it walks the whole control tree and subscribes
        /// splitContainer_SplitterMoved on every control whose exact type is SplitContainer or
        /// DEF_SplitContainer; name is ignored. With a value it looks for the control with that
        /// name and sets its SplitterDistance.
        /// </summary>
        public void SetControl(Control control, string name, string value)
        {
            foreach (Control obj in control.Controls)
            {
                if (string.IsNullOrEmpty(value))
                {
                    // Exact type comparison, so subclasses other than DEF_SplitContainer are not
                    // matched.
                    if ((typeof(System.Windows.Forms.SplitContainer) == obj.GetType())
                        || (typeof(bririTra.DEF_Control.DEF_SplitContainer) == obj.GetType()))
                    {
                        ((System.Windows.Forms.SplitContainer)obj).SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer_SplitterMoved);
                    }
                }
                else
                {
                    if (obj.Name == name)
                    {
                        if ((obj.GetType() == typeof(System.Windows.Forms.SplitContainer))
                            || (obj.GetType() == typeof(bririTra.DEF_Control.DEF_SplitContainer)))
                        {
                            ((System.Windows.Forms.SplitContainer)obj).SplitterDistance = int.Parse(value);
                            // Ends only this level of recursion; callers further up keep scanning
                            // their remaining children.
                            return;
                        }
                    }
                }

                // Descends into containers such as tab pages and splitter panels, because nested
                // splitters are not direct children of the form.
                if (obj.HasChildren)
                {
                    SetControl(obj, name, value);
                }
            }
        }
        #endregion

        #region 主窗体初始化
        /// <summary>
        /// 加载 订单主页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainFrameV2_Load(object sender, EventArgs e)
        {
            try
            {
                // Stored distances are restored before the SplitterMoved handlers are attached
                // below. Any move event raised during the restore is therefore not recorded in
                // dic_splitContainer.
                LoadConfig();
                tool1_gridview_trade.LoadConfig();
                tool1_gridview_tradeinfo.LoadConfig();//客服查单的grid
                tool2_gridview_goodslist.LoadConfig();//商品

                // Empty value selects subscribe mode; the type-name argument is not used in that
                // mode.
                SetControl(this, typeof(bririTra.DEF_Control.DEF_SplitContainer).ToString(), "");

                //日志记录类实例化
                downInfoHandler.onProgressMsg += new DownInfoHandler.ProgressMsg(SetProgressMsg);
                // Hands the handler that now carries SetProgressMsg to DortaRo.EdbDataCheck.
                DortaRo.EdbDataCheck.downInfoHandler = downInfoHandler;

                //初始化搜索框列表
                bririTra.DAL.ClientTrade clnTrade = new bririTra.DAL.ClientTrade();
                DataSet ds_shopType = clnTrade.GetShopInfo();
                // A failed shop read is logged but does not stop the rest of Load.
                if (!string.IsNullOrEmpty(clnTrade.err))
                {
                    SetProgressMsg(clnTrade.err);
                }
                // Shops are in the second table, so at least two tables are required. If the shop
                // table is empty, SelectedIndex = 0 throws and the catch below reports it.
                if (ds_shopType != null && ds_shopType.Tables.Count > 1)
                {
                    // Each dropdown gets its own Copy. If they shared one table, WinForms binding
                    // would keep a single current position for it, and choosing a shop on one tab
                    // would change it on the others.
                    tool1_ddl_shopname.ComboBox.DataSource = ds_shopType.Tables[1].Copy();
                    tool1_ddl_shopname.ComboBox.DisplayMember = "平台店铺名称";
                    // SelectedValue is the 代码 string that BaseClass.ShopInfoParse turns into a
                    // ShopInfo in every action handler.
                    tool1_ddl_shopname.ComboBox.ValueMember = "代码";
                    tool1_ddl_shopname.ComboBox.SelectedIndex = 0;
                    tool2_ddl_ShopName.ComboBox.DataSource = ds_shopType.Tables[1].Copy();//tool2.1
                    tool2_ddl_ShopName.ComboBox.DisplayMember = "平台店铺名称";
                    tool2_ddl_ShopName.ComboBox.ValueMember = "代码";
                    tool2_ddl_ShopName.ComboBox.SelectedIndex = 0;

                    //tool3
                    tool3_ddl_ShopName.ComboBox.DataSource = ds_shopType.Tables[1].Copy();
                    tool3_ddl_ShopName.ComboBox.DisplayMember = "平台店铺名称";
                    tool3_ddl_ShopName.ComboBox.ValueMember = "代码";
                    tool3_ddl_ShopName.ComboBox.SelectedIndex = 0;
                }
                // Index 0 is 全部, which the goods search treats as no state filter.
                tool2_ddl_GoodState.SelectedIndex = 0;

                //3. set sel_daytime
                Set_sel_Daytime();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region 控件跨线程更新数据
        /// <summary>
        /// Matches SetControlValue so the method can re-invoke itself on the UI thread.
        /// </summary>
        delegate void SetControlValueEventHandler(Control c, object obj);

        /// <summary>
        /// 设置数据控件的valuse值
        /// </summary>
        /// <param name="c"></param>
        /// <param name="obj"></param>
        private void SetControlValue(Control c, object obj)
        {
            // Workers call this from the thread pool. Invoke runs the same method on the UI thread
            // and blocks the worker until it returns.
            if (this.InvokeRequired)
            {
                SetControlValueEventHandler setValue = new SetControlValueEventHandler(SetControlValue);
                this.Invoke(setValue, new object[] { c, obj });
            }
            else
            {
                try
                {
                    // Types are compared exactly, so DEF_DataGridView needs its own branch even
                    // though the code casts it like a DataGridView. Other control types are
                    // ignored, and any exception from binding is swallowed.
                    if (c.GetType() == typeof(TextBox))
                    {
                        ((TextBox)c).Text = obj.ToString();
                    }
                    else if (c.GetType() == typeof(DataGridView))
                    {
                        ((DataGridView)c).DataSource = obj;
                    }
                    else if (c.GetType() == typeof(bririTra.DEF_Control.DEF_DataGridView))
                    {
                        ((bririTra.DEF_Control.DEF_DataGridView)c).DataSource = obj;
                    }
                }
                catch { }
            }
        }
        #endregion

        #region 输出日志信息
        /// <summary>
        /// Matches SetProgressMsg for the same self-invoking pattern.
        /// </summary>
        delegate void SetMsgEventHandler(String msg);

        /// <summary>
        /// 写入下载日志
        /// </summary>
        /// <param name="msg"></param>
        private void SetProgressMsg(string msg)
        {
            // Called from worker threads and from BLL progress events, so it marshals with Invoke
            // like SetControlValue.
            if (this.InvokeRequired)
            {
                SetMsgEventHandler setMsg = new SetMsgEventHandler(SetProgressMsg);
                this.Invoke(setMsg, new object[] { msg });
            }
            else
            {
                try
                {
                    // Newest message goes on top, prefixed with a "[yyyy-MM-dd HH:mm:ss]"
                    // timestamp. The whole text is rebuilt on every call.
                    com_richTB_Mess.Text = DateTime.Now.ToString("[yyyy-MM-dd HH:mm:ss]") + msg + "\r\n" + com_richTB_Mess.Text;
                }
                catch { }
            }
        }
        #endregion

        /// <summary>
        /// 检查用户是否存在并初始化用户信息
        /// </summary>
        /// <returns></returns>
        private Boolean CheckRightShopInfo(ShopInfo shopinfo)
        {
            // Both keys must be non-empty. The DoWork handlers repeat the same test but log to the
            // message box instead of showing a dialog.
            if (string.IsNullOrEmpty(shopinfo.Key1) || string.IsNullOrEmpty(shopinfo.Key2))
            {
                MessageBox.Show("授权码为空!");
                return false;
            }
            return true;
        }

        #region 客服查单
        /// <summary>
        /// 客服搜索订单
        /// shop_type, seller_nick, tid
        /// </summary>
        private void tool1_btn_Search_Click(object sender, EventArgs e)
        {
            try
            {
                // Parsed before the checks. With no shop selected, SelectedValue is null and
                // ToString throws into the catch below.
                ShopInfo sh = BaseClass.ShopInfoParse(tool1_ddl_shopname.ComboBox.SelectedValue.ToString());
                
                string shopInfo = tool1_ddl_shopname.ComboBox.Text;
                string seller_nick = tool1_txt_seller_nick.Text;
                string tid = tool1_txt_tid.Text;

                //参数检查
                if (!(tool1_txt_seller_nick.Text != "" || tool1_txt_tid.Text != ""))
                {
                    MessageBox.Show("请填写查询条件");
                    return;
                }
                
                // A shop entry whose display text contains 错误] is reported by showing the first 8
                // characters of that text.
                if (shopInfo.Contains("错误]"))
                {
                    MessageBox.Show(shopInfo.Substring(0, 8));
                    return;
                }

                if (string.IsNullOrEmpty(sh.Name))
                {
                    MessageBox.Show("店铺读取错误");
                    return;
                }

                if (string.IsNullOrEmpty(sh.Key1) || string.IsNullOrEmpty(sh.Key2))
                {
                    MessageBox.Show("店铺授权错误");
                    return;
                }
                
                // Shops on the 拍拍 platform only accept lookup by order number.
                if (sh.Platform == "拍拍" && string.IsNullOrEmpty(tid))
                {
                    MessageBox.Show("拍拍店铺只支持按订单编号查询!");
                    return;
                }

                // A new worker is created on every click, so IsBusy is false here. The disabled
                // button is what prevents a second search until RunWorkerCompleted runs.
                using (BackgroundWorker bgWorder = new BackgroundWorker())
                {
                    if (!bgWorder.IsBusy)
                    {
                        //参数检查
                        if (!CheckRightShopInfo(sh))
                            return;
                            
                        SetProgressMsg("客户查单开始...");
                        tool1_btn_Search.Enabled = false;
                        tool1_btn_Search.Text = "搜索中...";
                        bgWorder.DoWork += new DoWorkEventHandler(tool1_bgWorder_SearchTrade_DoWork);
                        bgWorder.RunWorkerCompleted += new RunWorkerCompletedEventHandler(tool1_bgWorder_SearchTrade_RunWorkerCompleted);
                        // Argument order sh, seller_nick, tid is relied on by the indexed
                        // unpacking in tool1_bgWorder_SearchTrade_DoWork.
                        bgWorder.RunWorkerAsync(new object[] { sh, seller_nick, tid });//开始异步操作
                    }
                    else
                    {
                        SetProgressMsg("客服查单正在进行中");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 客服查单完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tool1_bgWorder_SearchTrade_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread, so it can touch the button directly.
            SetProgressMsg("客服查单完成");
            tool1_btn_Search.Enabled = true;
            tool1_btn_Search.Text = "搜索";
        }

        /// <summary>
        /// 客服查单具体操作流程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tool1_bgWorder_SearchTrade_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // One random value is used for both the remote query and the import below, so the
                // two calls share it.
                string signcode = DortaRo.Common.Md5.getGUID(); //签名随机数 用来执行接入具体信息
                string tid, seller_nick;
                
                BLL.Trade trade = new BLL.Trade();
                // BLL progress events are routed straight to the log box.
                trade.onProgressMsg += new DownInfoHandler.ProgressMsg(SetProgressMsg);
                ClientTrade clnTrade = new ClientTrade();
                
                //参数解析
                object[] arg = (object[])e.Argument;
                ShopInfo sh = (ShopInfo)arg[0];
                seller_nick = arg[1].ToString();
                tid = arg[2].ToString();

                // Table 0 holds orders and table 1 holds order lines; both are needed before
                // anything is shown.
                DataSet ds_ws = trade.GetTradeClient(sh, signcode, tid, seller_nick);
                if (ds_ws != null && ds_ws.Tables.Count > 1)//订单+详细
                {
                    //订单显示
                    tool1_dv_trade = ds_ws.Tables[0].DefaultView;
                    tool1_dv_tradeInfo = ds_ws.Tables[1].DefaultView;
                    // A copy of the order table goes through TradeState.ConvertDTState on its 订单状态
                    // column for the shop's platform. The line table is bound as it is.
                    SetControlValue(tool1_gridview_trade, TradeState.ConvertDTState(ds_ws.Tables[0].Copy(), "订单状态", sh.Platform));
                    SetControlValue(tool1_gridview_tradeinfo, ds_ws.Tables[1]);
                }
                // Checked is read from this worker thread, after the search has finished.
                if (tool1_btn_IsImport.Checked)
                {
                    //将订单写入数据库
                    SetProgressMsg("正在将数据导入到数据库，请稍等...");
                    ds_ws = clnTrade.TradeWrite(ds_ws, sh.Platform, sh.Code, signcode);
                    if (!string.IsNullOrEmpty(clnTrade.err))
                    {
                        SetProgressMsg(clnTrade.err);
                    }
                    else
                    {
                        if (ds_ws != null && ds_ws.Tables.Count > 1)
                        {
                            // After a successful write, every table from index 1 on is expected to
                            // carry a result message in its first cell. An empty table would throw
                            // into the catch, which logs it with an Error: prefix.
                            for (int i = 1; i < ds_ws.Tables.Count; i++)
                            {
                                SetProgressMsg(ds_ws.Tables[i].Rows[0][0].ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SetProgressMsg("Error:" + ex.Message);
            } 
        }

        /// <summary>
        /// 客服查单 订单查看
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tool1_gridview_trade_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have RowIndex -1 and are ignored. Rows exist only after a search, so
            // tool1_dv_tradeInfo is set by then.
            if (e.RowIndex >= 0)
            {
                string odNo = tool1_gridview_trade["订单编号", e.RowIndex].Value.ToString();

                //推进详细数据
                tool1_dv_tradeInfo.RowFilter = "订单编号='" + odNo.Replace("'", "''") + "'";
                // Rebinds the detail grid to the filtered view, so it shows only the lines of the
                // clicked order.
                tool1_gridview_tradeinfo.DataSource = tool1_dv_tradeInfo as DataView;
            }
        }
        #endregion

        #region 商品上下架操作

        #region 下载商品
        /// <summary>
        /// (已完成) 商品上架 下架
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tool2_btn_downGood_Click(object sender, EventArgs e)
        {
            // Yes sets import, No clears it, Cancel leaves without starting anything. The choice
            // is read by the worker through tool2_IsImportGood.
            switch (MessageBox.Show("下载宝贝后是否导入到软件?\n \"是\"将宝贝导入软件中,\"否\"不导入软件,直接进行手动操作", "下载宝贝", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    tool2_IsImportGood = true;
                    break;
                case DialogResult.No:
                    tool2_IsImportGood = false; 
                    break;
                case DialogResult.Cancel:return;
                default:
                    break;
            }  
            
            try
            {
                // Captured here on the UI thread because the worker reads the field rather than
                // the control.
                tool2_Item_State = tool2_ddl_GoodState.Text;
               
                using (BackgroundWorker bgWorder = new BackgroundWorker())
                {
                    if (!bgWorder.IsBusy)
                    {
                        ShopInfo sh = BaseClass.ShopInfoParse(tool2_ddl_ShopName.ComboBox.SelectedValue.ToString());
                        //参数检查
                        if (!CheckRightShopInfo(sh))
                            return;
                        
                        SetProgressMsg("同步商品开始...");
                        bgWorder.DoWork += new DoWorkEventHandler(tool2_bgWorder_dwonGoods_DoWork);
                        bgWorder.RunWorkerCompleted += new RunWorkerCompletedEventHandler(tool2_bgWorder_dwonGoods_RunWorkerCompleted);
                        bgWorder.RunWorkerAsync(sh);

                        // Disabled after the worker starts and re-enabled in RunWorkerCompleted,
                        // which keeps downloads from overlapping.
                        tool2_btn_downGood.Enabled = false;
                    }
                    else
                    {
                        SetProgressMsg("同步商品任务正在执行中,请稍等...");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 下载商品完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tool2_bgWorder_dwonGoods_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // e.Error is set only by exceptions that escape DoWork. This DoWork catches its own,
            // so they appear as Error: log lines instead.
            if (e.Error != null)
            {
                SetProgressMsg(e.Error.Message);
            }
            else
            {
                SetProgressMsg("同步商品完成");
            }
            
            tool2_btn_downGood.Enabled = true;
        }

        /// <summary>
        /// 下载商品 上下架具体操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tool2_bgWorder_dwonGoods_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                ClientUpDown clnGood = new ClientUpDown();
                Item item = new Item();
                // Item progress messages go straight to the log box.
                item.onProgressMsg += new DownInfoHandler.ProgressMsg(SetProgressMsg);

                //参数读取
                ShopInfo sh = (ShopInfo)e.Argument;

                //参数检查
                if (string.IsNullOrEmpty(sh.Key1) || string.IsNullOrEmpty(sh.Key2))
                {
                    SetProgressMsg("授权码为空!");
                    return;
                }
                
                //////////////基础信息/////////////
                item.Item_State = tool2_Item_State;//设置商品改编的状态

                //下载 商品数据
                DataSet ds_down = item.GetItems(sh);
                if (ds_down != null && ds_down.Tables.Count > 0)
                {
                    SetProgressMsg(string.Format("本次共同步商品{0}", ds_down.Tables[0].Rows.Count));
                    //同步库存数据
                    SetProgressMsg(string.Format("读取{0}在系统中库存", sh.Name));
                    // Stock is looked up by platform and shop code; the rows used are in table 1.
                    DataSet ds_stock = clnGood.GetProductStock(sh.Platform, sh.Code);
                    if (ds_stock != null && ds_stock.Tables.Count > 1)
                    {
                        SetProgressMsg(string.Format("库存读取成功,读取库存数据{0}条", ds_stock.Tables[1].Rows.Count));
                        //  //2，匹配系统中的库存
                        SetProgressMsg(string.Format("开始条形码智能匹配"));
                        // Matches the shop's stock rows against the downloaded goods. The grid is
                        // bound to the result's DataView, which the search, update, delisting and
                        // listing steps all cast DataSource back to.
                        DataTable dt = item.ProductCheck(ds_stock.Tables[1], ds_down.Tables[0]);
                        SetControlValue(tool2_gridview_goodslist, dt.DefaultView);
                    }
                    else
                    {
                        SetProgressMsg(string.Format("库存读取失败"));
                    }
                    // Import runs whenever the dialog answer was Yes, even if the stock read
                    // failed. It sends a copy of the downloaded set.
                    if (tool2_IsImportGood)//将商品导入软件
                    {
                        SetProgressMsg("开始将宝贝导入到软件");
                        DataSet ds_write = clnGood.GoodsWrite(ds_down.Copy(), sh.Platform, sh.Code);
                        if (!string.IsNullOrEmpty(clnGood.err))
                        {
                            SetProgressMsg(clnGood.err);
                        }
                        else
                        {
                            // A successful write reports its message in the first cell of table 1.
                            // Anything else is logged as a write error.
                            if (ds_write != null && ds_write.Tables.Count > 1 && ds_write.Tables[1].Rows.Count > 0)
                                SetProgressMsg(ds_write.Tables[1].Rows[0][0].ToString());
                            else
                                SetProgressMsg("商品写入错误");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SetProgressMsg("Error:" + ex.Message);
            }
        }

        /// <summary>
        /// 查询商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tool2_btn_Search_Click(object sender, EventArgs e)
        {   
            //在线商品数据
            if (tool2_gridview_goodslist.DataSource == null)
            {
                MessageBox.Show("没有结果集,无法查询!");
                return;
            }

            //查询之前所有操作选项清空
            if (tool2_gridview_goodslist.Columns[0].HeaderText == "选择")//清空选择数据
            {
                for (int i = 0; i < tool2_gridview_goodslist.Rows.Count; i++)
                {
                    DataGridViewRow dgr = tool2_gridview_goodslist.Rows[i];
                    ((DataGridViewCheckBoxCell)dgr.Cells[0]).Value = false;
                }
            }
            
            // The grid holds a DataView once a download or operation has bound one. The filter is
            // set on that view and the view is bound again.
            DataView dv = (DataView)tool2_gridview_goodslist.DataSource;

            string goodState = tool2_ddl_GoodState.Text;
            string sku = tool2_txt_Sku.Text.Replace("'", "''");
            string filter = string.Empty;

            #region 组合条件
            // 全部 means no state condition. Example: state 出售中 and barcode 69'1 give 网店产品状态='出售中'
            // and 条形码='69''1'. With 全部 and an empty barcode the filter is empty, which shows every
            // row.
            if (goodState != "全部")
            {
                filter = "网店产品状态='" + goodState + "'";
            }
            if (!string.IsNullOrEmpty(sku))
            {
                if (!string.IsNullOrEmpty(filter))
                {
                    filter = filter + " and 条形码='" + sku + "'";
                }
                else
                {
                    filter = "条形码='" + sku + "'";
                }
            }
            #endregion

            dv.RowFilter = filter;

            tool2_gridview_goodslist.DataSource = dv;
        }
        #endregion

        #region 更新宝贝
        /// <summary>
        /// (已完成)更新商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tool2_btn_updateGood_Click(object sender, EventArgs e)
        {
            // Stays false unless at least one check-box cell reads True. The loop keeps scanning
            // after the first hit, which does not change the result.
            bool isSelect = false;
            if (tool2_gridview_goodslist.DataSource == null)
            {
                MessageBox.Show("没有结果集,无法查询!");
                return;
            }

            if (tool2_gridview_goodslist.Columns[0].HeaderText == "选择")
            {
                for (int i = 0; i < tool2_gridview_goodslist.Rows.Count; i++)
                {
                    DataGridViewRow dgr = tool2_gridview_goodslist.Rows[i];
                    if (((DataGridViewCheckBoxCell)dgr.Cells[0]).Value.ToString() == "True")
                    {
                        isSelect = true;
                    }
                }
            }
            if (!isSelect)
            {
                MessageBox.Show("请选择数据行后再进行操作!");
                return;
            }

            using (BackgroundWorker bgWorder = new BackgroundWorker())
            {
                if (!bgWorder.IsBusy)
                {
                    // Reads the shop from the goods tab's own dropdown, not the one on the order
                    // tab.
                    ShopInfo sh = BaseClass.ShopInfoParse(tool2_ddl_ShopName.ComboBox.SelectedValue.ToString());
                    
                    //参数检查
                    if (!CheckRightShopInfo(sh))
                        return;

                    SetProgressMsg("更新宝贝开始...");
                    bgWorder.DoWork += new DoWorkEventHandler(tool2_bgWorder_updateGood_DoWork);
                    bgWorder.RunWorkerCompleted += new RunWorkerCompletedEventHandler(tool2_bgWorder_updateGood_RunWorkerCompleted);
                    bgWorder.RunWorkerAsync(sh);

                    // Re-enabled in tool2_bgWorder_updateGood_RunWorkerCompleted.
                    tool2_btn_updateGood.Enabled = false;
                }
                else
                {
                    SetProgressMsg("更新宝贝任务正在执行中,请稍等...");
                }
            }
        }

        private void tool2_bgWorder_updateGood_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This DoWork has no try block, so any exception thrown inside it arrives here as
            // e.Error and is logged.
            if (e.Error != null)
            {
                SetProgressMsg(e.Error.Message);
            }
            else
            {
                SetProgressMsg("更新宝贝完成");
            }

            tool2_btn_updateGood.Enabled = true;
        }

        /// <summary>
        /// Sends the checked goods for a store update, logs the operation, then shows the rows that
        /// were processed. The delisting and listing workers below follow the same steps with
        /// Item.DeListing and Item.Listing.
        /// </summary>
        private void tool2_bgWorder_updateGood_DoWork(object sender, DoWorkEventArgs e)
        {
            ClientUpDown clnGood = new ClientUpDown();
            Item item = new Item();
            item.onProgressMsg += new DownInfoHandler.ProgressMsg(SetProgressMsg);

            //参数读取
            ShopInfo sh = (ShopInfo)e.Argument;

            //参数检查
            if (string.IsNullOrEmpty(sh.Key1) || string.IsNullOrEmpty(sh.Key2))
            {
                SetProgressMsg("授权码为空!");
                return;
            }

            // A DataTable as DataSource means the grid was not bound through a DataView, which the
            // cast below needs.
            if (tool2_gridview_goodslist.DataSource.GetType() == typeof(DataTable))
            {
                SetProgressMsg("请查询商品，再进行下一步操作");
                return;
            }

            DataTable dt = ((DataView)tool2_gridview_goodslist.DataSource).Table;
            // AcceptChanges runs through Invoke because the table is bound to a grid owned by the
            // UI thread; the check-box edits then count as committed values.
            this.Invoke(new MethodInvoker(dt.AcceptChanges));
            DataSet ds_write = new DataSet();//提供商品的更新方法
            // The result is copied because a DataTable can belong to only one DataSet, and
            // Tables.Add throws for a table that already has one.
            ds_write.Tables.Add(item.UpdateStore(sh, dt.Copy()).Copy());//装配数据
            // An empty result means no row was selected for the operation, and nothing is logged.
            if (ds_write.Tables[0].Rows.Count == 0)
            {
                SetProgressMsg("请选择需要操作的商品");
                return;
            }
            if (ds_write != null && ds_write.Tables.Count > 0)
            {
                SetProgressMsg("更新操作日志...");
                // The operation log is written for the same platform and shop code. A successful
                // write returns its message in the first cell of table 1.
                DataSet ds_log = clnGood.UpdateLog(ds_write.Copy(), sh.Platform, sh.Code);
                if (!string.IsNullOrEmpty(clnGood.err))
                {
                    SetProgressMsg(clnGood.err);
                }
                else
                {
                    if (ds_log != null && ds_log.Tables.Count > 1 && ds_log.Tables[1].Rows.Count > 0)
                        SetProgressMsg(ds_log.Tables[1].Rows[0][0].ToString());
                    else
                        SetProgressMsg("日志更新错误");
                }

                // The grid is rebound to the processed rows only, replacing the full goods list
                // shown before.
                SetControlValue(tool2_gridview_goodslist, ds_write.Tables[0].DefaultView);
            }
        }
        #endregion

        #region 下架操作
        /// <summary>
        /// Same checks and worker pattern as the update button, but it starts the delisting worker.
        /// </summary>
        private void tool2_btn_delisting_Click(object sender, EventArgs e)
        {
            bool isSelect = false;
            if (tool2_gridview_goodslist.DataSource == null)
            {
                MessageBox.Show("没有结果集,无法查询!");
                return;
            }

            if (tool2_gridview_goodslist.Columns[0].HeaderText == "选择")
            {
                for (int i = 0; i < tool2_gridview_goodslist.Rows.Count; i++)
                {
                    DataGridViewRow dgr = tool2_gridview_goodslist.Rows[i];
                    if (((DataGridViewCheckBoxCell)dgr.Cells[0]).Value.ToString() == "True")
                    {
                        isSelect = true;
                    }
                }
            }
            if (!isSelect)
            {
                MessageBox.Show("请选择数据行后再进行操作!");
                return;
            }

            using (BackgroundWorker bgWorder = new BackgroundWorker())
            {
                if (!bgWorder.IsBusy)
                {
                    ShopInfo sh = BaseClass.ShopInfoParse(tool2_ddl_ShopName.ComboBox.SelectedValue.ToString());

                    //参数检查
                    if (!CheckRightShopInfo(sh))
                        return;

                    SetProgressMsg("商品下架操作开始...");
                    bgWorder.DoWork += new DoWorkEventHandler(tool2_bgWorder_delisting_DoWork);
                    bgWorder.RunWorkerCompleted += new RunWorkerCompletedEventHandler(tool2_bgWorder_delisting_RunWorkerCompleted);
                    bgWorder.RunWorkerAsync(sh);

                    tool2_btn_delisting.Enabled = false;
                }
                else
                {
                    SetProgressMsg("商品下架任务正在执行中,请稍等...");
                }
            }
        }

        private void tool2_bgWorder_delisting_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                SetProgressMsg(e.Error.Message);
            }
            else
            {
                SetProgressMsg("商品下架操作完成");
            }

            tool2_btn_delisting.Enabled = true;
        }

        /// <summary>
        /// Same flow as tool2_bgWorder_updateGood_DoWork, with Item.DeListing producing the rows to
        /// log and display.
        /// </summary>
        private void tool2_bgWorder_delisting_DoWork(object sender, DoWorkEventArgs e)
        {
            ClientUpDown clnGood = new ClientUpDown();
            Item item = new Item();
            item.onProgressMsg += new DownInfoHandler.ProgressMsg(SetProgressMsg);

            //参数读取
            ShopInfo sh = (ShopInfo)e.Argument;

            //参数检查
            if (string.IsNullOrEmpty(sh.Key1) || string.IsNullOrEmpty(sh.Key2))
            {
                SetProgressMsg("授权码为空!");
                return;
            }

            if (tool2_gridview_goodslist.DataSource.GetType() == typeof(DataTable))
            {
                SetProgressMsg("请查询商品，再进行下一步操作");
                return;
            }


            DataTable dt = ((DataView)tool2_gridview_goodslist.DataSource).Table;
            // Commits the grid's check-box edits on the UI thread before the table is copied.
            this.Invoke(new MethodInvoker(dt.AcceptChanges));
            DataSet ds_write = new DataSet();//提供商品的更新方法
            // Copied so the table can be added to the new DataSet.
            ds_write.Tables.Add(item.DeListing(sh, dt.Copy()).Copy());//装配数据
            if (ds_write.Tables[0].Rows.Count == 0)
            {
                SetProgressMsg("请选择需要操作的商品");
                return;
            }
            if (ds_write != null && ds_write.Tables.Count > 0)
            {
                SetProgressMsg("更新操作日志...");
                DataSet ds_log = clnGood.UpdateLog(ds_write.Copy(), sh.Platform, sh.Code);
                if (!string.IsNullOrEmpty(clnGood.err))
                {
                    SetProgressMsg(clnGood.err);
                }
                else
                {
                    if (ds_log != null && ds_log.Tables.Count > 1 && ds_log.Tables[1].Rows.Count > 0)
                        SetProgressMsg(ds_log.Tables[1].Rows[0][0].ToString());
                    else
                        SetProgressMsg("日志更新错误");
                }
                
                SetControlValue(tool2_gridview_goodslist, ds_write.Tables[0].DefaultView);
            }
        }

        #endregion

        #region 上架操作
        /// <summary>
        /// Same checks and worker pattern as the update button, but it starts the listing worker.
        /// </summary>
        private void tool2_btn_listing_Click(object sender, EventArgs e)
        {
            bool isSelect = false;
            if (tool2_gridview_goodslist.DataSource == null)
            {
                MessageBox.Show("没有结果集,无法查询!");
                return;
            }

            if (tool2_gridview_goodslist.Columns[0].HeaderText == "选择")
            {
                for (int i = 0; i < tool2_gridview_goodslist.Rows.Count; i++)
                {
                    DataGridViewRow dgr = tool2_gridview_goodslist.Rows[i];
                    if (((DataGridViewCheckBoxCell)dgr.Cells[0]).Value.ToString() == "True")
                    {
                        isSelect = true;
                    }
                }
            }
            if (!isSelect)
            {
                MessageBox.Show("请选择数据行后再进行操作!");
                return;
            }

            using (BackgroundWorker bgWorder = new BackgroundWorker())
            {
                if (!bgWorder.IsBusy)
                {
                    ShopInfo sh = BaseClass.ShopInfoParse(tool2_ddl_ShopName.ComboBox.SelectedValue.ToString());

                    //参数检查
                    if (!CheckRightShopInfo(sh))
                        return;

                    SetProgressMsg("商品上架操作开始...");
                    bgWorder.DoWork += new DoWorkEventHandler(tool2_bgWorder_listing_DoWork);
                    bgWorder.RunWorkerCompleted += new RunWorkerCompletedEventHandler(tool2_bgWorder_listing_RunWorkerCompleted);
                    bgWorder.RunWorkerAsync(sh);

                    tool2_btn_listing.Enabled = false;
                }
                else
                {
                    SetProgressMsg("商品上架任务正在执行中,请稍等...");
                }
            }
        }

        private void tool2_bgWorder_listing_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                SetProgressMsg(e.Error.Message);
            }
            else
            {
                SetProgressMsg("商品上架操作完成");
            }

            tool2_btn_listing.Enabled = true;
        }

        /// <summary>
        /// Same flow as tool2_bgWorder_updateGood_DoWork, with Item.Listing producing the rows to
        /// log and display.
        /// </summary>
        private void tool2_bgWorder_listing_DoWork(object sender, DoWorkEventArgs e)
        {
            ClientUpDown clnGood = new ClientUpDown();
            Item item = new Item();
            item.onProgressMsg += new DownInfoHandler.ProgressMsg(SetProgressMsg);

            //参数读取
            ShopInfo sh = (ShopInfo)e.Argument;

            //参数检查
            if (string.IsNullOrEmpty(sh.Key1) || string.IsNullOrEmpty(sh.Key2))
            {
                SetProgressMsg("授权码为空!");
                return;
            }

            if (tool2_gridview_goodslist.DataSource.GetType() == typeof(DataTable))
            {
                SetProgressMsg("请查询商品，再进行下一步操作");
                return;
            }


            DataTable dt = ((DataView)tool2_gridview_goodslist.DataSource).Table;
            // Commits the grid's check-box edits on the UI thread before the table is copied.
            this.Invoke(new MethodInvoker(dt.AcceptChanges));
            DataSet ds_write = new DataSet();//提供商品的更新方法
            // Copied so the table can be added to the new DataSet.
            ds_write.Tables.Add(item.Listing(sh, dt.Copy()).Copy());//装配数据
            if (ds_write.Tables[0].Rows.Count == 0)
            {
                SetProgressMsg("请选择需要操作的商品");
                return;
            }
            if (ds_write != null && ds_write.Tables.Count > 0)
            {
                SetProgressMsg("更新操作日志...");
                DataSet ds_log = clnGood.UpdateLog(ds_write.Copy(), sh.Platform, sh.Code);
                if (!string.IsNullOrEmpty(clnGood.err))
                {
                    SetProgressMsg(clnGood.err);
                }
                else
                {
                    if (ds_log != null && ds_log.Tables.Count > 1 && ds_log.Tables[1].Rows.Count > 0)
                        SetProgressMsg(ds_log.Tables[1].Rows[0][0].ToString());
                    else
                        SetProgressMsg("日志更新错误");
                }

                SetControlValue(tool2_gridview_goodslist, ds_write.Tables[0].DefaultView);
            }
        }
        #endregion

        #endregion

        #region 右键菜单点击事件（全选，反选，取消选择）

        /// <summary>
        /// Clears the whole log box; it is the only item in that box's context menu.
        /// </summary>
        private void 清空ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            com_richTB_Mess.Text ="";
        }

        /// <summary>
        /// Sets each row's check box to whether that row is highlighted in the grid, so checks
        /// follow the mouse or keyboard selection.
        /// </summary>
        private void 选择ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (selectdgv.Rows.Count > 0)
            {
                // Runs only when the first column is the check-box column titled 选择; any other
                // grid layout is left alone.
                if (selectdgv.Columns[0].HeaderText == "选择")
                {
                    for (int i = 0; i < selectdgv.Rows.Count; i++)
                    {
                        DataGridViewRow dgr = selectdgv.Rows[i];
                        ((DataGridViewCheckBoxCell)dgr.Cells[0]).Value = dgr.Selected;
                    }
                }
            }
        }

        /// <summary>
        /// Unchecks every row in the grid last clicked.
        /// </summary>
        private void 取消选择ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (selectdgv.Rows.Count > 0)
            {
                if (selectdgv.Columns[0].HeaderText == "选择")
                {
                    for (int i = 0; i < selectdgv.Rows.Count; i++)
                    {
                        DataGridViewRow dgr = selectdgv.Rows[i];
                        ((DataGridViewCheckBoxCell)dgr.Cells[0]).Value = false;
                    }
                }
            }
        }

        /// <summary>
        /// Checks every row in the grid last clicked.
        /// </summary>
        private void 全选ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (selectdgv.Rows.Count > 0)
            {
                if (selectdgv.Columns[0].HeaderText == "选择")
                {
                    for (int i = 0; i < selectdgv.Rows.Count; i++)
                    {
                        DataGridViewRow dgr = selectdgv.Rows[i];
                        ((DataGridViewCheckBoxCell)dgr.Cells[0]).Value = true;
                    }
                }
            }
        }

        /// <summary>
        /// Inverts each row's check box in the grid last clicked.
        /// </summary>
        private void 反选ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (selectdgv.Rows.Count > 0)
            {
                if (selectdgv.Columns[0].HeaderText == "选择")
                {
                    for (int i = 0; i < selectdgv.Rows.Count; i++)
                    {
                        DataGridViewRow dgr = selectdgv.Rows[i];
                        string s=((DataGridViewCheckBoxCell)dgr.Cells[0]).Value.ToString();
                        if (s == "")
                            s="0";
                        ((DataGridViewCheckBoxCell)dgr.Cells[0]).Value = !Convert.ToBoolean(s);
                    }
                }
            }
        }
        #endregion

        #region 右键菜单动态绑定控件
        /// <summary>
        /// A right-click raises MouseDown before the context menu opens, so the menu handlers find
        /// this grid in selectdgv.
        /// </summary>
        private void tool2_gridview_goodslist_MouseDown(object sender, MouseEventArgs e)
        {
            selectdgv = (DataGridView)sender;
        }
        #endregion
        #region 订单同步操作
        /// <summary>
        /// 计算Timer间隔
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tool3_ddl_TimeSplit_TextChanged(object sender, EventArgs e)
        {
            // Parses the typed or chosen interval and raises anything below 8 to 8; text that is
            // not a number also becomes 8. Examples: 5 becomes 8, abc becomes 8, 25 stays 25.
            int oldvalue = 1, minVal= 8;
            if (int.TryParse(tool3_ddl_TimeSplit.Text, out oldvalue))
            {
                oldvalue = oldvalue < minVal ? minVal : oldvalue;
            }
            else
                oldvalue = minVal;
            // Writing corrected text raises TextChanged once more. On that pass the value is
            // already valid and unchanged, so the handler settles.
            tool3_ddl_TimeSplit.Text = oldvalue.ToString();
            // The designer's initial Text of 18 also passes through here during
            // InitializeComponent.
            TimerAutoUpOrder = oldvalue;
        }

        /// <summary>
        /// 订单同步layout数据
        /// </summary>
        private void Set_sel_Daytime() // 设置时间下拉框
        {
            tool3_ddl_SelDaytime.Items.Clear();
            // Builds eight entries for 0 to 7 days back. Each ends with that day's date in
            // yyyy/MM/dd form, exactly 10 characters, which tool3_btn_LoadOrder_Click relies on.
            for (int i = 0; i <= 7; i++)
            {
                tool3_ddl_SelDaytime.Items.Add(i.ToString() + "日前数据" + System.DateTime.Today.AddDays(-i).ToString("yyyy/MM/dd"));
            }
        }

        /// <summary>
        /// 指定开始时间 同步订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tool3_btn_LoadOrder_Click(object sender, EventArgs e)
        {
            string selday = tool3_ddl_SelDaytime.Text;
            // Keeps the last 10 characters, which for a generated entry is its yyyy/MM/dd date.
            // Text of 10 characters or fewer, such as the designer's 0日(今日), becomes an empty
            // string.
            selday = selday.Substring(selday.Length > 10 ? selday.Length - 10 : selday.Length);

            DateTime dtDay;
            // A parsed date becomes midnight of that day in yyyy-MM-dd HH:mm:ss form. An
            // unparsable string falls back to midnight of the current day.
            if (DateTime.TryParse(selday,out dtDay))
            {
                selday = dtDay.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                selday = System.DateTime.Now.ToString("yyyy-MM-dd 00:00:00");
            }
            
            using (BackgroundWorker bgWorder = new BackgroundWorker())
            {
                if (!bgWorder.IsBusy)
                {
                    // The raw 代码 value is passed on, not a ShopInfo. Unlike the goods actions, no
                    // key check runs here.
                    string shopCode = tool3_ddl_ShopName.ComboBox.SelectedValue.ToString();
                    tool3_btn_LoadOrder.Enabled = false;
                    SetProgressMsg("同步订单开始...");
                    bgWorder.DoWork += new DoWorkEventHandler(tool3_bgWorder_DwonOrders_DoWork);
                    bgWorder.RunWorkerCompleted += new RunWorkerCompletedEventHandler(tool3_bgWorder_DwonOrders_RunWorkerCompleted);
                    // Argument order shopCode, selday is relied on by
                    // tool3_bgWorder_DwonOrders_DoWork.
                    bgWorder.RunWorkerAsync(new object[] { shopCode, selday });
                }
                else
                {
                    SetProgressMsg("同步订单任务正在执行中,请稍等...");
                }
            }
        }

        /// <summary>
        /// 隔段时间自动下载订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tool3_bgWorder_DwonOrders_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Unpacks the two strings packed by tool3_btn_LoadOrder_Click.
                object[] arg = e.Argument as object[];
                string shopCode = arg[0] as string;
                string selday = arg[1] as string;
                
                OPTrade opTrade = new OPTrade();
                opTrade.onProgressMsg += new DownInfoHandler.ProgressMsg(SetProgressMsg);
                // The shop runs while it is flagged in OPTrade's list (as GetOrder flags it).
                OPTrade.SetShopListDic(BaseClass.ShopInfoParse(shopCode).Code, true);
                // TimerAutoUpOrder is read at this moment; later changes to the dropdown do not
                // reach a sync already started.
                opTrade.Execute(shopCode, selday, TimerAutoUpOrder);
            }
            catch (Exception ex)
            {
                // Exceptions are logged without a prefix; the button is still re-enabled in
                // RunWorkerCompleted.
                SetProgressMsg(ex.Message);
            }
        }

        private void tool3_bgWorder_DwonOrders_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            tool3_btn_LoadOrder.Enabled = true;
        }
        #endregion

        #region 窗体客户端管理
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent, so a normal dispose of the form saves
            // splitter positions here.
            if (disposing && (components != null))
            {
                components.Dispose();
                // Only reads dic_splitContainer, so it still works after components are disposed.
                saveConfig();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Container for components created with it, here the image list and both context menus.
        /// Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion
        #endregion

    }
}
