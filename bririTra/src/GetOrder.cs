/*
 * Lets a user pick shops in a checkbox tree and start a background order-sync thread for each
 * picked shop, each with its own tab and log box. The constructor loads a shop DataSet into the
 * tree, but only for users holding the required module right. When the button is clicked, the
 * checked nodes are compared with the shared run list in OPTrade. ExecuteChangeShop then starts
 * threads that call OPTrade.Execute. Worker callbacks come back through Invoke to write logs,
 * colour tabs and tick nodes. The shop table cached in dt_ShopInfo backs every lookup by shop id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using DortaRo;
using bririTra.BLL;
using midetor.classlibrary;

using bririTra.DEF_Control;

namespace bririTra
{
    public class GetOrder : Form
    {
        /// <summary>
        /// 设置店铺信息委托
        /// </summary>
        /// <param name="ds"></param>
        private delegate void SetShopInfoEventHandler(DataSet ds);
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// key：店铺key
        /// value：店铺名称
        /// </summary>
        private Dictionary<string, string> whileExecDic = new Dictionary<string, string>();
        /// <summary>
        /// Sync interval in minutes handed to each new thread as its split. It starts at 18 to
        /// match the designer's default combo text, and the TextChanged handler keeps it at 8 or
        /// more.
        /// </summary>
        private int TimerAutoUpOrder = 18;
        /// <summary>
        /// Table 1 of the shop DataSet, rows keyed by 店铺编号. It stays null until SetShopInfo
        /// succeeds, and until then GetShopInfoByShopId returns "" for every id.
        /// </summary>
        private DataTable dt_ShopInfo;
        /// <summary>
        /// Full shop DataSet. Table 2, row 0, column 时间间隔 supplies the interval for the
        /// transfer-table thread in ExecuteChangeShop.
        /// </summary>
        private DataSet ds_ShopInfo;

        private GetOrder()
        {
            InitializeComponent();
        }
        /// <summary>
        /// ReadSelectedInfo runs before SetShopInfo fills the tree. An exception from OPTrade.Init
        /// is swallowed, so the form still opens.
        /// </summary>
        public GetOrder(DataSet ds)
            : this()
        {
            ShopInfo_TV.ReadSelectedInfo();
            SetShopInfo(ds);    //设置店铺信息
            try
            {
                OPTrade.Init();     
            }
            catch { }
        }

        #region 用户控件
        private Panel panel_Bottom;
        private DEF_SplitContainer deF_SplitContainer1;
        private ToolStrip toolStrip3;
        private ToolStripLabel toolStripLabel10;
        private ToolStripComboBox tool3_ddl_TimeSplit;
        private ToolStripComboBox tool3_ddl_SelDaytime;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tool3_btn_LoadOrder;
        private ToolStripSeparator toolStripSeparator4;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 刷新店铺信息ToolStripMenuItem;
        private DEF_TabControl tabControl1;
        private ToolStripLabel tool3_lb_ShowMsg;
        private DEF_TreeView ShopInfo_TV;
        #endregion
        #region 窗体事件
        /// <summary>
        /// The tree, combo and Shown handlers are attached here rather than in the designer code,
        /// so they exist only after Load.
        /// </summary>
        private void GetOrder_Load(object sender, EventArgs e)
        {
            this.ShopInfo_TV.AfterSelect += new TreeViewEventHandler(ShopInfo_TV_AfterSelect);
            this.ShopInfo_TV.AfterCheck += new TreeViewEventHandler(ShopInfo_TV_AfterCheck);
            this.tool3_ddl_TimeSplit.TextChanged += new EventHandler(tool3_ddl_TimeSplit_TextChanged);
            //时间选择
            Set_sel_Daytime();
            // The context menu is attached only to the tree, so its refresh item is reached by
            // right-clicking the shop list.
            this.ShopInfo_TV.ContextMenuStrip = this.contextMenuStrip1;
            this.Shown += new EventHandler(GetOrder_Shown);
        }
        /// <summary>
        /// 窗体加载完
        /// </summary>
        void GetOrder_Shown(object sender, EventArgs e)
        {
            // The splitter distance is set once the form is visible, after layout has given it its
            // final size.
            DEF_SplitContainer.SetDistance(this);
        }
        /// <summary>
        /// 树节点选择信息改变
        /// </summary>
        private void ShopInfo_TV_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Selecting a shop node flips its checkbox, which raises AfterCheck as a manual tick
            // would. The root node has no parent and never toggles.
            if (e.Node.Parent != null)
                e.Node.Checked = !e.Node.Checked;
        }
        /// <summary>
        /// 树节点选中状态改变
        /// </summary>
        private void ShopInfo_TV_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Only shop nodes are tracked. Ticking the root does nothing here.
            if (e.Node.Parent != null)
            {
                SetExecShopTip(e.Node);
            }
        }
        /// <summary>
        /// 设置执行店铺列表提示信息
        /// </summary>
        /// <param name="node"></param>
        private void SetExecShopTip(TreeNode node)
        {
            #region 1 判断是否取消抓单
            // whileExecDic holds the shops ticked since the last click whose state from ShopIsExec
            // is not 2. Unticking a state-2 shop asks first. "No" re-ticks the node; that
            // AfterCheck pass matches no branch. "Yes" writes false to the shared run list at
            // once.
            if (!node.Checked && OPTrade.ShopIsExec(node.Name) == 2)
            {
                if (MessageBox.Show(
                    "店铺  [" + node.Text + "]\r\n同步订单功能将在本次同步结束后停止\r\n确认停止？"
                    , "确认停止", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    node.Checked = true;
                }
                else
                {
                    OPTrade.SetShopListDic(node.Name, false);
                }
            }
            //判断执行未执行子线程中店铺
            else if (!node.Checked && OPTrade.ShopIsExec(node.Name) != 2)
            {
                // An unticked shop not in state 2 just leaves the pending list. Removing a missing
                // key is a no-op.
                RemoveKeyFormDic(whileExecDic, node.Name);
            }
            //店铺是否在订单抓取子线程中执行
            else if (node.Checked && OPTrade.ShopIsExec(node.Name) != 2)
            {
                // A ticked shop not in state 2 is added, or its name is updated, in the pending
                // list.
                InsertOrModifyDic(whileExecDic, node.Name, node.Text);
            }
            #endregion

            #region 2 动态提示
            // The tooltip is rebuilt from scratch on every change. A red button with one line per
            // pending shop name shows that a click is still needed to apply the ticks.
            this.tool3_btn_LoadOrder.ToolTipText = "";
            if (whileExecDic.Count == 0)
            {
                this.tool3_btn_LoadOrder.ForeColor = Color.Black;
                return;
            }
            this.tool3_btn_LoadOrder.ForeColor = Color.Red;
            foreach (var item in whileExecDic)
            {
                this.tool3_btn_LoadOrder.ToolTipText += "\r\n" + item.Value;
            }
            #endregion
        }
        /// <summary>
        /// textbox间隔选择
        /// </summary>
        private void tool3_ddl_TimeSplit_TextChanged(object sender, EventArgs e)
        {
            int timer = 1;
            // Unparseable text becomes 8 and numbers below 8 are raised to 8. For example "5"
            // gives 8, "abc" gives 8 and "20" stays 20. The result is written back to the box and
            // to TimerAutoUpOrder.
            if (int.TryParse(this.tool3_ddl_TimeSplit.Text, out timer))
            {
                timer = timer < 8 ? 8 : timer;
            }
            else timer = 8;
            this.tool3_ddl_TimeSplit.Text = timer.ToString();
            this.TimerAutoUpOrder = timer;
        }
        /// <summary>
        /// 立即抓取订单
        /// </summary>
        private void tool3_btn_LoadOrder_Click(object sender, EventArgs e)
        {
            // The pending tooltip list is reset because this click applies all pending ticks.
            whileExecDic.Clear();
            this.tool3_btn_LoadOrder.ToolTipText = "";
            this.tool3_btn_LoadOrder.ForeColor = Color.Black;
            string str_tipEnd = "";
            Dictionary<string, bool> nowExecShop;  //根据节点统计的只有节点打钩的店铺和现在分别执行前比较，比较出 停止店铺,新增店铺
            // A copy is made so that the stop/start flags below change only the local dictionary
            // until ExecuteChangeShop writes each entry back through SetShopListDic.
            CopyDic(OPTrade.ExecShopList, out nowExecShop);

            if (this.ShopInfo_TV.Nodes.Count != 0)
            {
                // Only the children of the single root node are shops. A shop in state 2 that is
                // unticked is flagged false and listed for the prompt. A ticked shop in any other
                // state is flagged true.
                foreach (TreeNode tn in this.ShopInfo_TV.Nodes[0].Nodes)
                {
                    //执行了 但未打钩 删除
                    if (!tn.Checked && OPTrade.ShopIsExec(tn.Name) == 2)
                    {
                        str_tipEnd = string.Format("{0}\r\n{1}", str_tipEnd, tn.Text);
                        InsertOrModifyDic(nowExecShop, tn.Name, false);
                    }
                    //未执行 客户机打钩 新增
                    if (tn.Checked && OPTrade.ShopIsExec(tn.Name) != 2)
                    {
                        InsertOrModifyDic(nowExecShop, tn.Name, true);
                    }
                    
                }
                if (!string.IsNullOrEmpty(str_tipEnd))
                {
                    // If the user declines stopping the listed shops, every checkbox is reset to
                    // match the current state (ticked exactly when ShopIsExec is 2). The method
                    // then returns without applying any change.
                    if (MessageBox.Show(
                        string.Format("以下店铺{0}\r\n将在本次同步订单操作结束后停止同步订单操作,确认执行？", str_tipEnd),
                        "确认执行？",
                        MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        foreach (TreeNode tn in this.ShopInfo_TV.Nodes[0].Nodes)
                        {
                            this.ShopInfo_TV.Nodes[0].Nodes[tn.Name].Checked = OPTrade.ShopIsExec(tn.Name)==2 ? true : false;
                        }
                        return;   
                    }
                }
                // This runs even when the dictionary is empty; ExecuteChangeShop then does
                // nothing.
                ExecuteChangeShop(nowExecShop);
            }
        }
        /// <summary>
        /// 执行改变店铺
        /// </summary>
        /// <param name="nowExecShop"></param>
        private void ExecuteChangeShop(IDictionary<string, bool> nowExecShop)
        {
            DateTime startTime;
            string str_st = this.tool3_ddl_SelDaytime.Text;
            // Items from Set_sel_Daytime end in a 10-character yyyy/MM/dd date, so the last 10
            // characters parse as that day. The start time is then that day at 00:00:00. Shorter
            // text is used whole; if it fails to parse, the start is today at midnight.
            str_st = str_st.Substring(str_st.Length > 10 ? str_st.Length - 10 : 0);
            if (DateTime.TryParse(str_st, out startTime))
                str_st = startTime.ToString("yyyy-MM-dd HH:mm:ss");//2012-03-01 10:00:00;
            else
                str_st = DateTime.Now.ToString("yyyy-MM-dd 00:00:00");

            TabControl tabContr = this.tabControl1;

            // The shared transfer-table tab is created once, on the first non-empty apply. Because
            // its creation is guarded by the tab's name, the OnSetInfo handler and ExecThreadToBus
            // are also attached and started only once.
            if (nowExecShop.Count > 0 && !this.tabControl1.TabPages.ContainsKey("中转表导入业务表Tab"))
            {
                TabPage tPage_TransBus = new TabPage();
                tPage_TransBus.Name = "中转表导入业务表Tab";
                tPage_TransBus.Text = "提示信息";
                this.tabControl1.TabPages.Add(tPage_TransBus);
                RichTextBox rText = new RichTextBox();
                rText.Name = "中转表导入业务表Tab";
                rText.Dock = DockStyle.Fill;
                tPage_TransBus.Controls.Add(rText);
                int transTimeSplit = 0;         //间隔分钟
                // Without table 2 or a parseable 时间间隔 value, the transfer interval passed on is 0.
                if (ds_ShopInfo != null && ds_ShopInfo.Tables.Count > 2 && ds_ShopInfo.Tables[2].Rows.Count > 0)
                    int.TryParse(ds_ShopInfo.Tables[2].Rows[0]["时间间隔"].ToString(), out transTimeSplit);
                OPTrade.OnSetInfo += new OPTrade.SetInfoEvengHandler(trade_onProgressMsg_Control);
                OPTrade.ExecThreadToBus(transTimeSplit,rText);
            }
                
             
            foreach (KeyValuePair<string, bool> kvp in nowExecShop)
            {
                // A shop flagged true in state 1 with no registered thread gets a new thread and
                // reuses its existing tab and log box.
                if (kvp.Value && OPTrade.ShopIsExec(kvp.Key) == 1 && !OPTrade.ThreadExists(kvp.Key))
                {
                    GetJDOauth(kvp.Key);
                    // The tab is looked up by its Name, which is the shop id set when the tab was
                    // first created in the branch below.
                    TabPage tPage = tabContr.TabPages[kvp.Key];
                    tPage.ForeColor = Color.Black;
                    RichTextBox rText = GetControl(tPage);
                    // The thread is named after the shop id and registered with OPTrade before it
                    // starts, so ThreadExists can see it on the next apply. As a background thread
                    // it does not keep the process alive when the form closes.
                    Thread tc = new Thread(ExecLoadOrder);
                    tc.Name = kvp.Key;
                    OPTrade.ThreadInsert(tc);
                    tc.IsBackground = true;
                    ExecInfo info = new ExecInfo()
                    {
                        shopId = kvp.Key,
                        shopInfo = GetShopInfoByShopId(kvp.Key, "代码"),
                        split = TimerAutoUpOrder,
                        startTime = str_st
                    };
                    // ExecLoadOrder unpacks this array by position: element 0 is the ExecInfo and
                    // element 1 is the log box.
                    tc.Start(new object[2] { info, rText });
                }
                else if (kvp.Value && OPTrade.ShopIsExec(kvp.Key) == 0)
                {
                    GetJDOauth(kvp.Key);
                    TabPage tPage = new TabPage();
                    tPage.Name = kvp.Key;
                    tPage.Text = GetShopInfoByShopId(kvp.Key, "店铺名称");
                    tPage.ForeColor = Color.Black;
                    RichTextBox rText = new RichTextBox();
                    rText.Name = kvp.Key;
                    rText.Dock = DockStyle.Fill;
                    rText.Multiline = true;
                    tPage.Controls.Add(rText);
                    tabContr.TabPages.Add(tPage);
                    Thread tc = new Thread(ExecLoadOrder);
                    tc.Name = kvp.Key;
                    OPTrade.ThreadInsert(tc);
                    tc.IsBackground = true;
                    ExecInfo info = new ExecInfo()
                    {
                        shopId = kvp.Key,
                        shopInfo = GetShopInfoByShopId(kvp.Key, "代码"),
                        split = TimerAutoUpOrder,
                        startTime = str_st
                    };
                    tc.Start(new object[2] { info, rText });
                }

                // Every entry, started or not, including stop flags, is written back to the shared
                // run list. Stopped shops are not interrupted here.
                OPTrade.SetShopListDic(kvp.Key, kvp.Value);
            }

        }
        /// <summary>
        /// 获取京东authorization
        /// </summary>
        /// <param name="shopId"></param>
        public void GetJDOauth(string shopId)
        {
            // The shop row's 代码 column is parsed into a ShopInfo. If the user renews an expired
            // token, shop data is reloaded synchronously on this thread.
            ShopInfo shopInfo = BaseClass.ShopInfoParse(GetShopInfoByShopId(shopId, "代码"));   //获取店铺信息
            if (ExeIsJDPlatform(shopInfo))  //判断京东店铺Token是否过期
            {
                if (MessageBox.Show("京东店铺[" + shopInfo.Name + "]Token过期，是否重新获取？", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    JDOauth jd = new JDOauth(shopInfo.Key1, shopInfo.Key2, shopInfo.Name, MIDETORConfig.LoginUsr, MIDETORConfig.getDBname());
                    jd.ShowDialog();
                    worker_DoWork(null, null);//刷新店铺信息
                }
            }
        }
        /// <summary>
        /// 判断京东店铺Token是否过期
        /// </summary>
        /// <param name="info"></param>
        public bool ExeIsJDPlatform(ShopInfo info)
        {
            DateTime overDate;
            // If Key6 does not parse, overDate stays DateTime.MinValue, so a 京东 shop with a bad
            // date always counts as expired. A shop whose Key6 is 30 days old also counts, since
            // 30 is past the 28-day limit.
            DateTime.TryParse(info.Key6, out overDate);
            if (info.Platform.Contains("京东") && overDate.AddDays(28) < DateTime.Now)  //判断京东店铺Token是否过期
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 执行订单抓取操作
        /// </summary>
        /// <param name="obj">object[0]=execInfo  object[1]结果输出框</param>
        private void ExecLoadOrder(object obj)
        {
            // This runs on the worker thread started in ExecuteChangeShop. Each thread gets its
            // own OPTrade whose callbacks go to form methods that marshal to the UI thread.
            object[] ob = obj as object[];
            ExecInfo execInfo = (ExecInfo)ob[0];
            RichTextBox rText = ob[1] as RichTextBox;
            OPTrade trade = new OPTrade();
            trade.onProgressMsg_Control += new DownInfoHandler.ProgressMsg_Control(trade_onProgressMsg_Control);
            trade.OnSetTreeView += new OPTrade.SetTreeViewEventHandler(trade_OnSetTreeView);
            trade.OnSetTabPage += new OPTrade.SetTabPageEventHandler(trade_OnSetTabPage);
            DownInfoHandler dh = new DownInfoHandler();
            dh.onProgressMsg_Control += new DownInfoHandler.ProgressMsg_Control(trade_onProgressMsg_Control);
            // Each starting thread assigns its own handler to this member of EdbDataCheck,
            // replacing any handler an earlier thread set.
            EdbDataCheck.downInfoHandler = dh;

            trade.rText = rText;
            // Execute runs with the shop's 代码 text, the formatted start time and the minute
            // interval captured when the thread was created.
            trade.Execute(execInfo.shopInfo, execInfo.startTime, execInfo.split);
        }
        /// <summary>
        /// 设置TabPage是否颜色
        /// </summary>
        /// <param name="shopId">tabpage 控件名称为 shopId</param>
        /// <param name="isErr">是否出错</param>
        private void trade_OnSetTabPage(string shopId, bool isErr)
        {
            try
            {
                // Calls from worker threads are re-sent to the UI thread through Invoke, which
                // blocks the worker until the update finishes. Exceptions are swallowed.
                if (this.InvokeRequired)
                {
                    OPTrade.SetTabPageEventHandler temf = new OPTrade.SetTabPageEventHandler(trade_OnSetTabPage);
                    this.Invoke(temf, new object[] { shopId, isErr });
                }
                else
                {
                    TabPage tb = null;
                    // Tabs are matched by Name, which equals the shop id. Red marks an error and
                    // black clears it. An unknown id changes nothing.
                    foreach (TabPage t in tabControl1.TabPages)
                    {
                        if (t.Name == shopId)
                        {
                            tb = t;
                            break;
                        }
                    }
                    if (tb != null)
                    {
                        tb.ForeColor = isErr ? Color.Red : Color.Black;
                        tabControl1.Refresh();
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// 订单信息反馈
        /// </summary>
        /// <param name="msg"></param>
        private void trade_onProgressMsg_Control(RichTextBox txt, string msg)
        {
            try
            {
                // Worker threads write logs through this path, so the call is marshalled to the UI
                // thread first.
                if (this.InvokeRequired)
                {
                    DownInfoHandler.ProgressMsg_Control temd = new DownInfoHandler.ProgressMsg_Control(trade_onProgressMsg_Control);
                    this.Invoke(temd, new object[] { txt, msg });
                }
                else
                {
                    try
                    {
                        if (txt != null)
                        {
                            // Newest lines are kept on top. A box holding more than 500 lines is
                            // cut to its first 500, the newest, before the next message is
                            // prepended. With 600 lines, 100 old lines are dropped and the new
                            // line is added above.
                            int maxLen = 500;
                            if (txt.Lines.Length > maxLen)
                            {
                                string[] strArr = new string[maxLen];
                                for (int i = 0; i < maxLen; i++)
                                {
                                    strArr[i] = txt.Lines[i];
                                }
                                txt.Lines = strArr;
                            }
                            txt.Text = string.Format("[{0}]{1}\r\n{2}"
                                , DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), msg, txt.Text);
                        }
                    }
                    catch { }
                }
            }
            catch { }
        }
        /// <summary>
        /// 设置treeView节点是否可用
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="isExecu"></param>
        private void trade_OnSetTreeView(string shopId, bool isExecu)
        {
            try
            {
                // Worker threads report run state here. Setting Checked raises AfterCheck, so
                // SetExecShopTip also runs for the node and updates the pending list.
                if (this.InvokeRequired)
                {
                    OPTrade.SetTreeViewEventHandler temf = new OPTrade.SetTreeViewEventHandler(trade_OnSetTreeView);
                    this.Invoke(temf, new object[] { shopId, isExecu });
                }
                else
                {
                    try
                    {
                        TreeNode node = null;
                        // Only children of the root are searched. An empty tree throws on
                        // Nodes[0], and the inner catch swallows that.
                        foreach (TreeNode tn in this.ShopInfo_TV.Nodes[0].Nodes)
                        {
                            if (tn.Name == shopId)
                            {
                                node = tn;
                                break;
                            }
                        }
                        if (node != null)
                        {
                            node.Checked = isExecu;
                        }
                    }
                    catch { }
                }
            }
            catch { }
        }
        /// <summary>
        /// 设置店铺信息
        /// </summary>
        private void SetShopInfo(DataSet ds)
        {
            try
            {
                // worker_DoWork calls this from a background thread, so the update is re-sent to
                // the UI thread.
                if (this.InvokeRequired)
                {
                    SetShopInfoEventHandler temu =
                        new SetShopInfoEventHandler(SetShopInfo);
                    this.Invoke(temu, new object[] { ds });
                }
                else
                {
                    ds_ShopInfo = ds;
                    #region 1 判断执行权限 (是否订单同步员)
                    
                    // Users without the module right get a message and an empty tree, so they have
                    // nothing to tick or start.
                    if (!GetModuleRight("AGTG080"))
                    {
                        tool3_lb_ShowMsg.Text = "您没有 订单同步员 权限，不能执行同步订单操作！";
                        if (ShopInfo_TV.Nodes.Count > 0)
                            ShopInfo_TV.Nodes.Clear();
                        return;
                    }
                    tool3_lb_ShowMsg.Text = "";
                    #endregion
                    #region 2 设置treeview1
                    TreeView tv = this.ShopInfo_TV;
                    TreeNode tree;
                    // The root node is created only on the first load. Later reloads update its
                    // children in place, so existing ticks survive a refresh.
                    if (tv.Nodes.Count == 0)
                    {
                        tree = new TreeNode("店铺信息");
                        tree.Name = "店铺信息";
                        tv.Nodes.Add(tree);
                    }
                    else tree = tv.Nodes[0];
                    //表格数据
                    if (ds_ShopInfo != null && ds_ShopInfo.Tables.Count > 1)
                    {
                        this.dt_ShopInfo = ds_ShopInfo.Tables[1];
                        foreach (DataRow dr in dt_ShopInfo.Rows)
                        {
                            string Key = dr["店铺编号"].ToString();
                            string Value = dr["平台店铺名称"].ToString();
                            // Open sync tabs take the refreshed shop name as their title.
                            UpdateTabPageName(Key, Value);
                            if (tree.Nodes.ContainsKey(Key))
                            {
                                tree.Nodes[Key].Text = Value;
                            }
                            else
                            {
                                TreeNode node = new TreeNode();
                                node.Name = Key;
                                node.Text = Value;
                                tree.Nodes.Add(node);
                            }
                        }
                        // Ids to remove are collected first because TreeNodeCollection cannot be
                        // changed while it is being enumerated. A node is removed when its id has
                        // no row in the new table.
                        Dictionary<string, string> dic = new Dictionary<string, string>();
                        foreach (TreeNode tn in tree.Nodes)
                        {
                            if (string.IsNullOrEmpty(GetShopInfoByShopId(tn.Name, "店铺编号")))  //数据库存在的店铺信息列表中没有这个店铺
                            {
                                dic.Add(tn.Name, "");
                            }
                        }
                        foreach (KeyValuePair<string, string> kvp in dic)
                        {
                            tree.Nodes.RemoveByKey(kvp.Key);
                        }
                    }
                    else tree.Nodes.Clear();
                    tv.ExpandAll();
                    tv.CheckBoxes = true;
                    #endregion
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 更新tabname  
        /// 存在 返回 true  
        /// 不存在 返回false
        /// </summary>
        /// <param name="name"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        public bool UpdateTabPageName(string name, string text)
        {
            // Tabs are matched by Name (shop id). Only the first match is renamed, and the return
            // value reports whether one was found.
            foreach (TabPage tab in this.tabControl1.TabPages)
            {
                if (tab.Name == name)
                {
                    tab.Text = text;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 判断权限 有返回true  没有返回false
        /// </summary>
        /// <returns></returns>
        private bool GetModuleRight(string RightPost)
        {
            string usrCode = MIDETORConfig.LoginUsr;
            string err;
            // Only logins containing "edb_", in any letter case, are checked. Every other login
            // gets false.
            if (usrCode.ToLower().Contains("edb_"))    //云端用户
            {
                DataSet ds = midetor.Server.WFPWS_DataSource.MIDETOR_SYS_ExeWTSelectSQL("WT_USR_A0220_12", 0, "", usrCode, out err);
                // A non-empty error from the query is shown to the user and counts as no right.
                if (!string.IsNullOrEmpty(err))
                {
                    MessageBox.Show(err);
                    return false;
                }
                DataTable dt = ds.Tables[1];
                if (dt == null || dt.Rows.Count == 0)
                {
                    return false;
                }
                // The right is granted when any row of table 1 has 权限 equal to the code given,
                // compared with ordinal case.
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["权限"].ToString() == RightPost)
                    {
                        return true;
                    }
                }
                return false;
            }
            return false;
        }

        private void Set_sel_Daytime()
        {
            this.tool3_ddl_SelDaytime.Items.Clear();
            // Eight entries, for 0 to 7 days back, replace the designer's items. Each ends in a
            // yyyy/MM/dd date, which ExecuteChangeShop slices out. Index 0, today, is selected by
            // default.
            for (int i = 0; i <= 7; i++)
            {
                this.tool3_ddl_SelDaytime.Items.Add(String.Format("{0}日前数据{1:yyyy/MM/dd}", i, DateTime.Today.AddDays(-i)));
            }
            this.tool3_ddl_SelDaytime.SelectedIndex = 0;
        }        
        /// <summary>
        /// bool字典复制
        /// </summary>
        public void CopyDic(Dictionary<string, bool> source, out Dictionary<string, bool> des)
        {
            // A new dictionary with the same pairs is built, so edits to des do not touch source.
            // A null source throws on enumeration.
            des = new Dictionary<string, bool>();
            foreach (KeyValuePair<string, bool> kvp in source)
            {
                des.Add(kvp.Key, kvp.Value);
            }
        }
        /// <summary>
        /// 插入或修改键值 （键存在修改无则插入。修改无则直接修改 插入空dic直接赋值）
        /// </summary>
        private void InsertOrModifyDic<T>(IDictionary<string, T> dic, string key, T value)
        {
            if (dic == null)
                dic = new Dictionary<string, T>();
            // The value for an existing key is overwritten and a missing key is added, so a
            // duplicate key never throws.
            if (dic.ContainsKey(key))
                dic[key] = value;
            else
                dic.Add(key, value);
        }
        /// <summary>
        /// 删除键值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dic"></param>
        /// <param name="key"></param>
        private void RemoveKeyFormDic<T>(Dictionary<string, T> dic, string key)
        {
            if (dic == null)
                return;
            // A missing key or null dictionary is ignored.
            if (dic.ContainsKey(key))
                dic.Remove(key);
        }
        /// <summary>
        /// 获取tabpage下的richtextbox文本框
        /// </summary>
        /// <param name="tPage"></param>
        /// <returns></returns>
        private RichTextBox GetControl(TabPage tPage)
        {
            if (tPage == null)
                return null;
            // The first RichTextBox directly on the page is returned, or null if there is none.
            // Nested controls are not searched.
            foreach (Control c in tPage.Controls)
            {
                if (c is RichTextBox)
                    return c as RichTextBox;
            }
            return null;
        }
        /// <summary>
        /// 根据配置表中的shopId 获取表中指定colName的值
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="columnName"></param>
        /// <returns></returns>
        private string GetShopInfoByShopId(string shopId, string columnName)
        {
            if (dt_ShopInfo != null)
            {
                // Single quotes in the id are doubled so the id stays a valid DataTable.Select
                // literal. For example a'b becomes 'a''b'. Only the first matching row is read,
                // and a missing table or row gives "".
                DataRow[] drs = dt_ShopInfo.Select(string.Format("店铺编号='{0}'", (shopId ?? "").Replace("'", "''")));
                if (drs.Length > 0)
                    return drs[0][columnName].ToString();
            }
            return "";
        }

        #endregion
        #region treeView菜单事件
        /// <summary>
        /// 刷新店铺信息
        /// </summary>
        private void 刷新店铺信息ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reloading runs on a BackgroundWorker so the UI stays responsive. SetShopInfo
            // marshals the tree update back to the UI thread.
            System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();
            worker.DoWork += new System.ComponentModel.DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerAsync();
        }
        private void worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Besides the menu, GetJDOauth calls this directly on the UI thread with null
            // arguments, and then the reload runs synchronously.
            DAL.ClientTrade ctDal = new bririTra.DAL.ClientTrade();
            //获取店铺信息
            SetShopInfo(ctDal.GetShopInfo());
        }
        #endregion

        #region 设计器帮助
        /// <summary>
        /// The components container holds only the context menu. The other controls are disposed
        /// through the form's control tree in base.Dispose.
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
        /// Designer layout: the tree fills the left split panel, and the toolbar and tab control
        /// fill the right one. The daytime items set here are replaced in Load by Set_sel_Daytime.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel_Bottom = new System.Windows.Forms.Panel();
            this.deF_SplitContainer1 = new bririTra.DEF_Control.DEF_SplitContainer();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.刷新店铺信息ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1 = new bririTra.DEF_Control.DEF_TabControl();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel10 = new System.Windows.Forms.ToolStripLabel();
            this.tool3_ddl_TimeSplit = new System.Windows.Forms.ToolStripComboBox();
            this.tool3_ddl_SelDaytime = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tool3_btn_LoadOrder = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tool3_lb_ShowMsg = new System.Windows.Forms.ToolStripLabel();
            this.ShopInfo_TV = new bririTra.DEF_Control.DEF_TreeView();
            this.panel_Bottom.SuspendLayout();
            this.deF_SplitContainer1.Panel1.SuspendLayout();
            this.deF_SplitContainer1.Panel2.SuspendLayout();
            this.deF_SplitContainer1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.deF_SplitContainer1);
            this.panel_Bottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Bottom.Location = new System.Drawing.Point(0, 0);
            this.panel_Bottom.Name = "panel_Bottom";
            this.panel_Bottom.Size = new System.Drawing.Size(948, 418);
            this.panel_Bottom.TabIndex = 0;
            // 
            // deF_SplitContainer1
            // 
            this.deF_SplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deF_SplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.deF_SplitContainer1.Name = "deF_SplitContainer1";
            // 
            // deF_SplitContainer1.Panel1
            // 
            this.deF_SplitContainer1.Panel1.Controls.Add(this.ShopInfo_TV);
            // 
            // deF_SplitContainer1.Panel2
            // 
            this.deF_SplitContainer1.Panel2.Controls.Add(this.tabControl1);
            this.deF_SplitContainer1.Panel2.Controls.Add(this.toolStrip3);
            this.deF_SplitContainer1.Size = new System.Drawing.Size(948, 418);
            this.deF_SplitContainer1.SplitterDistance = 152;
            this.deF_SplitContainer1.TabIndex = 0;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.刷新店铺信息ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(153, 48);
            // 
            // 刷新店铺信息ToolStripMenuItem
            // 
            this.刷新店铺信息ToolStripMenuItem.Name = "刷新店铺信息ToolStripMenuItem";
            this.刷新店铺信息ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.刷新店铺信息ToolStripMenuItem.Text = "刷新店铺信息";
            this.刷新店铺信息ToolStripMenuItem.Click += new System.EventHandler(this.刷新店铺信息ToolStripMenuItem_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 25);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(792, 393);
            this.tabControl1.TabIndex = 6;
            // 
            // toolStrip3
            // 
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel10,
            this.tool3_ddl_TimeSplit,
            this.tool3_ddl_SelDaytime,
            this.toolStripSeparator3,
            this.tool3_btn_LoadOrder,
            this.toolStripSeparator4,
            this.tool3_lb_ShowMsg});
            this.toolStrip3.Location = new System.Drawing.Point(0, 0);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(792, 25);
            this.toolStrip3.TabIndex = 5;
            this.toolStrip3.Text = "toolStrip1";
            // 
            // toolStripLabel10
            // 
            this.toolStripLabel10.Name = "toolStripLabel10";
            this.toolStripLabel10.Size = new System.Drawing.Size(67, 22);
            this.toolStripLabel10.Text = "间隔:(分钟)";
            // 
            // tool3_ddl_TimeSplit
            // 
            this.tool3_ddl_TimeSplit.Items.AddRange(new object[] {
            "8",
            "9",
            "10",
            "12",
            "15",
            "18",
            "20",
            "25",
            "30"});
            this.tool3_ddl_TimeSplit.Name = "tool3_ddl_TimeSplit";
            this.tool3_ddl_TimeSplit.Size = new System.Drawing.Size(75, 25);
            this.tool3_ddl_TimeSplit.Text = "18";
            // 
            // tool3_ddl_SelDaytime
            // 
            this.tool3_ddl_SelDaytime.Items.AddRange(new object[] {
            "0日(今日)",
            "1日前数据",
            "2日前数据",
            "3日前数据",
            "4日前数据",
            "5日前数据",
            "6日前数据",
            "7日前数据"});
            this.tool3_ddl_SelDaytime.Name = "tool3_ddl_SelDaytime";
            this.tool3_ddl_SelDaytime.Size = new System.Drawing.Size(140, 25);
            this.tool3_ddl_SelDaytime.Text = "0日(今日)";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tool3_btn_LoadOrder
            // 
            this.tool3_btn_LoadOrder.Image = global::bririTra.Properties.Resources.execute;
            this.tool3_btn_LoadOrder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool3_btn_LoadOrder.Name = "tool3_btn_LoadOrder";
            this.tool3_btn_LoadOrder.Size = new System.Drawing.Size(76, 22);
            this.tool3_btn_LoadOrder.Text = "同步订单";
            this.tool3_btn_LoadOrder.Click += new System.EventHandler(this.tool3_btn_LoadOrder_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tool3_lb_ShowMsg
            // 
            this.tool3_lb_ShowMsg.ForeColor = System.Drawing.Color.Red;
            this.tool3_lb_ShowMsg.Name = "tool3_lb_ShowMsg";
            this.tool3_lb_ShowMsg.Size = new System.Drawing.Size(0, 22);
            // 
            // ShopInfo_TV
            // 
            this.ShopInfo_TV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ShopInfo_TV.Location = new System.Drawing.Point(0, 0);
            this.ShopInfo_TV.Name = "ShopInfo_TV";
            this.ShopInfo_TV.Size = new System.Drawing.Size(152, 418);
            this.ShopInfo_TV.TabIndex = 0;
            // 
            // GetOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(948, 418);
            this.Controls.Add(this.panel_Bottom);
            this.Name = "GetOrder";
            this.Text = "GetOrder";
            this.Load += new System.EventHandler(this.GetOrder_Load);
            this.panel_Bottom.ResumeLayout(false);
            this.deF_SplitContainer1.Panel1.ResumeLayout(false);
            this.deF_SplitContainer1.Panel2.ResumeLayout(false);
            this.deF_SplitContainer1.Panel2.PerformLayout();
            this.deF_SplitContainer1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
