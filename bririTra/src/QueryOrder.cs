/*
 * Lets a user pick one shop from a check-box tree, enter a buyer ID or an order number, and search
 * that shop's orders on a background worker, showing orders and their line items in two grids.
 * When "直接导入" is on, the worker also writes the results through ClientTrade and reports each step
 * in the message box. dt_ShopInfo is shared state: SetShopInfo fills it and the tree, and
 * GetShopInfoByShopId reads it to turn a tree node back into shop data. SetShopInfo,
 * SetProgressMsg and SetControlValue marshal themselves onto the UI thread with Invoke, so worker
 * code calls them directly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using bririTra.BLL;
using bririTra.DEF_Control;
using DortaRo;
using bririTra.DAL;
using WFPCSBase;
using System.ComponentModel;

namespace bririTra
{
    public partial class QueryOrder : Form
    {
        #region 控件属性、代理、变量
        //客服查单
        DataTable dt_ShopInfo;
        /// <summary>
        /// Default views of the latest search's order and item tables, assigned on the worker
        /// thread; the order grid is bound to a state-converted copy instead of this view.
        /// </summary>
        DataView tool1_dv_trade;
        DataView tool1_dv_tradeInfo;
        #endregion

        #region 窗口(窗体)方法

        /// <summary>
        /// Only reachable through the public constructor's this() call, so a shop DataSet is always
        /// supplied.
        /// </summary>
        private QueryOrder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The tree is filled before the AfterSelect and AfterCheck handlers are attached.
        /// </summary>
        public QueryOrder(DataSet ds): this()
        {
            //加载tv
            TV_ShopInfo.ReadSelectedInfo();
            SetShopInfo(ds);

            //添加事件
            TV_ShopInfo.AfterSelect +=new TreeViewEventHandler(tv_AfterSelect);
            TV_ShopInfo.AfterCheck += new TreeViewEventHandler(tv_AfterCheck);
            
        }

        private delegate void SetShopInfoEventHandler(DataSet ds);
        /// <summary>
        /// Merges shop rows into the root's children, keyed by 店铺编号: known keys get their text
        /// updated, new keys become nodes, and nodes whose key is no longer in the table are
        /// removed. For example, a tree holding A and B given rows for B and C ends up with B
        /// (renamed) and C. A null set, or one with fewer than two tables, clears every shop node.
        /// The refresh menu calls this from a worker thread, hence the Invoke branch.
        /// </summary>
        private void SetShopInfo(DataSet ds)
        {
            if (this.InvokeRequired)
            {
                SetShopInfoEventHandler ev = new SetShopInfoEventHandler(SetShopInfo);
                this.Invoke(ev,new object[]{ds});
            }
            else
            {
                TreeView tv = TV_ShopInfo;
                // The root is created once; later refreshes reuse Nodes[0].
                if (tv.Nodes.Count == 0)
                {
                    TreeNode noderoot = new TreeNode("店铺信息");
                    noderoot.Name = "店铺信息";
                    tv.Nodes.Add(noderoot);
                }
                TreeNode rootNode=tv.Nodes[0];
                // Shop rows come from table 1, not table 0.
                if (ds != null && ds.Tables.Count > 1)
                {
                    dt_ShopInfo = ds.Tables[1];
                    foreach (DataRow dr in dt_ShopInfo.Rows)
                    {
                        string key = dr["店铺编号"].ToString();
                        string text = dr["平台店铺名称"].ToString();
                        if (rootNode.Nodes.ContainsKey(key))
                        {
                            rootNode.Nodes[key].Text = text;
                        }
                        else
                        {
                            TreeNode ndTmp = new TreeNode();
                            ndTmp.Name = key;
                            ndTmp.Text = text;
                            rootNode.Nodes.Add(ndTmp);
                        }
                    }
                    // Stale keys are collected first, because removing nodes inside the foreach
                    // would change the collection being enumerated.
                    Dictionary<string, string> dicId = new Dictionary<string, string>();
                    foreach (TreeNode node in rootNode.Nodes)
                    {
                        // An empty result means no row has this key, since the lookup returns ""
                        // for a missing row.
                        if (string.IsNullOrEmpty(GetShopInfoByShopId(node.Name, "店铺编号")))
                        {
                            dicId.Add(node.Name, "");
                        }
                    }
                    foreach (KeyValuePair<string, string> kv in dicId)
                    {
                        rootNode.Nodes.RemoveByKey(kv.Key);
                    }

                }
                else
                {
                    rootNode.Nodes.Clear();
                }
                tv.ExpandAll();
                tv.CheckBoxes = true;
            }
        }
        #endregion

        #region 店铺信息TreeView

        /// <summary>
        /// Keeps at most one shop checked: checking a child unchecks its siblings. Unchecking them
        /// fires this handler again with Checked false, which does nothing, so there is no
        /// recursion. The root has no parent and is unaffected.
        /// </summary>
        private void tv_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Parent != null && e.Node.Checked)
            {
                foreach (TreeNode node in e.Node.Parent.Nodes)
                {
                    if (e.Node != node)
                        node.Checked = false;
                }
            }
        }
        /// <summary>
        /// Selecting a node toggles its check box, so a click on the text acts like a click on the
        /// box and then runs tv_AfterCheck.
        /// </summary>
        private void tv_AfterSelect(object sender, TreeViewEventArgs e)
        {
            e.Node.Checked = !e.Node.Checked;
        }
        /// <summary>
        /// Returns the requested column of the first row whose 店铺编号 matches, or "" when there is no
        /// table or no match. Single quotes are doubled so the filter stays valid, e.g. O'Neil
        /// becomes 'O''Neil'.
        /// </summary>
        private string GetShopInfoByShopId(string shopId, string getColumn)
        {
            if (dt_ShopInfo != null)
            {
                DataRow[] drs = dt_ShopInfo.Select(string.Format("店铺编号='{0}'", shopId == null ? null : shopId.Replace("'", "''")));
                if (drs != null && drs.Length>0)
                {
                    return drs[0][getColumn].ToString();
                }
            }
            return "";
        }

        #endregion

        
        #region  客服查单

        #region 事件
        /// <summary>
        /// CheckOnClick has already flipped Checked before Click fires, so the icon shows the new
        /// state.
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
        /// Uses the first checked shop under the root and returns silently if none is checked. At
        /// least one of buyer ID and order number must be filled in.
        /// </summary>
        private void tool1_btn_Search_Click(object sender, EventArgs e)
        {
            try
            {
                //选中节点
                TreeNode nodeSelected=null;
                if (TV_ShopInfo.Nodes.Count > 0)
                {
                    foreach (TreeNode node in TV_ShopInfo.Nodes[0].Nodes)
                    {
                        if (node.Checked)
                        {
                            nodeSelected = node;
                            break;
                        }
                    }
                }
                if(nodeSelected==null)return;

                ShopInfo shopinfo = BaseClass.ShopInfoParse(GetShopInfoByShopId(nodeSelected.Name,"代码"));
                string sellerId = nodeSelected.Text;
                //检测数据;
                if (tool1_txt_seller_nick.Text == "" && tool1_txt_tid.Text == "")
                {
                    MessageBox.Show("请填写查询条件");
                    return;
                }
                string tid = tool1_txt_tid.Text;
                string buyer_nick = tool1_txt_seller_nick.Text;
                using (BackgroundWorker bgWorker_SearchTrade = new BackgroundWorker())
                {
                    if (!bgWorker_SearchTrade.IsBusy)
                    {
                        // The credential check runs before the button is disabled, so a failure
                        // leaves the button usable.
                        if (!CheckRightShopInfo(shopinfo)) return;
                        SetProgressMsg("客户查单开始...");
                        tool1_btn_Search.Enabled = false;
                        tool1_btn_Search.Text = "搜索中...";
                        bgWorker_SearchTrade.DoWork += new DoWorkEventHandler(tool1_bgWorder_SearchTrade_DoWork);
                        bgWorker_SearchTrade.RunWorkerCompleted += new RunWorkerCompletedEventHandler(tool1_bgWorder_SearchTrade_RunWorkerCompleted);
                        // The array order (shop, buyer nick, order id) must match the indices
                        // DoWork unpacks.
                        bgWorker_SearchTrade.RunWorkerAsync(new object[] { shopinfo, buyer_nick, tid });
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
        /// Re-enables the search button after DoWork returns, whether it succeeded or logged an
        /// error.
        /// </summary>
        private void tool1_bgWorder_SearchTrade_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            SetProgressMsg("客服查单完成");
            tool1_btn_Search.Enabled = true;
            tool1_btn_Search.Text = "搜索";
        }

        /// <summary>
        /// Runs on the worker thread and reaches the UI only through SetProgressMsg and
        /// SetControlValue. One checkCode is shared by GetTradeClient and TradeWrite for this
        /// search.
        /// </summary>
        private void tool1_bgWorder_SearchTrade_DoWork(object sender, DoWorkEventArgs e)
        {

            try
            {
                string checkCode = DortaRo.Common.Md5.getGUID();
                Trade Trade = new Trade();
                Trade.onProgressMsg += new DownInfoHandler.ProgressMsg(SetProgressMsg);
                ClientTrade ct = new ClientTrade();

                object[] args = (object[])e.Argument;
                ShopInfo shopinfo = (ShopInfo)args[0];
                string buyer_nick = args[1].ToString();
                string tid = args[2].ToString();

                DataSet ds = Trade.GetTradeClient(shopinfo, checkCode, tid, buyer_nick);
                // Both tables are required: orders in table 0, items in table 1.
                if (ds != null&&ds.Tables.Count>1)
                {

                    tool1_dv_trade  = ds.Tables[0].DefaultView;
                    tool1_dv_tradeInfo = ds.Tables[1].DefaultView;
                    // The status conversion works on a copy, so table 0 in ds stays unchanged for
                    // the import below.
                    SetControlValue(tool1_gridview_trade, TradeState.ConvertDTState(ds.Tables[0].Copy(), "订单状态", shopinfo.Platform));
                    SetControlValue(tool1_gridview_tradeinfo, ds.Tables[1]);
                }
                //需要导入
                if (ds != null && tool1_btn_IsImport.Checked)
                {
                    SetProgressMsg("正在将数据导入到数据库，请稍等...");
                    ds = ct.TradeWrite(ds, shopinfo.Platform, shopinfo.Code, checkCode);
                    if (!string.IsNullOrEmpty(ct.err))
                    {
                        SetProgressMsg(ct.err);
                    }
                    else
                    {
                        //查看订单写入情况
                        if (ds != null && ds.Tables.Count > 1)
                        {
                            // Table 0 is skipped; the first cell of each later table is logged.
                            // With three tables, the messages come from tables 1 and 2.
                            for (int i = 1; i < ds.Tables.Count; i++)
                            {
                                SetProgressMsg(ds.Tables[i].Rows[0][0].ToString());
                            }
                        }
                    }
                    // TradeToBusiness is called whether or not TradeWrite reported an error.
                    ds = ct.TradeToBusiness();
                    if (!string.IsNullOrEmpty(ct.err))
                    {
                        SetProgressMsg(ct.err);
                    }
                    else
                    {
                        // Table 0 is the server's header; the message is in table 1.
                        if (ds!=null&&ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0)
                        {
                            SetProgressMsg(ds.Tables[1].Rows[0][0].ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged instead of rethrown, so the completed handler always runs
                // without error information.
                SetProgressMsg("Error:"+ex.Message);
            }
        }
        #endregion

        #region 非组件方法
        /// <summary>
        /// Both Key1 and Key2 must be non-empty before a search may start.
        /// </summary>
        private bool CheckRightShopInfo(ShopInfo shopinfo)
        {
            if (string.IsNullOrEmpty(shopinfo.Key1) || string.IsNullOrEmpty(shopinfo.Key2))
            {
                MessageBox.Show("授权码为空!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 显示日志信息
        /// </summary>
        /// <param name="msg"></param>
        delegate void SetMsgEventHandler(string msg);
        /// <summary>
        /// Prepends a timestamped line, so the newest message is on top. Invoke blocks the worker
        /// until the UI thread has written the text.
        /// </summary>
        private void SetProgressMsg(string msg)
        {
            if (this.InvokeRequired)
            {
                SetMsgEventHandler ev = new SetMsgEventHandler(SetProgressMsg);
                this.Invoke(ev, new object[] { msg });
            }
            else
            {
                try
                {
                    com_richTB_Mess.Text = DateTime.Now.ToString("[yyyy-MM-dd HH:mm:ss]")+ msg + "\r\n" + com_richTB_Mess.Text;
                }
                catch
                { }
            }
        }

        delegate void SetControlValueEventHandler(Control c, object obj);
        private void SetControlValue(Control c, object obj)
        {
            if (this.InvokeRequired)
            {
                SetControlValueEventHandler ev = new SetControlValueEventHandler(SetControlValue);
                this.Invoke(ev, new object[] {c, obj });
            }
            else
            {
                try
                {
                    // Types are matched exactly, so a control whose type is none of the three
                    // listed is left untouched. Any exception during assignment is swallowed.
                    if (c.GetType() == typeof(TextBox))
                    {
                        ((TextBox)c).Text = obj.ToString();
                    }
                    else if (c.GetType() == typeof(DataGridView))
                    {
                        ((DataGridView)c).DataSource = obj;
                    }
                    else if (c.GetType() == typeof(DEF_DataGridView))
                    {
                        ((DEF_DataGridView)c).DataSource = obj;
                    }
                }
                catch
                {

                }
            }
        }

        private void 清空ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            com_richTB_Mess.Text = "";
        }
        #endregion
        #endregion

        #region 窗体方法

        /// <summary>
        /// Loads each grid's saved layout and routes the shared download handler's messages into
        /// this form's log. Shown is hooked here so splitter distances are applied once the form is
        /// visible.
        /// </summary>
        private void QueryOrder_Load(object sender, EventArgs e)
        {
            tool1_gridview_trade.LoadConfig();
            tool1_gridview_tradeinfo.LoadConfig();
            DownInfoHandler downHelper = new DownInfoHandler();
            downHelper.onProgressMsg += new DownInfoHandler.ProgressMsg(SetProgressMsg);
            EdbDataCheck.downInfoHandler = downHelper;

            this.Shown += new EventHandler(QueryOrder_Shown);
        }

        private void QueryOrder_Shown(object sender, EventArgs e)
        {
            DEF_SplitContainer.SetDistance(this);
        }

        /// <summary>
        /// The fetch runs on a background worker with no completion handler; SetShopInfo then
        /// marshals the tree update back to the UI thread.
        /// </summary>
        private void 刷新店铺信息ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //获取新店铺信息
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerAsync();
        }

        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            ClientTrade ct = new ClientTrade();
            SetShopInfo(ct.GetShopInfo());
        }
        #endregion

    }
}
