/*
 * Runs the POS order window. The constructor makes sure the local order database is loaded and
 * starts a background loop that refreshes it on an interval. It then fills the warehouse,
 * customer, shop and logistics lists and resumes the operator's latest order into modelt0404,
 * which every handler afterwards reads and writes. Picking a customer stamps customer fields onto
 * that order and reprices its lines; product search opens a dialog and then reloads the shopping
 * cart from the same model; payment hands the model to the payment dialog. Keys pass through
 * ProcessDialogKey, which maps a shortcut table held by the cart onto this form's actions or
 * forwards them to the cart.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using TALVENO.Localhost.BLL;
using PelnoTix.Localhost.BLL;
using PelnoTix.Helper;
using TALVENO.Helper;
using TALVENO.Server.DAL;
using TALVENO.MODEL;
using PelnoTix.View;
using System.IO;
using PelnoTix.MODEL;
using System.Threading;
using TALVENO.Server.BLL;
using midetor.classlibrary;

namespace PelnoTix
{
    /// <summary>
    /// pos订单处理窗口
    /// </summary>
    public partial class PosOrder : Form
    {
        /// <summary>
        /// Signature of the event raised after line prices are recalculated for a newly chosen
        /// customer.
        /// </summary>
        public delegate void OperaChangedAB0008();
        /// <summary>
        /// Raised by UpdateT0408Price after repricing, and only when something has subscribed.
        /// </summary>
        public event OperaChangedAB0008 OperaChangedab0008;

        /// <summary>
        /// Rebuilt on every key press to point at the cart's shortcut handler; it receives the
        /// function names this form does not handle itself.
        /// </summary>
        public InvokeShortCutKey MyInvokeShortCutKey = null;
        /// <summary>
        /// Backing table for the customer look-up. It is cleared and refilled in place on each
        /// search, so the same object stays bound as the editor's DataSource.
        /// </summary>
        private DataTable model113 = new DataTable("113");
        /// <summary>
        /// Stays null when the latest order could not be loaded. PosOrder_Load then closes the
        /// window, because every handler dereferences it without a check.
        /// </summary>
        WFPUSER_T0404Model modelt0404;//全局对象 贯穿这整个界面

        public PosOrder()
        {
            InitializeComponent();

            // Runs before any local BLL query below, so that the local database exists first;
            // passing false lets a large existing file skip the loading dialog.
            if (!InitializeServerDb(false))
            {
                this.Close();
                this.Dispose();
                return;
            }
            // 定时更新服务器的本地数据库 in the background, as order entry's does, with its 更新配置.
            XMLHelper xml = new XMLHelper();
            Config.isAutoUpdate = Convert.ToBoolean(xml.G_GetXml(XMLHelper.xmlPath, "更新配置", "自动产品更新", "True"));
            Config.AutoUpdateNum = Convert.ToInt32(xml.G_GetXml(XMLHelper.xmlPath, "更新配置", "自动产品间隔", "10"));
            // IsBackground keeps this endless loop from holding the process open after the window
            // closes.
            new Thread(new ThreadStart(delegate() { UpdateData(); })) { IsBackground = true }.Start();

            WFPUSER_T0401Model posModel = new WFPUSER_T0401Model();

            EdbPublic edps = new EdbPublic();

            #region 请求店铺数据信息
            try
            {
                // Fills posModel.AC0016, the warehouse code, which is stamped onto the order
                // further down; if it cannot be resolved, the code stays as the model was
                // constructed.
                InitrialModel(posModel);//初始化订单库房
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("初始化下单库房失败，" + ex.Message,"提示");
            }

            #endregion


            #region  请求常规信息
            this.lblLoginUser.Text = EdbPublic.loginuser;
            // Set once at construction; the label is not updated afterwards.
            this.lblTime.Text = DateTime.Now.ToString();

            TALVENO.Localhost.BLL.WFPUSER_T0401LocalhostBLL t0401Bll;
            DataTable ds;
            try
            {
                t0401Bll = new TALVENO.Localhost.BLL.WFPUSER_T0401LocalhostBLL();
                // Lists the warehouses for this operator; the two code columns are hidden so that
                // only 仓库名称 shows in the drop-down.
                ds = t0401Bll.SelectOperatorWarehouseInfo(EdbPublic.loginuser);
                Ddl_kxc.DataSource = ds;
                this.Ddl_kxc.hidenColumns.Add("仓库编号");
                this.Ddl_kxc.hidenColumns.Add("仓库省市编号");
                this.Ddl_kxc.DisplayMember = "仓库名称";
                // The customer look-up shows the table its popup fills (Txt_shrgjz_EditDataLookup).
                Txt_shrgjz.DataSource = model113;
                Txt_shrgjz.DisplayMember = "客户收货人";
            }catch(System.Exception ex){
                 MessageBox.Show(ex.Message);return;
            }
            #endregion
            #region 加载店铺下拉框及物流公司
            TALVENO.Localhost.BLL.WFPUSER_T0527LocalhostBLL shopBLL = new TALVENO.Localhost.BLL.WFPUSER_T0527LocalhostBLL();
            try
            {
                Txt_shrssdp.Items.Insert(0,"");
                // Shops are bound with objjc as the shown text and Objname as the value; the value
                // ends up in the order's AD0527.
                Txt_shrssdp.DataSource =edps.DataCode( shopBLL.SelectShopInfo());
                Txt_shrssdp.DisplayMember = "objjc";
                Txt_shrssdp.ValueMember = "Objname";
                // Leaves no shop chosen, so btnGetPay leaves AD0527 untouched until the user picks
                // one.
                Txt_shrssdp.SelectedIndex=-1;
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); return; }


            #endregion

            #region 加载物流组数据
            WFPCODE_TD0006LocalhostBLL logisticsBLL = new WFPCODE_TD0006LocalhostBLL();
          Txt_shrpswl.Items.Insert(0, "");
          // Logins whose user name contains "zendazo_c" get the distributor logistics list; all other
          // users get the general list.
          if (!midetor.classlibrary.MIDETORConfig.Login_Usr.Contains("zendazo_c"))
              Txt_shrpswl.DataSource = edps.DataCode(logisticsBLL.SelectLogisticsList());
          else
              Txt_shrpswl.DataSource = edps.DataCode(logisticsBLL.SelectDistributorsLogisticsList());
            Txt_shrpswl.DisplayMember = "objjc";
            Txt_shrpswl.ValueMember = "Objname";
            Txt_shrpswl.SelectedIndex=-1;
            #endregion

            #region 创建订单
            PelnoTix.Localhost.BLL.WFPUSER_T0404LocalhostBLL  posBLL= new PelnoTix.Localhost.BLL.WFPUSER_T0404LocalhostBLL();



            try
            {
                // Resumes the operator's latest order and stamps the operator, creator and
                // warehouse onto it. If this fails, the local data is forced to reload and the
                // window closes when it loads, to be opened again.
                modelt0404 = posBLL.GetLatestT0404( EdbPublic.loginuser);
                modelt0404.EC0139 = EdbPublic.loginuser;
                modelt0404.TC0011 = EdbPublic.loginuser;
                // Takes the warehouse code resolved by InitrialModel; this can be empty when the
                // operator did not map to exactly one warehouse row.
                modelt0404.AC0016 = posModel.AC0016;

                // The cart works on this same model object, so later edits here and in the dialogs
                // are shown when the cart reloads.
                posShoppingCar1.InitializeLoad(modelt0404);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message + "。尝试重新加载数据后再进入软件，请勿中断。", "数据异常");
                modelt0404 = null;
                // Forced reload: skips the file-size check and always shows the loading dialog.
                if (!InitializeServerDb(true))
                {
                    this.Close();
                    this.Dispose();
                }
            }

            #endregion
        }

        #region 定时更新服务器的本地数据库20120329
        /// <summary>
        ///定时更新服务器的本地数据库
        /// </summary>
        public void UpdateData()
        {
            // This loop never ends, so it must run on its own thread; it checks once a minute.
            while (true)
            {
                // Minutes since the last recorded update, truncated by the int cast. For example,
                // 9.9 minutes becomes 9, so with an interval of 10 nothing runs until the next
                // check a minute later.
                TimeSpan span = System.DateTime.Now.Subtract(Config.LastUpdatedTime);
                int minutes = (int)span.TotalMinutes;
                if (Config.isAutoUpdate && minutes >= Config.AutoUpdateNum)
                {
                    UpdatedinRealtime u = new UpdatedinRealtime();
                    string ErrDB = "";
                    u.Update(ref ErrDB);
                    if (ErrDB != "")
                    {
                        MessageBox.Show(ErrDB, "后台自动更新错误");
                    }
                    // Recorded even when ErrDB reports an error, so a failed update also waits a
                    // full interval before the next try.
                    this.RecordIsUpdated();
                }
                System.Threading.Thread.Sleep(1000 * 60);
            }
        }
        #endregion


        public void RecordIsUpdated()
        {
            Config.LastUpdatedTime = DateTime.Now;
        }


        /// <summary>
        /// 初始化客户端sqlite数据  2012/03/26改进
        /// </summary>
        /// <param name="isload">是否强制加载</param>
        /// <returns></returns>
        public bool InitializeServerDb(bool isload)
        {
            // Stays true on both the early return and the dialog path.
            bool l_flag = true;

            #region 文件大小验证
            long FileTime = 0;
            string DownPath = "../UserData/Order/";
            string SqlFileStr = midetor.classlibrary.MIDETORConfig.WebServiceUrl.Split('.')[0].Replace("http://", "") + "_" + midetor.classlibrary.MIDETORConfig.getDBname().Replace(".", "_") + "order.db";

            // A forced load skips the size check, and OldDataSize is left unchanged.
            if (!isload)
            {
                if (File.Exists(DownPath + SqlFileStr))
                {
                    FileInfo fileinfo = new FileInfo(DownPath + SqlFileStr);
                    FileTime = fileinfo.Length;
                    Config.OldDataSize = FileTime;
                    //如果数据库文件大于指定值则不进行更新
                    if (FileTime > 200000) return l_flag;
                }
            }
            #endregion

            //启动后台加载sqlite
            OrderEntryLodingAidForm fml = new OrderEntryLodingAidForm();

            // Modal, so the caller continues only after the loader form closes.
            fml.ShowDialog();

            return l_flag;
        }
        #region 强类型方法 处理快捷键2012/04/11
        /// <summary>
        /// 处理快捷键
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Only a bare Escape matches, because Shift+Escape turns into "Escape, Shift". After
            // the prompt, the key still goes on to the shortcut lookup below.
            if(keyData.ToString().Equals("Escape"))
            {
                MessageBoxButtons messButton = MessageBoxButtons.OKCancel;
                DialogResult dr = MessageBox.Show("确定退出POS程序？", "提示", messButton);
                if (dr == DialogResult.OK)
                {
                    //如果单击“确定”按钮，则表达关闭当前页面。
                    this.Close();
                }
            }
           
             MyInvokeShortCutKey = new InvokeShortCutKey(posShoppingCar1.InVokeMyShortCut);

             // A key with an entry in the shortcut table is handled here; other keys go on to the
             // form.
             if (posShoppingCar1.ShortCutSetting != null && posShoppingCar1.ShortCutSetting.Tables.Contains("快捷键设置"))
             {
                 String FunctionName = "";
                 // Keys are matched by their numeric value, modifiers included. For example, F5
                 // filters on 键值=116, while Ctrl+F5 adds Keys.Control (131072) and filters on
                 // 131188. Only the first matching row is used.
                 DataRow[] FunctionNameRow = this.posShoppingCar1.ShortCutSetting.Tables["快捷键设置"].Select("键值=" + Convert.ToInt32(keyData));
                 if (FunctionNameRow.Length > 0)
                 {
                     if (FunctionNameRow[0]["功能说明"] != null)
                     {
                         FunctionName = FunctionNameRow[0]["功能说明"].ToString();
                         // These four names run this form's own handlers; any other name is passed
                         // to the cart through MyInvokeShortCutKey.
                         if (FunctionName == "更新数据源")
                         {
                             this.simpleButton2_Click(this, new EventArgs());//更新数据源	
                             return true;
                         }
                         else if (FunctionName == "收款")
                         {
                             this.btnGetPay_Click(this, new EventArgs());//收款	
                             return true;
                         }
                         else if (FunctionName == "搜产品")
                         {
                             this.simpleButton1_Click(this, new EventArgs());//搜产品	
                             return true;
                         }
                         else if (FunctionName == "输入框焦点获取")
                         {
                             this.txtKeyWord.Focus();
                             return true;
                         }
                         else
                         { 
                             if (MyInvokeShortCutKey != null)
                             {
                                 MyInvokeShortCutKey(FunctionName);
                             }
                         }
                     }
                     // A key found in the table is consumed even when its 功能说明 is null, so it
                     // never reaches the focused control.
                     return true;
                 }
             }
             return false;
          }
        #endregion

        #region 初始化，读取下单库房
        /// <summary>
        ///初始化对象，实体类的填充，Model与UI的交互
        /// </summary>
        /// <param name="_posModel">Pos管理的Model</param>
        public void InitrialModel(WFPUSER_T0401Model _posModel)
        {
            // Only a result with exactly one row sets the warehouse. Zero rows, several rows, a
            // null table or an exception all leave _posModel as it was, and errors are swallowed
            // here.
            DataTable dtZK = new DataTable();
            try
            {
                PelnoTix.Localhost.BLL.WFPUSER_T0401LocalhostBLL bll = new PelnoTix.Localhost.BLL.WFPUSER_T0401LocalhostBLL();
                dtZK = bll.GetEdb_PanelInfoByLoginUser(EdbPublic.loginuser);
                if (dtZK != null)
                {
                    if (dtZK.Rows.Count == 1)
                    {

                        _posModel.AC0016 = dtZK.Rows[0]["仓库编号"].ToString();
                        _posModel.AC0017 = dtZK.Rows[0]["下单库房"].ToString();
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }
        #endregion



        /// <summary>
        /// 触发产品查询事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtKeyWord_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter triggers the same flow as the 搜产品 button (simpleButton1_Click); the two bodies
            // are duplicated, so they must be changed together.
            if (e.KeyChar == '\r')
            {
                if (txtKeyWord.Text != null && txtKeyWord.Text.Length > 0)
                {
                    DataTable dtinfo = new DataTable();
                    PelnoTix.Localhost.BLL.WFPUSER_C1103LocalhostBLL cls = new PelnoTix.Localhost.BLL.WFPUSER_C1103LocalhostBLL();
                    dtinfo = cls.SelectCustomerInfoByCustmoerID(txtKeyWord.Text.Trim());
                    // The text is first tried as a customer ID. Exactly one match selects that
                    // customer and clears the box; zero or several matches treat the text as a
                    // product keyword instead.
                    if (dtinfo.Rows.Count == 1)
                    {
                        lblEC0151.Text = dtinfo.Rows[0]["客户编码"].ToString();
                        lblEC0150.Text = dtinfo.Rows[0]["客户名称"].ToString();
                        lblObjjc.Text = dtinfo.Rows[0]["客户等级"].ToString();
                        lblAM0001.Text = dtinfo.Rows[0]["积分"].ToString();
                        lblAM0002.Text = dtinfo.Rows[0]["预付款余额"].ToString();
                        // The grade code is stored on the order, but the lines are not repriced on
                        // this path, unlike in Txt_shrgjz_EditValueChanging.
                        modelt0404.TC0348 = dtinfo.Rows[0]["客户等级编号"].ToString();
                        modelt0404.EC0151 = dtinfo.Rows[0]["客户编码"].ToString();
                        modelt0404.AM0002 = lblAM0002.Text;
                        txtKeyWord.Text = "";
                    }
                    else
                    {
                        // The last line entry is dropped before searching; the cart is then
                        // reloaded from the model once the dialog closes.
                        ClearSumRow();
                        SearchProduct product = new SearchProduct(modelt0404 ,txtKeyWord.Text.Trim());
                        product.ShowDialog();
                        posShoppingCar1.InitializeLoad(modelt0404);
                    }
                }
                else
                {
                    // An empty box opens product search with an empty keyword.
                    ClearSumRow();
                    SearchProduct product = new SearchProduct(modelt0404, txtKeyWord.Text.Trim());
                    product.ShowDialog();//打开产品搜索窗口
                    posShoppingCar1.InitializeLoad(modelt0404);
                }
            }
        }

        #region 收款
        /// <summary>
        /// 收款
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGetPay_Click(object sender, EventArgs e)
        {
            // Payment needs at least one line entry in T0408.
            if (modelt0404.T0408.Count > 0)
            {
                if (Txt_shrssdp.SelectedValue!=null)
                {
                    // Copies the chosen shop's Objname onto the order; with no shop chosen, AD0527
                    // keeps its earlier value.
                    modelt0404.AD0527 = Txt_shrssdp.SelectedValue.ToString();
                }

                ZendazoPayCash pay = new ZendazoPayCash(modelt0404);
                // Lets the payment dialog report rows back so BindErrData can mark the matching
                // cart lines before the refresh.
                pay.myDelegateErrData = new ZendazoPayCash.BindErrDataToShoppingCar(BindErrData);
                pay.ShowDialog();
                // Runs after the modal dialog closes, so the cart shows any lines marked by
                // BindErrData.
                posShoppingCar1.RefreshShoppingCar();
            }
            else
            {
                MessageBox.Show("购物车为空，不允许收款。");
            }
        }
        #endregion

        /// <summary>
        /// 往购物车拖销数据赋值
        /// </summary>
        /// <param name="_dt"></param>
        private void BindErrData(DataTable _dt)
        {
            // An empty table changes nothing.
            if (_dt.Rows.Count > 0)
            {
                for (int i = 0; i < _dt.Rows.Count; i++)
                {
                    string Internalno = _dt.Rows[i]["TC0013"].ToString();
                    foreach (PelnoTix.MODEL.WFPUSER_T0408Model model in modelt0404.T0408)
                    {
                        // Every cart line with the same TC0013 is marked, duplicates included. For
                        // example, one returned row "A1" marks both of two cart lines whose TC0013
                        // is "A1".
                        if (model.TC0013 == Internalno)
                        {
                            model.IsDataErr = "1";
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 光标获取输入焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PosOrder_Shown(object sender, EventArgs e)
        {
            // Puts the caret in the keyword box so scanning or typing can start at once.
            this.txtKeyWord.Focus();
        }
        /// <summary>
        /// 触发产品查询事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Same customer-then-product flow as txtKeyWord_KeyPress.
            if (txtKeyWord.Text != null && txtKeyWord.Text.Length > 0)
            {
                DataTable dtinfo = new DataTable();
                PelnoTix.Localhost.BLL.WFPUSER_C1103LocalhostBLL cls = new PelnoTix.Localhost.BLL.WFPUSER_C1103LocalhostBLL();
                dtinfo = cls.SelectCustomerInfoByCustmoerID(txtKeyWord.Text.Trim());
                if (dtinfo.Rows.Count == 1)
                {
                    lblEC0151.Text = dtinfo.Rows[0]["客户编码"].ToString();
                    lblEC0150.Text = dtinfo.Rows[0]["客户名称"].ToString();
                    lblObjjc.Text = dtinfo.Rows[0]["客户等级"].ToString();
                    lblAM0001.Text = dtinfo.Rows[0]["积分"].ToString();
                    lblAM0002.Text = dtinfo.Rows[0]["预付款余额"].ToString();
                    modelt0404.TC0348 = dtinfo.Rows[0]["客户等级编号"].ToString();
                    modelt0404.EC0151 = dtinfo.Rows[0]["客户编码"].ToString();
                    modelt0404.AM0002 = lblAM0002.Text;
                    txtKeyWord.Text = "";
                }
                else
                {
                    ClearSumRow();
                    SearchProduct product = new SearchProduct(modelt0404, txtKeyWord.Text.Trim());
                    product.ShowDialog();//打开产品搜索窗口
                    posShoppingCar1.InitializeLoad(modelt0404);
                }
            }
            else
            {
                ClearSumRow();
                SearchProduct product = new SearchProduct(modelt0404, txtKeyWord.Text.Trim());
                product.ShowDialog();//打开产品搜索窗口
                posShoppingCar1.InitializeLoad(modelt0404);
            }
        }

        protected void ClearSumRow()
        {
            // On an empty list this does nothing; otherwise it removes only the final entry.
            if (modelt0404.T0408.Count > 0)
            {
                modelt0404.T0408.RemoveAt(modelt0404.T0408.Count - 1);
            }
        }

        private void PosOrder_Load(object sender, EventArgs e)
        {
            // With no order loaded (the warehouses, shops or latest order failed above), the
            // window does not stay open.
            if (modelt0404 == null)
            {
                Close();
                return;
            }
            Chinese ch = new Chinese();


            this.Text = this.Text + " V:" +
               System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

            BingYWYData();
            // Set after BingYWYData so the order defaults to the login user, whether or not that
            // name is present in the salesperson list.
            modelt0404.TC0359 = midetor.classlibrary.MIDETORConfig.Login_Usr;
        }
        /// <summary>
        /// 绑定业务员
        /// </summary>
        private void BingYWYData()
        {
            DataTable dt = new DataTable();
            string res = "";

            // Loads the salesperson list; res receives the service's message and is not inspected.
            // A null table leaves the combo box empty.
            dt = midetor.Server.WFPWS_DataSource.WTSelectDataTable("WT_USR_T0906_21", "", out res);
            if (dt != null)
            {
                this.ddlYWY.DataSource = dt;
                this.ddlYWY.DisplayMember = "objname";
                this.ddlYWY.ValueMember = "objname";

                // Preselects the login user when that name is present among the items; setting
                // Text does not raise SelectionChangeCommitted.
                this.ddlYWY.Text =midetor.classlibrary.MIDETORConfig.Login_Usr;
            }
        }

        /// <summary>
        /// 选择业务员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ddlYWY_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Fires only on a user's choice. The order's TC0359 takes the chosen objname, or the
            // data source's Login_Usr when nothing is selected.
            if (ddlYWY.SelectedValue != null)
            {
                modelt0404.TC0359 = ddlYWY.SelectedValue.ToString();
            }
            else
            {
                modelt0404.TC0359 = midetor.Server.WFPWS_DataSource.Login_Usr;
            }
        }
        /// <summary>
        /// 优化本地库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton3_Click(object sender, EventArgs e)
        {
            OperationLocalDataLocalhostBLL bll = new OperationLocalDataLocalhostBLL();
            // Runs synchronously on the UI thread; the button that triggers it is hidden by
            // default.
            bll.OptimizationDb();

            MessageBox.Show("优化完成", "提示");
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            // Forced reload of the local data, used by the 更新数据源 button and shortcut.
            if (!InitializeServerDb(true))
            {
                this.Close();
                this.Dispose();
            }
        }

        #region 旺旺号模糊查询
        /// <summary>
        ///旺旺号模糊查询
        /// </summary>
        private void Txt_shrgjz_EditDataLookup()
        {
            TALVENO.Localhost.BLL.WFPUSER_C1103LocalhostBLL sq = new TALVENO.Localhost.BLL.WFPUSER_C1103LocalhostBLL();
            try
            {

                // Searches customers by the text typed in the editor, passing 100 as the row
                // count.
                DataTable dt = sq.SelectCustomerInfoTop( Txt_shrgjz.Text, 100);
                model113.Rows.Clear();
                // Columns are copied only once, from the first result, as untyped columns added by
                // name. Later rows are added by position, so each result must keep the same column
                // order.
                if (model113.Columns.Count < 1)
                {
                    foreach (DataColumn dc in dt.Columns)
                    {
                        model113.Columns.Add(dc.ColumnName);
                    }
                }
                foreach (DataRow dr in dt.Rows)
                {
                    model113.Rows.Add(dr.ItemArray);
                }

                // The hidden columns are registered only while the list is still empty; isContains
                // also keeps a name from being added twice.
                if (Txt_shrgjz.hidenColumns.Count == 0)
                {
                    //隐藏 等级编码
                    if(!isContains("客户类别编号"))
                    Txt_shrgjz.hidenColumns.Add("客户类别编号");

                    if (!isContains("客户等级编号"))
                    Txt_shrgjz.hidenColumns.Add("客户等级编号");
                    if (!isContains("密码"))
                    Txt_shrgjz.hidenColumns.Add("密码");
                    if (!isContains("省市编号"))
                    Txt_shrgjz.hidenColumns.Add("省市编号");

                }
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }
        }
        #endregion
        /// <param name="value">关键字</param>
        /// <returns></returns>
        private bool isContains(string value)
        {
           // Linear, case-sensitive comparison against the names already hidden.
           foreach (string s in Txt_shrgjz.hidenColumns)
           {
               if (s.Equals(value))
                   return true;
           }
           return false;
        }
        /// <summary>
        /// 更新快递与物流组
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Text_change(object sender, EventArgs e)
        {
            if (Txt_shrpswl.SelectedValue != null)
            { 
            }
            if (Txt_shrssdp.SelectedValue==null)
            {
                if (Txt_shrssdp.Items.Count > 0)
                Txt_shrssdp.SelectedIndex = 0;
            }
            if (Txt_shrssdp.SelectedValue!=null)
            {
                modelt0404.AD0527 = Txt_shrssdp.SelectedValue.ToString();
            }
           
        }

        private void Txt_shrgjz_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            try
            {
                // SelectRow is the look-up row currently picked; null means no row is picked, and
                // then nothing changes.
                if (Txt_shrgjz.SelectRow != null)
                {
                    lblEC0151.Text = Txt_shrgjz.SelectRow["客户编码"].ToString();
                    // Here the name label shows the receiver (客户收货人), while keyword search fills
                    // it with 客户名称.
                    lblEC0150.Text = Txt_shrgjz.SelectRow["客户收货人"].ToString();
                    lblObjjc.Text = Txt_shrgjz.SelectRow["客户等级"].ToString();
                    lblAM0001.Text = Txt_shrgjz.SelectRow["积分"].ToString();
                    lblAM0002.Text = Txt_shrgjz.SelectRow["预付款余额"].ToString();
                    // The grade code has to be set before UpdateT0408Price below, which reprices
                    // the lines from it.
                    modelt0404.TC0348 = Txt_shrgjz.SelectRow["客户等级编号"].ToString();
                    modelt0404.EC0151 = Txt_shrgjz.SelectRow["客户编码"].ToString();
                    modelt0404.AM0002 = lblAM0002.Text;
                    modelt0404.EC0151 = lblEC0151.Text;

                    modelt0404.AC0543 = Txt_shrgjz.SelectRow["买家ID"].ToString();
                    
                    //收货人
                    modelt0404.AC0020 = Txt_shrgjz.SelectRow["客户收货人"].ToString();
                    modelt0404.AC0565 = Txt_shrgjz.SelectRow["客户收货人"].ToString();
                    //登陆人员
                    modelt0404.AC0572 = lblLoginUser.Text;
                    modelt0404.AC0573 = lblLoginUser.Text;
                    modelt0404.AC0574 = lblLoginUser.Text;
                    modelt0404.AC0575 = lblLoginUser.Text;
                    modelt0404.AC0576 = lblLoginUser.Text;
                    modelt0404.AC0579 = lblLoginUser.Text;
                    UpdateT0408Price();
                    
                }
            }
            catch (Exception ex)
            {
                // For example, a picked row that lacks one of the named columns ends here, and the
                // order keeps the fields already assigned before the failure.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 更新产品订单明细的价格
        /// </summary>
        private void UpdateT0408Price()
        {
            // The BLL works directly on modelt0404, so the recalculated prices land on the same
            // line objects that the cart shows.
            PelnoTix.Localhost.BLL.WFPUSER_T0304LocalhostBLL bll = new PelnoTix.Localhost.BLL.WFPUSER_T0304LocalhostBLL(modelt0404);
            bll.CalculateProductGradePrice();
            if (OperaChangedab0008 != null)
            {
                OperaChangedab0008();
            }
        }

        private void Ddl_kxc_EditValueChanged(object sender, EventArgs e)
        {

        }
    }
}
