/*
 * Collects payment for one order. The form shows the amount owed, lets the cashier pick a payment
 * way, and splits that amount across the discount, txtYfk, bank-card and cash boxes, recomputing
 * the change box on every edit. On confirm, the order model passed to the constructor is stamped
 * with payment status, times and users, written to local tables, and then re-read and sent to the
 * server as one DataSet with its lines and a one-row payment table. The server's reply decides
 * what happens next: success may print a receipt and closes the form, while an error message is
 * shown and its data handed to myDelegateErrData. Paying from the prepaid balance first needs a
 * server password check or, for some logins, a local balance lookup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TALVENO.MODEL;
using TALVENO.Helper;
using midetor.classlibrary;
using System.IO;
using TALVENO.Server.BLL;
using DevExpress.XtraReports.UI;

namespace PelnoTix
{
    public partial class ZendazoPayCash : Form
    {
        /// <summary>
        /// Used without an order: modelt0404 keeps its fresh default instance and txtCash is left
        /// as the designer set it.
        /// </summary>
        public ZendazoPayCash()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Shared state for the whole payment: SetValue reads the owed amount from it, Run fills it
        /// in and hands it to the local BLLs, and the payment-way handlers read its customer
        /// fields.
        /// </summary>
        WFPUSER_T0404Model modelt0404 = new WFPUSER_T0404Model();       //订单基础信息表

        private string _ac0018 = null;

        /// <summary>
        /// Normal entry point. InitializeComponent must run before SetValue, because SetValue
        /// writes into txtCash, which does not exist until then.
        /// </summary>
        public ZendazoPayCash(WFPUSER_T0404Model _model)
        {
            InitializeComponent();
            modelt0404 = _model;
            SetValue();
        }
        
        /// <summary>
        /// Runs when the form is first shown, after either constructor, so the payment list is
        /// filled every time the form opens.
        /// </summary>
        private void ZendazoPayCash_Load(object sender, EventArgs e)
        {
            SetPayWay();
        }

        protected void SetPayWay()
        {
            // The combo shows the objjc column and stores objname as SelectedValue. Run later
            // saves that SelectedValue as the order's payment way, and GetPayWay switches on the
            // displayed text instead.
            ddlPayWay.DataSource = this.CreatePayWay();
            ddlPayWay.DisplayMember = "objjc";
            ddlPayWay.ValueMember = "objname";
            // With DropDownList style, setting Text selects the matching item, so cash becomes the
            // starting choice when it is in the list. The prepaid and bank boxes are locked to
            // match that choice.
            ddlPayWay.Text = "现金";
            txtBankCard.Enabled = false;
            txtYfk.Enabled = false;
        }
        /// <summary>
        /// 设置应收
        /// </summary>
        public void SetValue()
        {
            // AM0060 is the owed amount. The box is disabled so the cashier cannot change it,
            // although Run and AddServerDataT0404AndT0408 read it back from this box.
            txtCash.Text = modelt0404.AM0060.ToString();
            txtCash.Enabled = false;
        }
        /// <summary>
        /// 获取支付方式列表
        /// </summary>
        /// <returns></returns>
        public DataTable CreatePayWay()
        {
            DataTable dt = new DataTable();
            string sErr = "";
            // The server's table is used as-is when sErr comes back empty. Any reported error
            // discards the result and builds the fixed four-row list below.
            dt = midetor.Server.WFPWS_DataSource.WTSelectDataTable("WT_USR_T0906_20", "", out sErr);
            if (!string.IsNullOrEmpty(sErr))
            {
                // Fallback list in display/value pairs: 现金/xianjin, 银行卡/yhk, 混合支付/hhzf, 预付款/cash.
                // These value codes match the ones GetPayWay writes into the payment table.
                dt = new DataTable();
                DataColumn dc = new DataColumn();
                dc.DataType = Type.GetType("System.String");
                dc.ColumnName = "Objjc";
                dt.Columns.Add(dc);

                DataColumn dcobjName = new DataColumn();
                dcobjName.DataType = Type.GetType("System.String");
                dcobjName.ColumnName = "Objname";
                dt.Columns.Add(dcobjName);

                DataRow dr = dt.NewRow();
                dr["Objjc"] = "现金";
                dr["Objname"] = "xianjin";
                dt.Rows.Add(dr);

                DataRow dr1 = dt.NewRow();
                dr1["Objjc"] = "银行卡";
                dr1["Objname"] = "yhk";
                dt.Rows.Add(dr1);

                DataRow dr2 = dt.NewRow();
                dr2["Objjc"] = "混合支付";
                dr2["Objname"] = "hhzf";
                dt.Rows.Add(dr2);

                DataRow dr3 = dt.NewRow();
                dr3["Objjc"] = "预付款";
                dr3["Objname"] = "cash";
                dt.Rows.Add(dr3);
            }
            return dt;
        }
        /// <summary>
        /// 检查客户预付款余额是否大于零
        /// </summary>
        /// <param name="customerID"></param>
        /// <returns></returns>
        protected bool CheckCustomerBalance(string customerID)
        {
            // Reads the customer from the local table and copies the 预付款余额 balance into txtYfk.
            // That assignment fires txtYfk_TextChanged, so the change box is recomputed as a side
            // effect. It returns true only when a row exists and its balance is above zero. A null
            // or empty table returns false. A non-numeric balance makes decimal.Parse throw.
            bool result = false;
            PelnoTix.Localhost.BLL.WFPUSER_C1103LocalhostBLL bll1103 = new PelnoTix.Localhost.BLL.WFPUSER_C1103LocalhostBLL();
            DataTable dt1103 = new DataTable();
            dt1103 = bll1103.SelectCustomerInfoByCustmoerID(customerID);
            if (dt1103 != null)
            {
                if (dt1103.Rows.Count > 0)
                {
                    decimal YFKBlance = new decimal(0);
                    YFKBlance = decimal.Parse(dt1103.Rows[0]["预付款余额"].ToString());
                    txtYfk.Text = YFKBlance.ToString();
                    if (YFKBlance > new decimal(0))
                    {
                        result = true;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 检查客户是否秘钥正确
        /// </summary>
        /// <param name="pwd"></param>
        /// <param name="customerID"></param>
        /// <returns></returns>
        protected bool CheckCustomerPassword(string pwd, string customerID)
        {
            // The customer's stored 密码 value must equal pwd exactly, with case and whitespace
            // counted. A missing table or row gives false.
            bool result = false;
            PelnoTix.Localhost.BLL.WFPUSER_C1103LocalhostBLL bll1103 = new PelnoTix.Localhost.BLL.WFPUSER_C1103LocalhostBLL();
            DataTable dt1103 = new DataTable();
            dt1103 = bll1103.SelectCustomerInfoByCustmoerID(customerID);
            if (dt1103 != null)
            {
                if (dt1103.Rows.Count > 0)
                {
                    string strpwd = dt1103.Rows[0]["密码"].ToString();
                    if (strpwd == pwd)
                    {
                        result = true;
                    }
                }
            }
            return result;
        }

        private void btnSure_Click(object sender, EventArgs e)
        {
            // Skips the password only when the login name contains zendazo_c and the order does
            // not ask for a check. Every other login must verify by password, and
            // ddlPayWay_SelectionChangeCommitted applies the same rule.
            bool isCheckPwd = !(MIDETORConfig.Login_Usr.Contains("zendazo_c") && !modelt0404.IsCheckPwd);
            // Without a password check, txtYfk holds the local balance from CheckCustomerBalance,
            // so an owed amount above it stops payment here. Convert.ToDecimal throws if either
            // box holds non-numeric text.
            if (ddlPayWay.Text.Equals("预付款") &&
                Convert.ToDecimal(txtCash.Text) > Convert.ToDecimal(txtYfk.Text) &&
                !isCheckPwd)
            {
                MessageBox.Show("预付款余额不足，无法支付。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // With a password check, the balance is fetched again from the server into txtYfk
            // before going on. Any error text, such as a wrong password, stops the payment. If the
            // owed amount still exceeds the balance, JudgeRun catches it as negative change.
            if (ddlPayWay.Text.Equals("预付款") && isCheckPwd)
            {
                string strErr = "";
                CheckPwdCustomersBalance(ref strErr);

                if (strErr != "")
                {
                    MessageBox.Show(strErr, "提示");
                    return;
                }
            }
            JudgeRun();
        }

        private void JudgeRun()
        {

            // Blank boxes become "0" so the decimal.Parse calls below do not fail on empty input.
            if (string.IsNullOrEmpty(txtPayCash.Text)) txtPayCash.Text = "0";
            if (string.IsNullOrEmpty(txtDiscount.Text)) txtDiscount.Text = "0";
            if (string.IsNullOrEmpty(txtYfk.Text)) txtYfk.Text = "0";
            if (string.IsNullOrEmpty(txtBankCard.Text)) txtBankCard.Text = "0";

            // CheckNumber clears the first box holding non-numeric text, so the blank test
            // afterwards stops the payment and leaves that box for the cashier to re-enter.
            CheckNumber();
            if (txtPayCash.Text == "" || txtDiscount.Text == "" || txtYfk.Text == "" || txtBankCard.Text == "") return;
            // Recomputes change whenever the stored text differs from a fresh sum. Both sides use
            // the same decimal formula, so a box edited without firing a recalculation, such as
            // txtDiscount, still counts.
            if (txtZL.Text != Convert.ToString(decimal.Parse(txtDiscount.Text) + decimal.Parse(txtYfk.Text) + decimal.Parse(txtBankCard.Text) + decimal.Parse(txtPayCash.Text) - decimal.Parse(txtCash.Text)))
            {
                zhaoling();
            }
            // Negative change means the entered amounts do not cover the owed amount. For example,
            // owed 100 with 80 in cash gives -20, and the order is not saved.
            if (double.Parse(txtZL.Text) < 0.00)
            {
                MessageBox.Show("找零不能为负数！", "提示");
            }
            else
            {
                Run();
            }
        }
        private void zhaoling()
        {
            // Change = cash + txtYfk + bank card + discount − owed, with any blank box counted as
            // 0. For example, owed 95.5 with 100 in cash and the rest at zero gives 4.5. Any other
            // non-numeric text makes decimal.Parse throw, which is why each caller runs
            // CheckNumber first.
            txtZL.Text = Convert.ToString(decimal.Parse(txtPayCash.Text.Equals("") ? "0" : txtPayCash.Text) + decimal.Parse(txtYfk.Text.Equals("") ? "0" : txtYfk.Text) + decimal.Parse(txtBankCard.Text.Equals("") ? "0" : txtBankCard.Text) + decimal.Parse(txtDiscount.Text.Equals("") ? "0" : txtDiscount.Text) - decimal.Parse(txtCash.Text.Equals("") ? "0" : txtCash.Text));
        }

        private void CheckNumber()
        {
            // The pattern accepts an empty string, plain digits, or digits followed by a dot and
            // at least one digit, so "12", ".5" and "" pass. "-3", "1." and "1,000" are rejected.
            // Only the first failing box is reported. Clearing a box that has a TextChanged
            // handler re-enters this check, and the empty text then passes.
            if (!System.Text.RegularExpressions.Regex.IsMatch(txtPayCash.Text, @"^\d*$|^\d*\.\d{1,}$"))
            {
                MessageBox.Show("请输入数字");
                txtPayCash.Text = "";
                txtPayCash.Focus();
            }
            else if (!System.Text.RegularExpressions.Regex.IsMatch(txtDiscount.Text, @"^\d*$|^\d*\.\d{1,}$"))
            {
                MessageBox.Show("请输入数字");
                txtDiscount.Text = "";
                txtDiscount.Focus();
            }
            else if (!System.Text.RegularExpressions.Regex.IsMatch(txtYfk.Text.Trim(), @"^\d*$|^\d*\.\d{1,}$"))
            {
                MessageBox.Show("请输入数字");
                txtYfk.Text = "";
                txtYfk.Focus();
            }
            else if (!System.Text.RegularExpressions.Regex.IsMatch(txtBankCard.Text.Trim(), @"^\d*$|^\d*\.\d{1,}$"))
            {
                MessageBox.Show("请输入数字");
                txtBankCard.Text = "";
                txtBankCard.Focus();
            }

        }

        private void SetAllValue()
        {
            // Setting three of these boxes fires their TextChanged handlers, so the change box is
            // recalculated after each assignment.
            txtPayCash.Text = "0.00";
            txtDiscount.Text = "0.00";
            txtYfk.Text = "0.00";
            txtBankCard.Text = "0.00";
        }

        /// <summary>
        /// 运行付款
        /// </summary>
        private void Run()
        {

            // The sales channel depends on the login name: logins containing zendazo_c are
            // recorded as offline distribution, and all others as POS retail.
            if (MIDETORConfig.Login_Usr.Contains("zendazo_c"))
            {
                modelt0404.TD0425 = "线下分销";
            }
            else
            {
                modelt0404.TD0425 = "pos零售";
            }
            modelt0404.TM0034 = decimal.Parse(txtDiscount.Text);
            modelt0404.AM0060 = decimal.Parse(txtCash.Text);
            // One timestamp is taken and written to every time field, so all of the order's dates
            // agree to the tick.
            DateTime dt = DateTime.Now;
            modelt0404.EQ0722 = dt;
            // Stores the combo's value code, such as xianjin, rather than its display text.
            modelt0404.AD0510 = ddlPayWay.SelectedValue.ToString();
            modelt0404.AD0545 = "未确认";
            modelt0404.TD0423 = "已付款";
            modelt0404.TD0424 = "未发货";
            modelt0404.TQ0010 = dt;
            modelt0404.EQ0914 = dt;
            modelt0404.AQ0007 = dt;
            modelt0404.TQ0029 = dt;
            modelt0404.AQ2520 = dt;
            modelt0404.AQ2046 = dt;
            modelt0404.AQ2523 = dt;
            modelt0404.AQ2047 = dt;
            modelt0404.AQ0001 = dt;
            modelt0404.AQ0002 = dt;
            modelt0404.EQ0147 = dt;
            modelt0404.TC0114 = ZendazoPublic.loginuser;
            modelt0404.EC0139 = ZendazoPublic.loginuser;
            modelt0404.TC0031 = "pos下单";
            modelt0404.TD0421 = "正常订单";
            modelt0404.AQ0006 = dt;

            // Both local BLLs get the filled model. The lines are inserted only after the header
            // insert leaves Err empty, and the upload runs only when both inserts succeeded.
            PelnoTix.Localhost.BLL.WFPUSER_T0404LocalhostBLL bll0404 = new PelnoTix.Localhost.BLL.WFPUSER_T0404LocalhostBLL(modelt0404);
            PelnoTix.Localhost.BLL.WFPUSER_T0408LocalhostBLL bll0408 = new PelnoTix.Localhost.BLL.WFPUSER_T0408LocalhostBLL(modelt0404);

            try
            {
                bll0404.InsertT0404();

                if (string.IsNullOrEmpty(bll0404.Err))
                {
                    bll0408.InsertT0408();
                    if (string.IsNullOrEmpty(bll0408.Err))
                    {
                        // The local copy is deleted and the model refreshed once the upload call
                        // returns, whatever the server replied, because AddServerDataT0404AndT0408
                        // reports its outcome only through message boxes.
                        AddServerDataT0404AndT0408(modelt0404.AC0018);
                        bll0404.DeleteLocalOrderByAC0018(modelt0404.AC0018);
                        modelt0404.refresh();
                    }
                }
            }
            catch (Exception err)
            {

                // Any exception from the inserts, the upload or the delete is shown in full, stack
                // trace included.
                MessageBox.Show(err.ToString()); ;
            }
        }
        /// <summary>
        /// 将订单整理为明细表并保存
        /// </summary>
        protected void AddServerDataT0404AndT0408(string _ac0018)
        {
            // Builds the upload in a fixed table order: the order header, the order lines from
            // bllt0408, and the one-row payment table from GetPayWay.
            DataSet ds = new DataSet();

            PelnoTix.Localhost.BLL.WFPUSER_T0404LocalhostBLL bllt0404 = new PelnoTix.Localhost.BLL.WFPUSER_T0404LocalhostBLL();
            PelnoTix.Localhost.BLL.WFPUSER_T0408LocalhostBLL bllt0408 = new PelnoTix.Localhost.BLL.WFPUSER_T0408LocalhostBLL();

            DataTable dt0404 = new DataTable();
            dt0404 = bllt0404.GetAC0018(_ac0018);
            if (dt0404 != null)
            {
                // The owed and discount amounts are overwritten from the boxes only when exactly
                // one header row matches the order number.
                if (dt0404.Rows.Count == 1)
                {
                    dt0404.Rows[0]["TM0034"] = decimal.Parse(txtDiscount.Text.Trim());
                    dt0404.Rows[0]["AM0060"] = decimal.Parse(txtCash.Text.Trim());
                }
            }
            ds.Tables.Add(dt0404);
            ds.Tables.Add(bllt0408.GetACT0408(_ac0018));    //订单明细表
            ds.Tables.Add(this.GetPayWay(_ac0018));    //支付方式表
            PelnoTix.Server.BLL.WFPUSER_T0404ServerBLL bll0404 = new PelnoTix.Server.BLL.WFPUSER_T0404ServerBLL();
            DataSet dsOrder = new DataSet();

            // The reply is read from its second table. An errmsg column means failure, and a 提示
            // column holds a note that counts as success when it contains 成功.
            dsOrder = bll0404.GetPosUSR_T0906_13(ds);
            if (string.IsNullOrEmpty(bll0404.Err))
            {
                if (dsOrder.Tables.Count > 1)
                {
                    if (dsOrder.Tables[1] != null)
                    {
                        if (dsOrder.Tables[1].Rows.Count > 0)
                        {
                            string sNum = "";
                            if (dsOrder.Tables[1].Columns.Contains("errmsg"))
                            {
                                sNum = dsOrder.Tables[1].Rows[0]["errmsg"].ToString();
                                MessageBox.Show("生成订单失败:【" + sNum + "】", "提示");
                                // A failure reply with a third table passes that table to
                                // myDelegateErrData when a handler is set. Nothing is passed
                                // otherwise.
                                if (dsOrder.Tables.Count == 3)
                                {
                                    if (dsOrder.Tables[2] != null)
                                    {
                                        DataTable dt = dsOrder.Tables[2];
                                        if (myDelegateErrData != null)
                                        {
                                            myDelegateErrData(dt);
                                        }
                                    }
                                }
                               
                            }
                            else if (dsOrder.Tables[1].Columns.Contains("提示")) 
                            {
                                sNum = dsOrder.Tables[1].Rows[0]["提示"].ToString();
                                if (sNum.Contains("成功"))
                                {
                                    MessageBox.Show("付款成功", "提示");

                                    #region pos小票打印
                                    #region 自动打印
                                    // Printing is optional. If printing throws here, the form
                                    // closes straight away and this method returns before the
                                    // order lines are cleared below.
                                    if (AutomaticPrint())
                                    {
                                        try
                                        {
                                            //打印
                                            PrintBills(dsOrder);
                                        }
                                        catch (Exception)
                                        {
                                            MessageBox.Show("下单成功，打印小票失败.", "提示");
                                            this.Close();
                                            return;
                                        }
                                    }
                                    #endregion

                                    #endregion
                                    // The model's line collection is emptied only on this success
                                    // path, just before the form closes.
                                    modelt0404.T0408.Clear();
                                    this.Close();

                                }
                                else 
                                {
                                    MessageBox.Show( sNum , "提示");
                                   
                                }
                               
                            }
                        }


                    }
                }
            }
            else
            {
                // A transport or server error closes the form after the message, while the
                // error-message path above leaves it open.
                MessageBox.Show("订单生成失败！" + bll0404.Err);
                this.Close();
            }
        }
        /// <summary>
        /// 判断pos是否自动打印小票
        /// </summary>
        /// <returns></returns>
        private bool AutomaticPrint()
        {
            bool IsPrint = false;
            // The relative path is resolved against the process's current directory, not the
            // application folder. A settings file found there takes the place of the server
            // lookup.
            string path = "../UserData/pos参数设置.xml";
            if (File.Exists(path))
            {
                DataSet dsSettingValue = new DataSet();
                dsSettingValue.ReadXml(path);
                #region 是否打印
                // The file must load as exactly one table with both the 参数 and 参数值 columns. Any
                // row whose 参数 is pos是否打印 with 参数值 "1" turns printing on, and every other shape
                // leaves it off.
                if (dsSettingValue != null && dsSettingValue.Tables.Count == 1)
                {
                    if (dsSettingValue.Tables[0].Columns.Contains("参数") &&
                        dsSettingValue.Tables[0].Columns.Contains("参数值"))
                    {
                        foreach (DataRow dr in dsSettingValue.Tables[0].Rows)
                        {
                            if (dr["参数"].ToString() == "pos是否打印" &&
                                dr["参数值"].ToString() == "1")
                            {
                                IsPrint = true;
                                break;
                            }
                        }

                    }
                }
                #endregion
            }
            else
            {
                DataSet dsSettingValue = new DataSet();
                string err = "";
                // Server fallback: the settings come back as the second of exactly two tables and
                // are scanned with the same name/value rule. Any other table count means no
                // printing.
                dsSettingValue = midetor.Server.WFPWS_DataSource.WTSelectDataSet("WT_USR_T0906_22", "", out err);
                if (dsSettingValue != null && dsSettingValue.Tables.Count == 2)
                {
                    foreach (DataRow dr in dsSettingValue.Tables[1].Rows)
                    {
                        if (dr["参数"].ToString() == "pos是否打印")
                        {
                            if (dr["参数值"].ToString() == "1")
                            {
                                IsPrint = true;
                                break;
                            }
                        }       
                    }
                }
            }
            return IsPrint;
        }

        /// <summary>
        /// 打印小票
        /// </summary>
        /// <param name="_ds"></param>
        private void PrintBills(DataSet _ds)
        {
            // Only a reply of exactly five tables is printed. The fourth becomes the line table
            // and the fifth the header table, and other counts are skipped without a message.
            if (_ds != null && _ds.Tables.Count == 5)
            {
                XtraReport report = new XtraReport();
                string path2 = Path.Combine(Application.StartupPath, "打印模板", "pos.repx");
                if (System.IO.File.Exists(path2))
                {
                    report.LoadLayout(path2);
                    _ds.Tables[3].TableName = "订单明细信息";
                    _ds.Tables[4].TableName = "订单信息";
                    // The detail table drives the report's repeating rows, while the whole DataSet
                    // stays the DataSource so the header table is reachable under its new name.
                    report.DataMember = _ds.Tables[3].TableName;
                    report.DataSource = _ds;
                    report.ShowPrintStatusDialog = false;

                    #region 取出本地pos小票打印机

                    // The printer comes from the POS settings rather than the system default, and
                    // the print status dialog is turned off so printing does not show its progress
                    // window.
                    report.PrinterName = PelnoTix.View.PosParameterSetting.GetPosPrinter();

                    #endregion
                    try
                    {
                        // A printer failure is reported here and not rethrown, so the caller's own
                        // catch and early Close are not reached by it.
                        report.Print();

                    }
                    catch (Exception)
                    {
                        MessageBox.Show("下单成功，打印小票失败，请检查本地打印机是否可以打印！", "提示");
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("本地小票模版不存，请下载模版" , "提示");
                }
            }
        }


        /// <summary>
        /// //取出本地(系统)默认打印机
        /// </summary>
        /// <returns></returns>
        private string GetDefaultPrinter()
        {
            // A new PrintDocument's settings start on the system default printer, so its name is
            // that printer's name.
            System.Drawing.Printing.PrintDocument poPrintDoc = new System.Drawing.Printing.PrintDocument();

            return poPrintDoc.PrinterSettings.PrinterName;
        }


        /// <summary>
        /// 进行同步
        /// </summary>
        /// <returns></returns>
        private bool SynchronousLocalData()
        {

            // Requests synchronisation of the order header and line tables under the posOrder key.
            // Only exceptions raised before CalculatePrimeAsync returns make the result false.
            bool IsSynchronousSucceed = true;
            try
            {
                SynchronizationDataServerBLL sdsBLL = new SynchronizationDataServerBLL();
                List<SynchronizationDataServerBLL.SynchronizationData> ListSynchronizationData = new List<SynchronizationDataServerBLL.SynchronizationData>();
                ListSynchronizationData.Add(SynchronizationDataServerBLL.SynchronizationData.SYNCHRONOUSDATA_WFPUSER_T0404);
                ListSynchronizationData.Add(SynchronizationDataServerBLL.SynchronizationData.SYNCHRONOUSDATA_WFPUSER_T0408);

                sdsBLL.Synchronizationdata = ListSynchronizationData;
                sdsBLL.CalculatePrimeAsync("posOrder");
            }
            catch (Exception)
            {

                IsSynchronousSucceed = false;
            }
            return IsSynchronousSucceed;
        }

        private void UpdateLocaldata(string sNum, DataTable dtName)
        {
            PelnoTix.Localhost.BLL.OrderSynchronousDataLocalhostBLL blltables = new PelnoTix.Localhost.BLL.OrderSynchronousDataLocalhostBLL();
            string str0 = sNum;

            // Maps a reply code to a message and a local table update. For example, "4" reports
            // low stock and updates the WFPUSER_T0310 rows in dtName, and any unlisted code does
            // nothing.
            switch (str0)
            {
                case "3":
                    MessageBox.Show("仓库没有该产品,请重新生成订单.");
                    blltables.DeleteRowsWFPUSER_T0310("WFPUSER_T0310", dtName);
                    break;
                case "4":
                    MessageBox.Show("仓库库存不足,请重新生成订单.");
                    blltables.UpdateWFPUSER_T0310("WFPUSER_T0310", dtName);
                    break;
                case "9":
                    MessageBox.Show("客户等级数据不相符,请重新生成订单.");
                    blltables.UpdateCustomerLevelWFPUSER_c1103("WFPUSER_c1103", dtName);
                    break;
                case "10":
                    MessageBox.Show("客户等级价格不相符,请重新生成订单.");
                    blltables.UpdateCustomerLevelPriceWFPUSER_T0314("WFPUSER_T0314", dtName);
                    break;
                case "11":
                    MessageBox.Show("客服预付款余额不足,请重新生成订单.");
                    blltables.UpdateCustomerBalanceWFPUSER_c1103("WFPUSER_c1103", dtName);
                    break;
                case "12":
                    MessageBox.Show("产品价格数据不相符,请重新生成订单.");
                    blltables.UpdateProductPriceWFPUSER_T0304("WFPUSER_T0304", dtName);
                    break;
                default:
                    break;
            }
        }

        private void txtPayCash_TextChanged(object sender, EventArgs e)
        {
            // Validates and then recomputes change on every keystroke, so partial input like "1."
            // shows the number prompt straight away.
            CheckNumber();
            zhaoling();
        }
        /// <summary>
        /// 获取支付情况
        /// </summary>
        /// <param name="_ac0018"></param>
        /// <returns></returns>
        protected DataTable GetPayWay(string _ac0018)
        {
            // Returns one row with three string columns: order number, payment way code and
            // amount. The code and amount are chosen from the displayed payment way.
            DataColumn dc0 = new DataColumn();
            dc0.ColumnName = "订单编号";
            dc0.DataType = Type.GetType("System.String");
            DataTable dt = new DataTable();
            dt.Columns.Add(dc0);

            DataColumn dc = new DataColumn();
            dc.ColumnName = "支付方式";
            dc.DataType = Type.GetType("System.String");
            dt.Columns.Add(dc);

            DataColumn dc1 = new DataColumn();
            dc1.ColumnName = "金额";
            dc1.DataType = Type.GetType("System.String");
            dt.Columns.Add(dc1);

            DataRow dr = dt.NewRow();
            switch (ddlPayWay.Text)
            {
                case "预付款":
                    dr["支付方式"] = "cash";
                    dr["金额"] = txtYfk.Text;

                    break;
                case "现金":
                    dr["支付方式"] = "xianjin";
                    dr["金额"] = txtPayCash.Text;

                    break;
                case "混合支付":
                    dr["支付方式"] = "hhzf";
                    // Mixed payment records the sum of bank card, cash and txtYfk, leaving out the
                    // discount. For example, "50", "30" and "0.00" give "80.00".
                    dr["金额"] = (decimal.Parse(txtBankCard.Text.Trim())
                        + decimal.Parse(txtPayCash.Text.Trim())
                        + decimal.Parse(txtYfk.Text.Trim())).ToString();

                    break;
                // Any other displayed way, including 银行卡, is recorded as xianjin with the cash box
                // amount.
                default:
                    dr["支付方式"] = "xianjin";
                    dr["金额"] = txtPayCash.Text;
                    break;
            }
            dr["订单编号"] = _ac0018;
            dt.Rows.Add(dr);
            return dt;

        }

        private void txtPwd_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Char 13 is the Enter key. The password is checked against the server, and the
            // confirm button is enabled only when no error came back.
            if (e.KeyChar == 13)
            {
                string strErr = "";
                CheckPwdCustomersBalance(ref strErr);

                if (strErr != "")
                {
                    MessageBox.Show(strErr, "提示");
                    btnSure.Enabled = false;
                }
                else
                {
                    btnSure.Enabled = true;
                    btnSure.Focus();
                }
            }
        }
        /// <summary>
        /// 检查密码是否正确并赋值可用余额
        /// </summary>
        /// <param name="Strerr"></param>
        private void CheckPwdCustomersBalance(ref string Strerr)
        {
            string strErr = "";
            // Orders whose EC0139 contains zendazo_a or zendazo_b look the balance up by the
            // customer in EC0151. All others look it up by EC0139. Either way the result is
            // written to txtYfk, which recomputes the change.
            if (modelt0404.EC0139.Contains("zendazo_a") ||
                modelt0404.EC0139.Contains("zendazo_b"))
            {
                strErr = "";
                txtYfk.Text = GetCustomersBalance(modelt0404.EC0151, txtPwd.Text.Trim(), ref strErr);
                Strerr = strErr;

            }
            else
            {
                strErr = "";
                txtYfk.Text = GetBalance(modelt0404.EC0139, txtPwd.Text.Trim(), ref strErr);
                Strerr = strErr;
            }
        }
        private string GetBalance(string ec0139, string pwd, ref string StrErr)
        {
            // On a server error this returns an empty string, so txtYfk is cleared. If the reply
            // lacks two tables or has no balance row, it returns "0.00" and reports a wrong
            // password.
            string retcash = "0.00";

            DataSet ds = new DataSet();
            PelnoTix.Server.BLL.WFPUSER_T0102ServerBLL serverBll = new PelnoTix.Server.BLL.WFPUSER_T0102ServerBLL();
            ds = serverBll.SelectBalacneByEc0139AndPwd(ec0139, pwd);
            if (serverBll.Err != "")
            {
                StrErr = serverBll.Err;
                return "";
            }
            if (ds.Tables.Count == 2 && ds.Tables[1].Rows.Count > 0)
            {
                if (ds.Tables[1].Rows.Count > 0)
                {
                    retcash = ds.Tables[1].Rows[0]["AM0002"].ToString();
                }
            }
            else
                StrErr = "密码错误";
            return retcash;
        }
        private string GetCustomersBalance(string ec0151, string pwd, ref string err)
        {
            // Same reply rules as GetBalance, except that a server error returns "0.00" instead of
            // an empty string.
            string retcash = "0.00";
            DataSet ds = new DataSet();
            PelnoTix.Server.BLL.WFPUSER_T0102ServerBLL serverBll = new PelnoTix.Server.BLL.WFPUSER_T0102ServerBLL();
            ds = serverBll.SelectCustomersBalance(ec0151, pwd);
            if (serverBll.Err != "")
            {
                err = serverBll.Err;
                return retcash;
            }
            if (ds.Tables.Count == 2 && ds.Tables[1].Rows.Count > 0)
            {
                if (ds.Tables[1].Rows.Count > 0)
                {
                    retcash = ds.Tables[1].Rows[0]["AM0002"].ToString();
                }
            }
            else
                err = "密码错误";
            return retcash;
        }

        private void ddlPayWay_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Every user-made choice resets the four amount boxes first. SelectionChangeCommitted
            // does not fire when code sets ddlPayWay.Text, so the fallbacks to cash below do not
            // re-enter this handler.
            SetAllValue();
            // A non-empty EC0151 marks a member customer, and only members may pay from the
            // prepaid balance.
            if (!modelt0404.EC0151.Equals(""))
            {
                if (ddlPayWay.Text.Equals("预付款"))
                {
                    // The cached balance in AM0002 is checked first, with empty treated as 0. For
                    // example, a balance of 50 against 80 owed switches the choice back to cash
                    // before any password or local lookup.
                    if (decimal.Parse(modelt0404.AM0002.Length > 0 ? modelt0404.AM0002 : "0") < decimal.Parse(txtCash.Text))
                    {
                        MessageBox.Show("预付款余额不足，不能使用预付款支付！", "提示");
                        ddlPayWay.Text = "现金";
                        txtPayCash.Enabled = true;
                        return;
                    }
                    txtBankCard.Enabled = false;
                    txtPayCash.Enabled = false;
                    bool isCheckPwd = true;

                    // Mirrors the rule in btnSure_Click. txtPwd is filled with a placeholder so it
                    // is not blank, and the balance is read from the local customer table instead.
                    if (MIDETORConfig.Login_Usr.Contains("zendazo_c") && !modelt0404.IsCheckPwd)
                    {
                        isCheckPwd = false;
                        txtPwd.Text = "不验证";
                    }
                    bool cflag=true;
                    if (!isCheckPwd)
                    {
                        cflag=this.CheckCustomerBalance(modelt0404.EC0151);
                    }
                    // When the password path applies, cflag stays true and the password box is
                    // shown for the Enter-key check. When it is false, the choice falls back to
                    // cash, and the cash block below then runs because Text has changed.
                    if (cflag)
                    {
                        txtYfk.Enabled = true;
                        lblPwd.Visible = true;
                        txtPwd.Visible = true;
                    }
                    else
                    {
                        MessageBox.Show("预付款余额不足，不能使用预付款支付！", "提示");
                        ddlPayWay.Text = "现金";
                        txtPayCash.Enabled = true;
                    }
                }
                if (ddlPayWay.Text.Equals("混合支付"))
                {
                    SetAllValue();
                    txtBankCard.Enabled = true;
                    txtYfk.Enabled = false;
                    txtPayCash.Enabled = true;
                }
                if (ddlPayWay.Text.Equals("现金"))
                {
                    SetAllValue();
                    txtYfk.Enabled = false;
                    txtBankCard.Enabled = false;
                    txtPayCash.Enabled = true;
                }
                if (ddlPayWay.Text.Equals("银行卡"))
                {
                    SetAllValue();
                    txtYfk.Enabled = false;
                    txtPayCash.Enabled = false;
                    txtBankCard.Enabled = true;
                }
            }
            else
            {
                // Non-members can still pick mixed, cash or bank card, but choosing prepaid is
                // refused and the choice reverts to cash.
                if (ddlPayWay.Text.Equals("混合支付"))
                {
                    SetAllValue();
                    txtBankCard.Enabled = true;
                    txtPayCash.Enabled = true;
                    txtYfk.Enabled = false;
                }
                if (ddlPayWay.Text.Equals("预付款"))
                {
                    SetAllValue();
                    txtYfk.Enabled = false;
                    txtBankCard.Enabled = false;
                    MessageBox.Show("当前用户不是会员，不能使用预付卡！", "提示");
                    ddlPayWay.Text = "现金";
                    txtPayCash.Enabled = true;
                }
                else
                {
                    if (ddlPayWay.Text.Equals("现金"))
                    {
                        SetAllValue();
                        txtYfk.Enabled = false;
                        txtBankCard.Enabled = false;
                        txtPayCash.Enabled = true;
                    }
                    if (ddlPayWay.Text.Equals("银行卡"))
                    {
                        SetAllValue();
                        txtYfk.Enabled = false;
                        txtPayCash.Enabled = false;
                        txtBankCard.Enabled = true;
                    }
                }
            }
        }

        private void txtBankCard_TextChanged(object sender, EventArgs e)
        {
            CheckNumber();
            zhaoling();
        }
        /// <summary>
        /// Signature for a handler that receives the server's error table when an order is
        /// rejected.
        /// </summary>
        public delegate void BindErrDataToShoppingCar(DataTable _dt);

        /// <summary>
        /// Null by default. When a handler is assigned, AddServerDataT0404AndT0408 passes it the
        /// third table of a failed reply.
        /// </summary>
        public ZendazoPayCash.BindErrDataToShoppingCar myDelegateErrData = null;

        private void txtYfk_TextChanged(object sender, EventArgs e)
        {
            // Also fired by code that writes txtYfk, such as the balance lookups and SetAllValue,
            // so the change box follows those updates too.
            CheckNumber();
            zhaoling();
        }
        public static bool IsPrint = true;

       
    }
}
