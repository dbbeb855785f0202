/*
 * Loads print templates and parameter settings on a background thread, fills two template
 * drop-downs, runs order searches through the embedded query control and shows the results in the
 * order grid. On Shown, SelectExpressList_Thernd starts a thread that fetches a DataSet, stores it
 * in the static VelteLioPrintQueryUserControl.dsDefaultTemplate, and posts UI updates back through
 * the reused SetValue delegate with BeginInvoke. The combo fillers read that same static DataSet
 * when they pick a default entry. Query clicks call SelectOrderList, which asks the server with
 * UCQuery.strParm or wraps a supplied table, and then CalculateGridViewColumnStyle fixes up the
 * columns. The form refuses to close while blnPrinting is true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using TALVENO.Helper;
using QualeNo.Server.BLL;
namespace QualeNo
{
    /// <summary>
    /// 打印窗口
    /// </summary>
    public partial class PrintMainForm : DevExpress.XtraEditors.XtraForm
    {
        private string wkname = "";
        private string wkjc = "";
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarButtonItem barBtnIntoSingleNumber;
        private DevExpress.XtraBars.BarEditItem barEditItemPrintType;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barBtnPrintToExcel;
        private DevExpress.XtraBars.BarButtonItem barBtnToOtherPrint;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem8;
        private DevExpress.XtraBars.BarButtonItem barButtonItem9;
        private DevExpress.XtraBars.BarButtonItem barButtonItem10;
        private DevExpress.XtraBars.BarButtonItem barButtonItem11;
        private DevExpress.XtraBars.BarButtonItem barButtonItem12;
        private DevExpress.XtraBars.BarCheckItem barCheckItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl2;
        private DevExpress.XtraGrid.GridControl grdOrderList;
        private DevExpress.XtraGrid.Views.Grid.GridView grdwList;
        private DevExpress.XtraBars.BarSubItem barSubItem4;
        private DevExpress.XtraBars.BarButtonItem barBtnCanceltheprint;
        private DevExpress.XtraBars.BarButtonItem barButtonItem15;
        private DevExpress.XtraBars.BarButtonItem barButtonItem16;
        private DevExpress.XtraBars.BarButtonItem barBtnTemplateSettings;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraEditors.SimpleButton btnSaveMemo;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraEditors.MemoEdit txtMemoNew;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.MemoEdit txtMemoHis;
        private DevExpress.XtraEditors.TextEdit txtBuyerId;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraGrid.GridControl grdOrderDetail;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraGrid.GridControl grdPrintLogList;
        private DevExpress.XtraGrid.Views.Grid.GridView grvPrintLogList;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private DevExpress.XtraGrid.GridControl grdSummaryList;
        private DevExpress.XtraGrid.Views.Grid.GridView grvSummaryList;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage5;
        private DevExpress.XtraEditors.SimpleButton simpleButton6;
        private DevExpress.XtraGrid.GridControl grdSecondarysortingList;
        private DevExpress.XtraGrid.Views.Grid.GridView grvSecondarysortingList;
        private DevExpress.XtraGrid.Views.Grid.GridView grdwDetail;
        private VelteLioPrintQueryUserControl UCQuery;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ricIsPrint;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ricCheck;
        private DevExpress.XtraBars.BarCheckItem barChkPrintPre;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private DevExpress.XtraBars.BarButtonItem barBtnSelect;
        private DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar repositoryItemMarqueeProgressBar1;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.Repository.RepositoryItemFontEdit repositoryItemFontEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit2;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox3;
        private DevExpress.XtraBars.BarEditItem barEditItem2;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox4;
        private DevExpress.XtraBars.BarButtonItem btnRemarkPrint;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 隐藏图标ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 隐藏文字ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 只显示工具栏文字ToolStripMenuItem;
        private DevExpress.XtraBars.BarButtonItem barBtnGenerateNumber;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private System.Windows.Forms.ToolStripMenuItem 订单打印手工升级ToolStripMenuItem;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox txtBuyers;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtCustomers;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem barBtnExpressasingle;
        private DevExpress.XtraBars.BarCheckItem barCheckItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem14;
        private DevExpress.XtraBars.BarButtonItem barButtonItem13;
        private System.Windows.Forms.ToolStripMenuItem 导出ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 导出成ExcelToolStripMenuItem;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem17;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem18;
        private DevExpress.XtraBars.BarButtonItem barBtnSelect1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem19;
        private DevExpress.XtraBars.BarButtonItem barBtnGenerateNumber1;
        private DevExpress.XtraBars.BarButtonItem barBtnIntoSingleNumber1;
        private DevExpress.XtraBars.Alerter.AlertControl alertControl1;
        /// <summary>
        /// 是否正在打印
        /// </summary>
        private bool blnPrinting = false;
        private bool isok = false;
        private Dictionary<string, string> MyParamters = new Dictionary<string, string>();
        /// <summary>
        /// 判断是否已经操作过打印动作
        /// </summary>
        private bool isPrintPreview = false;
        private string orderNum = "";

        private string ExpressNum = "";
        /// <summary>
        /// 绑定主订单列表，默认为-1
        /// </summary>
        private int SelectRowsNum = -1;
        /// <summary>
        /// Set once the saved column layout has been applied to grdwList, so
        /// CalculateGridViewColumnStyle restores it only on the first population and later searches
        /// keep whatever layout the user has since changed.
        /// </summary>
        private bool blnLoadColumnStyle = false;
        private bool blnLoadDetailColumnStyle = false;
        /// <summary>
        /// Path of LocalConfig.xml under the configured directory; UCQuery reads it on Shown and
        /// writes it after every query click.
        /// </summary>
        private string strXml = Config.GetConfigPathByConfig()+"\\LocalConfig.xml";
        /// <summary>
        /// 界面
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView Mygridview = null;
        /// <summary>
        /// Reused for every marshalled UI call. Each BeginInvoke is given the delegate assigned
        /// immediately before it, and a queued call keeps the instance it was given, so reassigning
        /// this field afterwards does not change calls that are already queued.
        /// </summary>
        private SetValue setValue = null;
        private string ColumnFieldName = "";
        private DevExpress.XtraGrid.Views.Grid.GridView drvMouseClick = null;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="objname">仓库名称</param>
        /// <param name="objjc">仓库简称</param>
        public PrintMainForm(string objname, string objjc)
        {
            InitializeComponent();
            wkname = objname;
            wkjc = objjc;
            TALVENO.Helper.ZendazoPublic.SetFormICO(this);
        }
        public PrintMainForm()
        {
            TALVENO.Helper.ZendazoPublic.SetFormICO(this);
        }
        /// <summary>
        /// 更新快递公司下拉菜单
        /// </summary>
        /// <param name="list"></param>
        private void AddExpressTemplateList(object list)
        {
            ((DevExpress.XtraEditors.Repository.RepositoryItemComboBox)barEditItem2.Edit).Items.Clear();
            // The argument arrives as object because it travels through SetValue and BeginInvoke;
            // anything other than a List<string> throws InvalidCastException here.
            List<string> templates = (List<string>)list;
            for (int i = 0; i < templates.Count; i++)
            {
                ((DevExpress.XtraEditors.Repository.RepositoryItemComboBox)barEditItem2.Edit).Items.Add(templates[i]);
            }
            // A default selection is applied only when the shared DataSet has at least six tables
            // and Tables[5] has rows. The name is resolved against Tables[1] from UCQuery's
            // current express name. With only five tables, the list is filled but nothing is
            // selected.
            if (VelteLioPrintQueryUserControl.dsDefaultTemplate != null && VelteLioPrintQueryUserControl.dsDefaultTemplate.Tables.Count > 5 && VelteLioPrintQueryUserControl.dsDefaultTemplate.Tables[5].Rows.Count > 0)
            {
                barEditItem2.EditValue = UCQuery.SelectNameByExpressName(UCQuery.GetExpressName(), VelteLioPrintQueryUserControl.dsDefaultTemplate.Tables[1]);
            }
        }
        private void AddDeliveryTemplateList(object list)
        {
            ((DevExpress.XtraEditors.Repository.RepositoryItemComboBox)barEditItem1.Edit).Items.Clear();
            List<string> templates = (List<string>)list;
            for (int i = 0; i < templates.Count; i++)
            {
                ((DevExpress.XtraEditors.Repository.RepositoryItemComboBox)barEditItem1.Edit).Items.Add(templates[i]);
            }
            // Uses the same guard as the express combo, but here the first template is selected;
            // an empty list leaves EditValue as it was.
            if (VelteLioPrintQueryUserControl.dsDefaultTemplate != null && VelteLioPrintQueryUserControl.dsDefaultTemplate.Tables.Count > 5 && VelteLioPrintQueryUserControl.dsDefaultTemplate.Tables[5].Rows.Count > 0)
            {
                if (templates.Count > 0)
                {
                    barEditItem1.EditValue = templates[0];
                }
            }
        }
        /// <summary>
        /// 窗口加载后的初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmQualeNo_Shown(object sender, EventArgs e)
        {
            // Turns off the WinForms cross-thread check for every control, so controls touched
            // from the loader thread do not throw InvalidOperationException.
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
            UCQuery.SetVersion(System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
            UCQuery.SetBarEditItem(barEditItem2);
            // This width is applied again after each successful search, because rebinding the grid
            // can reset it.
            grdOrderList.Controls[0].Width = 300;
            // The loader thread runs while the local config and list queries below continue on the
            // UI thread, so those calls cannot rely on dsDefaultTemplate being loaded yet.
            SelectExpressList_Thernd();
            UCQuery.SelectLocalConfig(strXml);
            UCQuery.SelectAllList();
            string strIp = MyHelper.SelectPublicIp();
            // When the saved setting strIsPrint is "是", the print-preview check item starts
            // checked.
            if (UCQuery.strIsPrint == "是" )
            {
                barChkPrintPre.Checked = true;
            }
            ShowOrHideBarIcon("显示工具栏图标和文字");
        }
        private void SelectExpressList_Thernd()
        {
            Thread t = new Thread(SelectExpressList);
            // A background thread does not keep the process alive, so closing the application is
            // not held up by a slow template fetch.
            t.IsBackground = true;
            t.Start();
        }
        /// <summary>
        /// Runs on the loader thread. It keeps only rows whose 模板类型 is "快递单", collecting their
        /// names for the combo and registering each name and 模板编号 pair with UCQuery. A null table
        /// clears both UCQuery's list and the combo.
        /// </summary>
        private void SelectExpressList(DataTable dt)
        {
            UCQuery.ClearExpressList();
            List<string> pp = new List<string>();
            if (dt != null)
            {
                foreach (DataRow rw in dt.Rows)
                {
                    if (rw["模板类型"].ToString().Equals("快递单"))
                    {
                        pp.Add(rw["模板名称"].ToString());
                        UCQuery.AddExpressList(rw["模板名称"].ToString(), rw["模板编号"].ToString());
                    }
                }
            }
            // BeginInvoke queues the combo refill on the UI thread. If it throws, for example
            // because the form's handle does not exist yet, the refill runs directly on the
            // current thread instead.
            try
            {
                setValue = new SetValue(AddExpressTemplateList);
                base.BeginInvoke(setValue, new object[] { pp });
            }
            catch
            {
                AddExpressTemplateList(pp);
            }
        }
        /// <summary>
        /// Mirrors the express version but keeps "发货单" rows, registers them through AddDeliveryList
        /// and fills the barEditItem1 combo.
        /// </summary>
        private void SelectDeliveryList(DataTable dt)
        {
            UCQuery.ClearDeliveryList();
            List<string> pp = new List<string>();
            if (dt != null)
            {
                foreach (DataRow rw in dt.Rows)
                {
                    if (rw["模板类型"].ToString().Equals("发货单"))
                    {
                        pp.Add(rw["模板名称"].ToString());
                        UCQuery.AddDeliveryList(rw["模板名称"].ToString(), rw["模板编号"].ToString());
                    }
                }
            }
            try
            {
                setValue = new SetValue(AddDeliveryTemplateList);
                base.BeginInvoke(setValue, new object[] { pp });
            }
            catch
            {
                AddDeliveryTemplateList(pp);
            }
        }

        /// <summary>
        /// 更新快递公司列表
        /// </summary>
        private void SelectExpressList()
        {
            // This is the thread entry started from Shown. Every UI change goes through
            // BeginInvoke, so the changes run on the UI thread in the order they were queued.
            try
            {
                // LoadOk is false while the fetch is in progress and becomes true once the server
                // call returns, whether or not the result is usable.
                LoadOk = false;
                this.setValue = new SetValue(UCQuery.SetConfigTitle);
                // The "reading" title and the hidden panel are queued before the blocking server
                // call, so the user sees the loading state during the fetch.
                base.BeginInvoke(setValue, new object[] { "参数设置模板读取中..." });
                setValue = new SetValue(UCQuery.SetPanelVisible);
                base.BeginInvoke(setValue, new object[] { false });
                WFPCODE_TD0006ServerBLL expType = new WFPCODE_TD0006ServerBLL();

                string strErr = string.Empty;
                DataSet ds = expType.SelectExpressListByTemplateSettings();
                // The result is stored in a static field on VelteLioPrintQueryUserControl, so every
                // instance of that control reads this same DataSet. The combo updates above depend
                // on that field being set at this point.
                VelteLioPrintQueryUserControl.dsDefaultTemplate = ds;
                //是从服务器上获取数据 可以通过 isnewData 判断
                isnewData = false;
                strErr = expType.Err;
                LoadOk = true;
                // Fewer than three tables counts as a failure, because Tables[2] holds the
                // template list both fillers need. Tables[5] is optional.
                if (strErr != string.Empty || ds == null || ds.Tables.Count < 3)
                {

                    this.setValue = new SetValue(UCQuery.SetConfigLbl);
                    base.BeginInvoke(setValue, new Object[] { "读取参数失败" });
                    this.setValue = new SetValue(UCQuery.SetConfigTitle);
                    base.BeginInvoke(setValue, new Object[] { "读取参数失败" });

                    // On failure the panel stays hidden, both labels show the error text, and the
                    // method returns without filling either combo.
                    LoadError = true;
                    MyHelper.ShowMessage("加载快递打印模板列表时发生错误:" + strErr);
                    return;
                }
                else
                {
                    // Maps each 编码 to its integer 值. diy stays null when there are fewer than six
                    // tables, and null is what SetConfigValues then receives. A duplicate 编码 or a
                    // 值 that does not convert throws, which ends the load in the outer catch
                    // before the template lists are filled.
                    Dictionary<string, int> diy = null;
                    if (ds != null && ds.Tables.Count > 5)
                    {
                        diy = new Dictionary<string, int>();
                        foreach (DataRow dr2 in ds.Tables[5].Rows)
                        {
                            diy.Add(dr2["编码"].ToString(), Convert.ToInt32(dr2["值"]));
                        }
                    }

                    // Both lists are built from the same Tables[2] and split by template type.
                    SelectExpressList(ds.Tables[2]);
                    SelectDeliveryList(ds.Tables[2]);
                    // The queued order is values first, then the panel is shown, then the title
                    // changes to "参数设置查看". The user therefore only sees the settings panel after
                    // its values have been queued.
                    setValue = new SetValue(UCQuery.SetConfigValues);
                    try
                    {
                        base.BeginInvoke(setValue, new Object[] { diy });
                    }
                    catch
                    {
                        UCQuery.SetConfigValues(diy);
                    }
                    setValue = new SetValue(UCQuery.SetPanelVisible);
                    try
                    {
                        base.BeginInvoke(setValue, new Object[] { true });
                    }
                    catch
                    {
                        UCQuery.SetPanelVisible(true);
                    }
                    setValue = new SetValue(UCQuery.SetConfigTitle);
                    try
                    {
                        base.BeginInvoke(setValue, new Object[] { "参数设置查看" });
                    }
                    catch
                    {
                        UCQuery.SetConfigTitle("参数设置查看");
                    }

                    LoadError = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the load after a message. LoadError keeps its previous value,
                // and LoadOk stays false if the exception happened before the fetch returned.
                MyHelper.ShowMessage("加载快递公司对应模板列表 异常：" + ex.Message);
            }
        }
        /// <summary>
        /// 查询按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void UCQuery_ClickOkButton_1(object sender, EventArgs e)
        {
            // Passing null makes SelectOrderList run a server query with the current query
            // parameters.
            SelectOrderList(null);

            // SelectCount is the row count as a string. When exactly "1" order comes back, its
            // details are loaded straight away from row 0.
            if (UCQuery.SelectCount.Equals("1"))
            {
                SelectMX(0);
            }
            // The local config and grid layout are saved after every query click, even when
            // SelectOrderList returned early with a message.
            UCQuery.AddorUpdateLocalConfig(strXml);
            SaveGridViewStyleLocal();
        }
        /// <summary>
        /// 检索订单
        /// </summary>
        private void SelectOrderList(DataTable dt)
        {
            this.Cursor = Cursors.WaitCursor;

            // This table is built from grdwList's current data before the DataSource is replaced,
            // and it is sent to the server together with the parameters.
            DataTable dtOrder = MyHelper.GetDgvToTableSelect(grdwList);
            DataSet ds = null;
            if (dt == null)
            {
                string strParm = "";
                // A ★ in strParm marks a validation message rather than a query. The text after
                // the first ★ is shown and no search runs; for example "abc★msg" shows "msg".
                if (UCQuery.strParm.Contains("★"))
                {
                    strParm = UCQuery.strParm.Substring(UCQuery.strParm.IndexOf("★") + 1);
                    this.Cursor = Cursors.Default;
                    MyHelper.ShowMessage(strParm);
                    return;
                }
                WFPUSER_T0404ServerBLL t0404Server = new WFPUSER_T0404ServerBLL();
                ds = t0404Server.SelectOrderListByParm(UCQuery.strParm, dtOrder);
                // A non-empty Err aborts the search and leaves the grid bound to its previous
                // data.
                if (t0404Server.Err != "")
                {
                    this.Cursor = Cursors.Default;
                    MyHelper.ShowMessage(t0404Server.Err);
                    return;
                }
            }
            else
            {
                // The supplied table is wrapped as the second table behind an empty first one, so
                // server results and local tables both reach the grid through Tables[1].
                ds = new DataSet();
                DataTable dtTemp = new DataTable();
                ds.Tables.Add(dtTemp);
                ds.Tables.Add(dt);
            }
            // A null DataSet clears the grid. The column styling below still runs and does nothing
            // when no columns are present.
            if (ds == null)
                grdOrderList.DataSource = null;
            // The order list is Tables[1].
            if (ds != null && ds.Tables.Count > 1)
            {
                this.Cursor = Cursors.Default;
                grdOrderList.DataSource = ds.Tables[1];
                grdOrderList.Controls[0].Width = 300;
                // UCQuery.SelectCount is refreshed here, and the query click handler compares it
                // with "1".
                UCQuery.SelectCount = ds.Tables[1].Rows.Count.ToString();
                DevGridViewHelper dyhelper = new DevGridViewHelper();
                dyhelper.ColunmsToDateTime(grdwList);
            }
            CalculateGridViewColumnStyle();
            // The select-all button caption is reset to "全选(&A)" after every load.
            barBtnSelect1.Caption = "全选(&A)";
            // A 60-pixel indicator leaves room for the row numbers drawn in
            // grdwList_CustomDrawRowIndicator.
            grdwList.IndicatorWidth = 60;
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// 关闭按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void UCQuery_ClickCloseButton(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 窗体如果在打印则不允许关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmQualeNo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Setting Cancel stops the close while a print is running. The flag is the only
            // condition checked, so otherwise the form closes normally.
            if (blnPrinting==true)
            {
                e.Cancel = true;
                MyHelper.ShowMessage("本模块正在打印单据...不允许关闭界面!");
                return;
               
            }
        }

        /// <summary>
        /// 订单列表设置
        /// </summary>
        private void CalculateGridViewColumnStyle()
        {
            // No columns means nothing has been bound yet, so there is nothing to style.
            if (grdwList.Columns.Count > 0)
            {
                // The three columns are hidden once. If the user later shows objid again, the next
                // load hides all three again.
                if (grdwList.Columns["objid"].Visible)
                {
                    grdwList.Columns["objid"].Visible = false;
                    grdwList.Columns["仓库"].Visible = false;
                    grdwList.Columns["快递公司编号"].Visible = false;
                }
                // A read-only first column shows the lock-all loop has already run, so it is
                // skipped on later loads.
                if (!grdwList.Columns[0].OptionsColumn.ReadOnly)
                {
                    for (int i = 0; i < grdwList.Columns.Count; i++)
                    {
                        grdwList.Columns[i].OptionsColumn.ReadOnly = true;
                    }
                }
                // Only 选择 and 快递单号 stay editable, so the user can tick rows and type tracking
                // numbers while every other column is locked.
                grdwList.Columns["选择"].OptionsColumn.ReadOnly = false;
                grdwList.Columns["快递单号"].OptionsColumn.ReadOnly = false;

                if (!blnLoadColumnStyle)
                {
                    // The saved layout stored under "订单打印订单列表" is applied to the grid by
                    // reference, only on the first load.
                    GridViewStyleLocalSet.SelectColumnFromLocal("订单打印订单列表", ref grdwList);
                    blnLoadColumnStyle = true;
                }
            }
        }
        /// <summary>
        /// 生成快递单号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {

            // This five-column schema is the shape CheckSelectOrderValid fills by reference and
            // the generate-number dialog receives as dtBillOrder.
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("objid", typeof(System.Int32)));
            dt.Columns.Add(new DataColumn("订单编号", typeof(System.String)));
            dt.Columns.Add(new DataColumn("快递公司", typeof(System.String)));
            dt.Columns.Add(new DataColumn("快递单号", typeof(System.String)));
            dt.Columns.Add(new DataColumn("快递公司名称", typeof(System.String)));
            int ival = 0;
            Mygridview = grdwList;
            DataTable dtOther = null;
            // A non-empty return is an error message, and ival then holds the row handle to focus
            // so the user lands on the offending order.
            string strInfo = CheckSelectOrderValid(0, ref dt, ref ival, 1, ref dtOther);
            if (strInfo != "")
            {
                MessageBox.Show(strInfo, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                grdwList.FocusedRowHandle = ival;
                return;
            }
            else if (dt.Rows.Count == 0)
            {
                MessageBox.Show("还没有选择任何订单!请先选择订单再进行操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else
            {
                QualeNo.GenerateNumber.VelteLioGenerateNumberAidForm fm = new GenerateNumber.VelteLioGenerateNumberAidForm(UCQuery.GetExpressName());
                fm.dtBillOrder = dt;
                // On OK the list is first reloaded from the server, then the dialog's updated
                // table is matched against the fresh grid data by GetDgvToTableByLXDH. The result
                // is rebound through SelectOrderList, which wraps it as Tables[1], so the grid
                // ends up showing only the matched rows.
                if (fm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    SelectOrderList(null);
                    dt = fm.dtBillOrder;

                    DataTable dtSelect = MyHelper.GetDgvToTableByLXDH(grdwList, dt);
                    SelectOrderList(dtSelect);
                }
            }
            
        }
        /// <summary>
        /// 行序号行号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdwList_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            // Because iconProcessed is always false at this point, the indicator image is cleared
            // on every row indicator.
            bool iconProcessed = false;
            if (e.Info.IsRowIndicator)
            {
                // Row handles start at 0, so handle 0 shows "1" and handle 9 shows "10".
                e.Info.DisplayText = (e.RowHandle + 1).ToString();
                if (!iconProcessed)
                    e.Info.ImageIndex = -1;
            }
        }
    }

}
