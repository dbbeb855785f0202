/*
 * Lists shops in a checkable tree and runs one background delivery thread per checked shop.
 * SetShopInfo builds the tree from the DataSet's second table and keeps that table in dt_ShopInfo,
 * which GetShopInfoByShopId queries for tab titles and worker arguments. The load button compares
 * the tree's checks with BLL.OPDelivery.ExecShopList, asks before stopping shops, then
 * ExecuteChangeShop writes the new flags back and starts threads for shops being switched on.
 * Worker events come back through Invoke-marshalled handlers that log to a per-shop RichTextBox,
 * recolor tab headers and set tree checks. whileExecDic holds shops checked but not yet started,
 * shown in the button's tooltip.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Threading;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Data;
using System.Collections;
using System.Data.OleDb;

namespace bririTra
{
    public partial class Delivery : Form
    {
        //正在执行的店铺
        Dictionary<string, string> whileExecDic = new Dictionary<string, string>();
        /// <summary>
        /// Interval in minutes, copied into each ExecInfo when its thread starts, so later edits
        /// only affect threads started afterwards; 18 matches the combo box's initial text.
        /// </summary>
        private int TimerAutoUpOrder = 18;

        /// <summary>
        /// Only builds the controls; callers must use the DataSet overload so the shop table is
        /// loaded.
        /// </summary>
        private Delivery()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The tree and dt_ShopInfo are filled before BLL.OPDelivery.Init runs, so the shop table
        /// is ready before any button click.
        /// </summary>
        public Delivery(DataSet ds)
            : this()
        {
            //店铺信息
            this.SetShopInfo(ds);

            BLL.OPDelivery.Init();

        }

        #region 更改指定控件值
        private delegate void SetShopInfoEventHandler(DataSet ds);
        /// <summary>
        /// Also called from worker_DoWork on a BackgroundWorker thread, so it re-invokes itself on
        /// the UI thread before touching the tree.
        /// </summary>
        private void SetShopInfo(DataSet ds)
        {
            if (this.InvokeRequired)
            {
                SetShopInfoEventHandler d = new SetShopInfoEventHandler(SetShopInfo);
                this.Invoke(d, ds);
            }
            else
            {
                TreeView tv = ShopInfo_TV;
                TreeNode r;
                // The root is created once and reused afterwards; every other method expects the
                // shop nodes to be children of Nodes[0].
                if (tv.Nodes.Count == 0)
                {
                    TreeNode newNodes = new TreeNode("店铺信息");
                    newNodes.Name = "店铺信息";
                    tv.Nodes.Add(newNodes);
                    r = newNodes;
                }
                else
                {
                    r = tv.Nodes[0];
                }

                // Shop rows come from table index 1; with fewer tables the tree is left as is and
                // dt_ShopInfo keeps its previous value.
                if (ds != null && ds.Tables.Count > 1)
                {
                    dt_ShopInfo = ds.Tables[1];
                    foreach (DataRow dr in dt_ShopInfo.Rows)
                    {
                        string id = dr["店铺编号"].ToString();
                        string txt = dr["平台店铺名称"].ToString();
                        // Nodes are keyed by shop ID, so a refresh renames an existing node and
                        // keeps its checked state instead of adding a duplicate.
                        if (r.Nodes.ContainsKey(id))
                        {
                            r.Nodes[id].Text = txt;
                        }
                        else
                        {
                            TreeNode tn = new TreeNode();
                            tn.Name = id;
                            tn.Text = txt;
                            r.Nodes.Add(tn);
                        }

                    }
                    // Keys to delete are gathered first because removing nodes inside the foreach
                    // over r.Nodes would break the enumeration. Example: old nodes A,B and new
                    // rows A,C give A renamed, C added, B removed, since the lookup for B returns
                    // "".
                    Dictionary<string, string> children = new Dictionary<string, string>();
                    foreach (TreeNode t in r.Nodes)
                    {
                        if (string.IsNullOrEmpty(GetShopInfoByShopId(t.Name,"店铺编号")))
                        {
                            children.Add(t.Name, "");
                        }
                    }
                    foreach (var child in children)
                    {
                        r.Nodes.RemoveByKey(child.Key);
                    }
                }
                ShopInfo_TV.ExpandAll();
                ShopInfo_TV.CheckBoxes = true;
            }
        }
        #endregion


        #region 字典 赋值 指定Dic key 值的处理
        /// <summary>
        /// Builds a new dictionary with the same entries, so changing the copy leaves the source
        /// untouched.
        /// </summary>
        public void CopyDic(Dictionary<string, bool> source, out Dictionary<string, bool> des)
        {
            des = new Dictionary<string, bool>();
            foreach (var item in source)
            {
                des.Add(item.Key, item.Value);
            }
        }
        /// <summary>
        /// 用于判断同步操作是否正在执行
        /// </summary>
        /// <param name="shopList"></param>
        /// <param name="key"></param>
        /// <returns>0：shopList为空 或 key不是shopList的键；1：店铺同步功能被关闭；2：店铺功能被开启</returns>
        private int ShopIsExec(IDictionary<string, bool> shopList, string key)
        {
            if (shopList == null || !shopList.ContainsKey(key)) return 0;
            return shopList[key] ? 2 : 1;
        }
        /// <summary>
        /// Adds or overwrites the key; for bool dictionaries this overload is chosen over the
        /// generic one.
        /// </summary>
        private void InsertOrModifyDic(IDictionary<string, bool> dic, string key, bool value)
        {
            if (dic == null) dic = new Dictionary<string, bool>();
            if (dic.ContainsKey(key)) dic[key] = value;
            else dic.Add(key, value);
        }
        #endregion

        #region 获取具体控件
        /// <summary>
        /// Returns the first RichTextBox on the page, or null when the page is null or has none.
        /// </summary>
        private RichTextBox GetControl(TabPage tPage)
        {
            if (tPage == null) return null;
            foreach (Control con in tPage.Controls)
            {
                if (con is RichTextBox)
                {
                    return con as RichTextBox;
                }
            }
            return null;
        }
        #endregion

        #region 根据店铺ID 获取其它相关信息
        DataTable dt_ShopInfo;
        private string GetShopInfoByShopId(string shopId, string columnName)
        {
            if (dt_ShopInfo != null)
            {
                // Single quotes in the ID are doubled so the filter stays one string literal, e.g.
                // O'B becomes 'O''B'; a null ID is searched as empty. Returns "" when no table is
                // loaded or no row matches, which SetShopInfo reads as a shop that has gone.
                DataRow[] drs = dt_ShopInfo.Select("店铺编号='" + (shopId ?? "").Replace("'", "''") + "'");
                if (drs.Length > 0)
                    return drs[0][columnName].ToString();
            }

            return "";
        }
        #endregion

        #region Load区域
        /// <summary>
        /// Events are wired here; setting the splitter distance waits for Shown.
        /// </summary>
        private void Delivery_Load(object sender, EventArgs e)
        {
            ShopInfo_TV.AfterSelect += new TreeViewEventHandler(ShopInfo_TV_AfterSelect);
            ShopInfo_TV.AfterCheck += new TreeViewEventHandler(ShopInfo_TV_AfterCheck);
           
            tool4_ddl_TimeSplit.TextChanged += new EventHandler(tool4_ddl_TimeSplit_TextChanged);

            this.Shown += new EventHandler(Delivery_Shown);
        }
        void Delivery_Shown(object sender, EventArgs e)
        {
            bririTra.DEF_Control.DEF_SplitContainer.SetDistance(this);
        }
        private void tool4_btn_LoadOrder_Click(object sender, EventArgs e)
        {
            // The pending set and its red highlight are cleared because this click applies them.
            whileExecDic.Clear();
            tool4_btn_LoadOrder.ToolTipText = "";
            tool4_btn_LoadOrder.ForeColor = System.Drawing.Color.Black;

            Dictionary<string, bool> currExecShop = BLL.OPDelivery.ExecShopList;
            string ms = "";
            Dictionary<string, bool> nowExecShop;//当前需要执行的列表
            // nowExecShop starts as a copy of the current list and is then adjusted from the tree.
            CopyDic(currExecShop, out nowExecShop);
            if (ShopInfo_TV.Nodes.Count > 0)
            {
                foreach (TreeNode node in ShopInfo_TV.Nodes[0].Nodes)
                {
                    // A running shop (2) that is now unchecked gets false and its name goes into
                    // ms for confirmation; a checked shop that is stopped or unknown (1 or 0) gets
                    // true.
                    if (!node.Checked && ShopIsExec(nowExecShop, node.Name) == 2)
                    {
                        ms += "\r\n" + node.Text;
                        InsertOrModifyDic(nowExecShop, node.Name, false);
                    }
                    if (node.Checked && ShopIsExec(nowExecShop, node.Name) != 2)
                    {
                        InsertOrModifyDic(nowExecShop, node.Name, true);
                    }
                }
                if (!string.IsNullOrEmpty(ms))
                {
                    // Answering No restores every check from the current list and abandons the
                    // whole click, newly checked shops included. Each assignment raises
                    // AfterCheck, which updates whileExecDic and the tooltip.
                    if (MessageBox.Show(string.Format("以下店铺{0}\r\n将在本次同步订单操作结束后停止同步订单操作,确认执行？", ms), "确认执行？", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        foreach (TreeNode node in ShopInfo_TV.Nodes[0].Nodes)
                        {
                            ShopInfo_TV.Nodes[0].Nodes[node.Name].Checked = (ShopIsExec(currExecShop, node.Name) == 2) ? true : false;
                        }
                        return;
                    }
                }

                Dictionary<string, bool> execList;
                // A snapshot taken before ExecuteChangeShop calls SetShopListDic, so its
                // comparisons see the state from before this click.
                CopyDic(currExecShop, out execList);

                this.ExecuteChangeShop(execList, nowExecShop);

            }
        }


        #endregion

        #region 操作说明
        /*
        1.如果操作的节点是父节点 不操作
        2.如果操作的节点是子节点 则是立即状态和操作之前相反

        * 改变节点状态后的操作
        1.节点状态：勾=true 取消勾=false
        2.当前节点执行状态
          1.节点未执行且未操作之前的状态为取消时，若操作后的状态为true 则说明需要执行同步操作，反之则不执行
          2.节点已执行且未操作之前的状态为勾时，若操作后的状态为false 则说明需要停用同步操作，反之则不执行
        3.当前节点停止同步操作的处理
          1.将当前节点排除出：需要执行的节点 即执行节点状态为1 且执行列表的值为false
        */
        #endregion







        #region 停止掉状态发生变化的节点,开启新的操作

        

        private void ShopInfo_TV_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Selecting a shop node toggles its check, which raises AfterCheck; the root is
            // ignored.
            if (e.Node.Parent != null)
                e.Node.Checked = !e.Node.Checked;
        }

        private void ShopInfo_TV_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Only shop nodes are handled; checking the root does nothing.
            if (e.Node.Parent != null)
            {
                SetExecShopTip(e.Node);
            }
        }
        #endregion

        #region 执行前的店铺状态设置

        private void SetExecShopTip(TreeNode node)
        {
            // Unchecking a running shop asks first. No re-checks the node, which re-enters this
            // method and changes nothing. Yes writes false to the BLL list at once.
            if (!node.Checked && BLL.OPDelivery.ShopIsExec(node.Name) == 2)
            {
                if (MessageBox.Show("店铺  [" + node.Text + "]\r\n同步订单功能将在本次同步结束后停止\r\n确认停止？", "确认停止", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    node.Checked = true;
                }
                else
                {
                    BLL.OPDelivery.SetShopListDic(node.Name, false);
                }
            }
            else
            {
                // For shops that are not running, whileExecDic follows the checks: checked adds
                // the shop's display text, unchecked removes it. These entries stay pending until
                // the next button click.
                if (node.Checked == false && BLL.OPDelivery.ShopIsExec(node.Name) != 2)
                {
                    RemoveKeyFormDic(whileExecDic, node.Name);
                }
                else if (node.Checked && BLL.OPDelivery.ShopIsExec(node.Name) != 2)
                {
                    InsertOrModifyDic(whileExecDic, node.Name, node.Text);
                }
            }

            //对控件信息的显示
            tool4_btn_LoadOrder.ToolTipText = "";
            // The button turns red and lists pending shop names in its tooltip while anything is
            // pending, and turns black otherwise.
            if (whileExecDic.Count == 0)
            {
                tool4_btn_LoadOrder.ForeColor = System.Drawing.Color.Black;
            }
            else
            {
                tool4_btn_LoadOrder.ForeColor = System.Drawing.Color.Red;
                foreach (var item in whileExecDic)
                {
                    tool4_btn_LoadOrder.ToolTipText += "\r\n" + item.Value;
                }
            }

        }

        /// <summary>
        /// Generic add-or-overwrite, used with string values for whileExecDic.
        /// </summary>
        private void InsertOrModifyDic<T>(IDictionary<string, T> dic, string key, T value)
        {
            if (dic == null) dic = new Dictionary<string, T>();
            if (dic.ContainsKey(key)) dic[key] = value;
            else dic.Add(key, value);
        }
        /// <summary>
        /// Removes the key if present; a missing key or null dictionary leaves things unchanged.
        /// </summary>
        private void RemoveKeyFormDic<T>(Dictionary<string, T> dic, string key)
        {
            if (dic == null) return;
            if (dic.ContainsKey(key)) dic.Remove(key);
        }
        #endregion

        #region 间隔控制
        void tool4_ddl_TimeSplit_TextChanged(object sender, EventArgs e)
        {
            int i = 1;
            int minSplit = 8;
            // Text that is not a number, or is below 8, becomes 8: "5" and "abc" give 8, "25"
            // stays 25. The value written back is already valid, so running this handler again
            // keeps it.
            if (int.TryParse(tool4_ddl_TimeSplit.Text, out i))
            {
                i = i < minSplit ? minSplit : i;
            }
            else i = minSplit;
            tool4_ddl_TimeSplit.Text = i.ToString();

            TimerAutoUpOrder = i;
        }
        #endregion

        /// <summary>
        /// Writes each shop's new flag to the BLL list, then compares with the old state: on and
        /// previously stopped (1) with no live thread restarts on the existing tab; on and unknown
        /// (0) creates a tab and starts; off and previously running (2) needs nothing more. Other
        /// combinations start nothing.
        /// </summary>
        private void ExecuteChangeShop(IDictionary<string, bool> currExecShop, IDictionary<string, bool> nowExecShop)
        {
            TabControl tControl = tabControl1;
            foreach (var shop in nowExecShop)
            {
                BLL.OPDelivery.SetShopListDic(shop.Key, shop.Value);//执行列表的操作

                if (shop.Value && ShopIsExec(currExecShop, shop.Key) == 1 && !BLL.OPDelivery.ThreadExists(shop.Key))
                {
                    // Tabs are named by shop ID when created below; a missing tab or box gives
                    // null, which delivery_onProgressMsg_Control ignores.
                    TabPage tPage = tControl.TabPages[shop.Key];
                    RichTextBox rText = GetControl(tPage);

                    Thread newThread = new Thread(new ParameterizedThreadStart(ExecDelivery));
                    newThread.Name = shop.Key;
                    Thread tt = newThread;
                    // The thread is registered with the BLL before it starts, so ThreadExists sees
                    // it; IsBackground stops it from keeping the process alive.
                    BLL.OPDelivery.ThreadInsert(tt);
                    tt.IsBackground = true;
                    ExecInfo ei = new ExecInfo()
                
                    {
                        shopId = shop.Key,
                        shopInfo = GetShopInfoByShopId(shop.Key, "代码"),
                        split = TimerAutoUpOrder
                    };
                    // ExecDelivery unpacks this array in the same order: ExecInfo, then
                    // RichTextBox.
                    tt.Start(new object[] { ei, rText });
                }
                else if (shop.Value && ShopIsExec(currExecShop, shop.Key) == 0)
                {
                    //创建新的RichTextBox 和其控制的TabPage
                    TabPage tPage = new TabPage();
                    // Tab and text box take the shop ID as Name so later lookups by ID find them;
                    // the tab title comes from the "店铺名称" column.
                    tPage.Name = shop.Key;
                    tPage.Text = GetShopInfoByShopId(shop.Key, "店铺名称");

                    RichTextBox rText = new RichTextBox();
                    rText.Name = shop.Key;
                    rText.Dock = DockStyle.Fill;
                    rText.Multiline = true;
                    System.Drawing.Font font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular);

                    tPage.Controls.Add(rText);
                    tabControl1.TabPages.Add(tPage);

                    Thread newThread = new Thread(new ParameterizedThreadStart(ExecDelivery));
                    newThread.Name = shop.Key;
                    Thread tt = newThread;
                    BLL.OPDelivery.ThreadInsert(tt);
                    tt.IsBackground = true;
                    ExecInfo ei = new ExecInfo()
                    {
                        shopId = shop.Key,
                        shopInfo = GetShopInfoByShopId(shop.Key, "代码"),
                        split = TimerAutoUpOrder
                    };

                    tt.Start(new object[] { ei, rText });
                }
                else if (!shop.Value && ShopIsExec(currExecShop, shop.Key) == 2)
                {
                    //什么都不做 由于上面的操作 执行列表已经更改 最后一次执行完后就会停止
                }
            }
        }
        #region 执行方法
        /// <summary>
        /// Runs on the worker thread with its own OPDelivery; each handler it subscribes marshals
        /// back to the UI. EdbDataCheck.downInfoHandler is a member on the type and is shared, so
        /// each newly started thread replaces it, though every instance routes to the same logging
        /// method.
        /// </summary>
        private void ExecDelivery(object obj)
        {
            object[] arg = obj as object[];
            ExecInfo ei = (ExecInfo)arg[0];
            RichTextBox rText = arg[1] as RichTextBox;

            BLL.OPDelivery dBll = new BLL.OPDelivery();
            dBll.onProgressMsg_Control += new DownInfoHandler.ProgressMsg_Control(delivery_onProgressMsg_Control);
            dBll.OnSetTreeView += new bririTra.BLL.OPDelivery.SetTreeViewEventHandler(delivery_OnSetTreeView);
            dBll.OnSetTabPage += new bririTra.BLL.OPDelivery.SetTabPageEventHandler(Delivery_OnSetTabPage);

            DownInfoHandler downInfoHandler = new DownInfoHandler();
            downInfoHandler.onProgressMsg_Control += new DownInfoHandler.ProgressMsg_Control(delivery_onProgressMsg_Control);
            DortaRo.EdbDataCheck.downInfoHandler = downInfoHandler;
            dBll.rText = rText;
            dBll.Execute(ei.shopInfo, ei.split);
        }

        /// <summary>
        /// Colors the shop's tab red on error and black otherwise; an unknown ID changes nothing.
        /// Refresh redraws the headers with the new color.
        /// </summary>
        void Delivery_OnSetTabPage(string shopId, bool isErr)
        {
            if (this.InvokeRequired)
            {
                BLL.OPDelivery.SetTabPageEventHandler d = new BLL.OPDelivery.SetTabPageEventHandler(Delivery_OnSetTabPage);
                this.Invoke(d, shopId, isErr);
            }
            else
            {
                TabPage tp = null;
                foreach (TabPage t in tabControl1.TabPages)
                    if (t.Name == shopId)
                    {
                        tp = t;
                        break;
                    }
                if (tp != null)
                {
                    tp.ForeColor = isErr ? System.Drawing.Color.Red : System.Drawing.Color.Black;
                    tabControl1.Refresh();
                }
            }
        }
        /// <summary>
        /// Prepends a timestamped line so the newest message is on top; a null box is skipped and
        /// exceptions are swallowed.
        /// </summary>
        private void delivery_onProgressMsg_Control(RichTextBox txt, string msg)
        {
            if (this.InvokeRequired)
            {
                DownInfoHandler.ProgressMsg_Control d = new DownInfoHandler.ProgressMsg_Control(delivery_onProgressMsg_Control);
                this.Invoke(d, txt, msg);
            }
            else
            {
                try
                {
                    if (txt != null)
                        txt.Text = string.Format("[{0}]{1}\r\n{2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), msg, txt.Text);
                }
                catch { }
            }
        }
        /// <summary>
        /// Setting Checked raises AfterCheck, so SetExecShopTip runs and may prompt if a shop still
        /// flagged as running is unchecked. An unknown ID throws inside the try and is ignored.
        /// </summary>
        void delivery_OnSetTreeView(string shopId, bool isExecu)
        {
            if (this.InvokeRequired)
            {
                BLL.OPDelivery.SetTreeViewEventHandler d = new bririTra.BLL.OPDelivery.SetTreeViewEventHandler(delivery_OnSetTreeView);
                this.Invoke(d, shopId, isExecu);
            }
            else
            {
                try
                {
                    ShopInfo_TV.Nodes[0].Nodes[shopId].Checked = isExecu;
                }
                catch { }
            }
        }
        #endregion

        private void 刷新店铺信息ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The shop query runs on a BackgroundWorker thread so the form stays responsive;
            // SetShopInfo marshals the update back.
            System.ComponentModel.BackgroundWorker bgWorker = new System.ComponentModel.BackgroundWorker();
            bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(worker_DoWork);
            bgWorker.RunWorkerAsync();
        }
        void worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            bririTra.DAL.ClientTrade dal = new bririTra.DAL.ClientTrade();
            SetShopInfo(dal.GetShopInfo());
        }

    }
}
