/*
 * Validates the orders ticked in the order grid, builds a master/detail data set from a server
 * query and feeds it to a downloaded .repx layout to preview or print express labels. It also
 * loads order details, buyer notes and internal memos when the focused row changes, saves memos
 * and cancels print marks on the server. PrintCourier must assign Mygridview before
 * CheckSelectOrderValid runs, because the validation reads the selection flags and key columns
 * from that view. The query control UCQuery supplies configuration flags, the chosen express
 * company and template lookups. Printer names, the preview flag and grid layouts are kept in local
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using TALVENO.Helper;

using QualeNo.Server.BLL;


using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;


namespace QualeNo
{
    //以下是打印订单主窗体
    public partial class PrintMainForm : XtraForm
    {       
        #region 检查订单是否符合条件
        /// <summary>
        /// 检查订单是否符合条件
        /// </summary>
        /// <param name="intType">1：检查快递打印订单 2： 检查发货单订单</param>
        /// <param name="dtRef"></param>
        /// <returns></returns>
        private string CheckSelectOrderValid(int intType, ref DataTable dtRef, ref int intRow, int type, ref DataTable SelectDataTableList)
        {
            string strSelect = "";
            string strErr = "";
            string strExpressTemplate = "";
            string strExpressName = "";
            // Committing the focused editor and current row first means a checkbox the user has
            // just toggled is already in the 选择 column when the loop reads it.
            grdOrderList.FocusedView.CloseEditor();
            grdOrderList.FocusedView.UpdateCurrentRow();
            if (SelectDataTableList != null)
            {
               // The caller's table is replaced only when it is not null. The replacement holds
               // every selected grid row and later becomes the report's master table in
               // PrintExpressList.
               SelectDataTableList = MyHelper.GetDgvToTableSelectAll(Mygridview); ;
            }
            try
            {
                DataSet dsTmp = new DataSet();
                WFPCODE_TD0504ServerBLL wtd = new WFPCODE_TD0504ServerBLL();
                // Parameter set WT_USR_T0934_49 is used only when exactly two tables come back.
                // Each row of the second table maps 编码 to an integer 值. A duplicate 编码 or a
                // non-numeric 值 throws, and the catch below turns that into an error.
                dsTmp = wtd.SelectParameters("WT_USR_T0934_49");
                if (dsTmp != null && dsTmp.Tables.Count == 2)
                {
                    Dictionary<string, int> MyNameConfig = null;
                    MyNameConfig = new Dictionary<string, int>();
                    foreach (DataRow rr in dsTmp.Tables[1].Rows)
                    {
                        MyNameConfig.Add(rr["编码"].ToString(), Convert.ToInt32(rr["值"]));
                    }

                    UCQuery.SetConfigValues(MyNameConfig);
                }

                // Every ticked row goes through the checks in order. The first failure sets strErr
                // and intRow, selects that row in grdwList and leaves the loop. Rows added to
                // dtRef before the failure stay there, so callers must check the returned string
                // before using the table.
                for (int i = 0; i < Mygridview.RowCount; i++)
                {
                    strSelect = Mygridview.GetRowCellValue(i, "选择").ToString();
                    if (strSelect == "True")
                    {
                        //处理状态

                        if (UCQuery.IsMoneyApproved)
                        {
                            if (grdwList.GetRowCellValue(i, "处理状态").ToString() != "已财务审核")
                            {
                                strErr = "选择的订单编号为[" + grdwList.GetRowCellValue(i, "订单编号").ToString() + "]的订单,启用了[是否启用财务审核]参数，处理状态必须为[已财务审核]状态！";
                                intRow = i;
                                grdwList.SelectRow(intRow);

                                break;
                            }
                        }
                        else
                        {
                            if (grdwList.GetRowCellValue(i, "处理状态").ToString() != "已确认")
                            {
                                strErr = "选择的订单编号为[" + grdwList.GetRowCellValue(i, "订单编号").ToString() + "]的订单状态必须为[已确认]状态！";
                                intRow = i;
                                grdwList.SelectRow(intRow);

                                break;
                            }
                        }
                        //付款状态
                        if (grdwList.GetRowCellValue(i, "付款状态").ToString() != "已付款" &&
                            grdwList.GetRowCellValue(i, "付款状态").ToString() != "待退款部分退款" &&
                            grdwList.GetRowCellValue(i, "付款状态").ToString() != "待退款全部退款" &&
                            grdwList.GetRowCellValue(i, "是否货到付款").ToString() != "True")
                        {
                            // Passing this check needs one of three payment states, 已付款, 待退款部分退款
                            // or 待退款全部退款, or the cash-on-delivery flag set to True.
                            strErr = "选择的订单编号为[" + grdwList.GetRowCellValue(i, "订单编号").ToString() + "]的订单付款状态必须为[已付款]、[待退款部分退款]、[待退款全部退款]状态或[货到付款]订单!";
                            intRow = i;
                            grdwList.SelectRow(intRow);

                            break;
                        }

                        //打印检查快递单，  是不是重复打印订单(检查是否已打印)
                        if (type == 1)
                        {
                            // This applies only to express printing (type 1). An order already
                            // marked as printed is rejected when UCQuery.GetRepeatedlyPrint()
                            // returns true.
                            if (grdwList.GetRowCellValue(i, "已打印").ToString() == "True" && UCQuery.GetRepeatedlyPrint())
                            {
                                strErr = "选择的订单编号为[" + grdwList.GetRowCellValue(i, "订单编号").ToString() + "]的订单打印状态必须为[未打印]状态!";
                                intRow = i;
                                grdwList.SelectRow(intRow);

                                break;
                            }
                        }


                        //挂起状态
                        if (grdwList.GetRowCellValue(i, "是否挂起").ToString() == "True")//挂起状态
                        {
                            // A suspended order is rejected whatever the type.
                            strErr = "选择的订单编号为[" + grdwList.GetRowCellValue(i, "订单编号").ToString() + "]的订单挂起状态必须为[非挂起]状态!";
                            intRow = i;
                            grdwList.SelectRow(intRow);

                            break;
                        }
                        //发货状态
                        if (type == 1)
                        {
                            // Express printing also requires the order to be 未发货.
                            if (grdwList.GetRowCellValue(i, "发货状态").ToString() != "未发货")
                            {
                                strErr = "选择的订单编号为[" + grdwList.GetRowCellValue(i, "订单编号").ToString() + "]的订单发货状态必须为[未发货]状态!";
                                intRow = i;
                                grdwList.SelectRow(intRow);

                                break;
                            }
                        }
                        //打印订单快递模板时进行的检查--------------------------------Begin
                        if (intType == 1 && type == 1)
                        {
                            //判断加载情况
                            if (!LoadOk || LoadError)
                            {
                                // If the template list has not finished loading or it failed, the
                                // load panel is shown, timer1 is started and the method returns at
                                // once. The message starts with 模板列表未加载, and PrintCourier tests
                                // that prefix with StartsWith. The current row is not added to
                                // dtRef.
                                MyHelper.ShowOrHideLoadPanel(true, this, "正在加载快递打印模板列表...", this.Left, this.Top, this.Width, this.Height, this.Text);
                                timer1.Enabled = true;
                                return "模板列表未加载，正在加载请稍候。";
                            }

                            // The template name comes from the barEditItem2 combo. While
                            // barButtonItem17 reloads the list, that combo holds the placeholder
                            // 读取中…….
                            strExpressName =barEditItem2.EditValue.ToString();
                            //判断是否选择打印模板
                            if (strExpressName.Equals(""))
                            {
                                strErr = "没有选择打印模板，请先选择打印模板。";
                                intRow = i;
                                grdwList.SelectRow(intRow);
                                break;
                            }

                            // The name is turned into a template ID through the third table of the
                            // shared dsDefaultTemplate. An empty result means no template matches
                            // the name.
                            strExpressTemplate = UCQuery.SelectIDByTemplateName(strExpressName, VelteLioPrintQueryUserControl.dsDefaultTemplate.Tables[2]);
                            //判断当前快递公司是否有配置打印模板
                            if (strExpressTemplate == "")
                            {
                                strErr = "快递公司:[" + Mygridview.GetRowCellValue(i, "快递公司名称").ToString() + "]未设置对应的默认打印模板，或没有在上方选择打印模板！\r\n请先设置模板并选择模板后再打印!";
                                intRow = i;
                                grdwList.SelectRow(intRow);

                                break;
                            }

                            //判断当前选择的模板在本地是否存在
                            if (!System.IO.File.Exists(Config.GetConfigPath() + strExpressTemplate + ".repx"))
                            {
                                // The layout file is the config path with the ID and .repx
                                // appended. For example, ID T01 resolves to Config.GetConfigPath()
                                // + "T01.repx".
                                strErr = "本地不存在快递公司[" + strExpressName + "]对应的快递打印模板！请先下载模板到本地!";
                                intRow = i;
                                grdwList.SelectRow(intRow);
                                break;
                            }
                        }
                        //打印快递模板时进行的检查--------------------------------End
                        DataRow dr = dtRef.NewRow();
                        // A column is filled only when the caller's table defines it, so one
                        // method serves differently shaped tables. 排序号 is never set here, and 快递单号
                        // is copied only for intType 1.
                        if (dtRef.Columns.Contains("objid"))
                            dr["objid"] = Mygridview.GetRowCellValue(i, "objid").ToString();
                        if (dtRef.Columns.Contains("订单编号"))
                            dr["订单编号"] = Mygridview.GetRowCellValue(i, "订单编号").ToString();
                        if (dtRef.Columns.Contains("快递公司"))
                            dr["快递公司"] = Mygridview.GetRowCellValue(i, "快递公司编号").ToString();
                        if (dtRef.Columns.Contains("快递公司名称"))
                            dr["快递公司名称"] = Mygridview.GetRowCellValue(i, "快递公司名称").ToString();
                        if (intType == 1)
                        {
                            if (dtRef.Columns.Contains("快递单号"))
                                dr["快递单号"] = Mygridview.GetRowCellValue(i, "快递单号").ToString();
                        }

                        dtRef.Rows.Add(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                // After an exception, strErr carries the exception message so callers treat it as a failure.
                MessageBox.Show("订单是否符合打印条件 异常:" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                strErr = "订单是否符合打印条件 异常:" + ex.Message;
            }
            // An empty string means every ticked row passed, and dtRef then holds one row per
            // ticked order in grid order.
            return strErr;
        }
        #endregion
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            QualeNo.IntoSingleNumber.VelteLioIntoSingleNumberAidForm form = new QualeNo.IntoSingleNumber.VelteLioIntoSingleNumberAidForm();
            // The single-number helper form opens modally. The handler does nothing after it
            // closes.
            form.ShowDialog();
        }
        //TemplateDownload Button
        private void barButtonItem17_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The shared template data set is handed to the config form through a static field
            // before the form is created. After the dialog closes and isnewData is true, the
            // express list is requeried and both combos are cleared and show 读取中…… until they are
            // filled again.
            QualeNo.PrintConfig.VelteLioConfigAidForm.dtDefaultTemplate = VelteLioPrintQueryUserControl.dsDefaultTemplate;
            QualeNo.PrintConfig.VelteLioConfigAidForm form = new QualeNo.PrintConfig.VelteLioConfigAidForm();
            form.ShowDialog();
            if (isnewData)
            {
                SelectExpressList_Thernd();
                (barEditItem1.Edit as RepositoryItemComboBox).Items.Clear();
                (barEditItem2.Edit as RepositoryItemComboBox).Items.Clear();
                barEditItem2.EditValue = "读取中……";
                barEditItem1.EditValue = "读取中……";
            }
        }
        private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // 打印快递单
            barBtnExpressasingle.Enabled = false;
            // The print button stays disabled while PrintCourier runs. PrintExpressList calls
            // Application.DoEvents, which could otherwise process a second click in the middle of
            // a print.
            PrintCourier(grdwList, sender, e);

            barBtnExpressasingle.Enabled = true;
        }

        private void RefreshTheList(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The query is rerun through UCQuery and the select-all button caption is reset to its
            // 全选 text.
            UCQuery.btnok(sender, e);
            barBtnSelect1.Caption = "全选(&A)";
        }

       
        /// <summary>
        /// 打印发货单
        /// </summary>
        private void PrintInvoice()
        {
            // The selection table gets objid, order number, express company code, waybill number,
            // company name and a sort number. CheckSelectOrderValid_fh fills it, along with the
            // default invoice template and the selected-rows table.
            DataTable dtSelectList = new DataTable();
            int intRowError = -1;
            //查询对应所选的订单，将其订单编号、快递公司编码、名称、快递单号、转换为结构为以下的id的表dtSelectList
            dtSelectList.Columns.Add(new DataColumn("objid", System.Type.GetType("System.Int32")));
            dtSelectList.Columns.Add(new DataColumn("订单编号", System.Type.GetType("System.String")));
            dtSelectList.Columns.Add(new DataColumn("快递公司", System.Type.GetType("System.String")));
            dtSelectList.Columns.Add(new DataColumn("快递单号", System.Type.GetType("System.String")));
            dtSelectList.Columns.Add(new DataColumn("快递公司名称", System.Type.GetType("System.String")));
            dtSelectList.Columns.Add(new DataColumn("排序号", System.Type.GetType("System.Int32")));

            string strDefaultInvoiceTemplate = "";  //发货单默认模板

            DataTable SelectWithtyInfoTable = new DataTable();
            string strErr = CheckSelectOrderValid_fh(ref dtSelectList, ref intRowError, ref strDefaultInvoiceTemplate, ref SelectWithtyInfoTable);
            if (strErr != "")
            {
                // Only the exact text 模板列表未加载 returns silently. Any other error is shown to the
                // user.
                if (strErr.Equals("模板列表未加载"))
                    return;

                MyHelper.ShowMessage("提示", strErr, "提示");
            }
            else
            {
                if (dtSelectList == null || dtSelectList.Rows.Count <= 0)
                {
                    MyHelper.ShowMessage("提示", "没有选择订单。", "提示");
                }
                else
                {
                    //给已经选择的订单排序，保存页面排序顺号
                    DataRow[] drs = dtSelectList.Select("", "");
                    DataTable dtTemp1 = dtSelectList.Clone();
                    dtTemp1.Clear();
                    for (int i = 0; i < drs.Length; i++)
                    {
                        drs[i]["排序号"] = i;
                        dtTemp1.ImportRow(drs[i]);
                    }

                    dtSelectList = dtTemp1;

                    DataSet dsTemp = new DataSet();
                    // PringInvoice_2 takes a DataSet, so a copy of the numbered table is wrapped
                    // in one. A non-empty result is shown as an invoice printing error.
                    dsTemp.Tables.Add(dtSelectList.Copy());

                    // 打印发货单
                    strErr = PringInvoice_2(strDefaultInvoiceTemplate, dsTemp, SelectWithtyInfoTable);
                    if (!strErr.Equals(""))
                    {
                        MyHelper.ShowMessage("提示", "打印发货单错误：\r\n" + strErr, "提示");
                    }
                }
            }
        }

        /// <summary>
        /// 选择需要打印的订单并发起打印，
        /// </summary>
        /// <param name="gridview"></param>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrintCourier(GridView gridview, object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // These columns receive the rows that CheckSelectOrderValid accepts. 排序号 exists but is
            // left unset by that method.
            DataTable dtPrint = new DataTable();
            int intRow = -1;

            //查询对应所选的订单，将其订单编号、快递公司编码、名称、快递单号、转换为结构为以下的id的表dtSelectList
            dtPrint.Columns.Add(new DataColumn("objid", System.Type.GetType("System.Int32")));
            dtPrint.Columns.Add(new DataColumn("订单编号", System.Type.GetType("System.String")));
            dtPrint.Columns.Add(new DataColumn("快递公司", System.Type.GetType("System.String")));
            dtPrint.Columns.Add(new DataColumn("快递公司名称", System.Type.GetType("System.String")));
            dtPrint.Columns.Add(new DataColumn("快递单号", System.Type.GetType("System.String")));
            dtPrint.Columns.Add(new DataColumn("排序号", System.Type.GetType("System.Int32")));

            // CheckSelectOrderValid reads Mygridview, so the view must be assigned before the
            // call.
            Mygridview = gridview;
            DataTable SelectOrderList = new DataTable();
            // Passing 1 and 1 asks for the full express checks: printed state, shipping state and
            // template checks. The empty, non-null SelectOrderList is replaced with every selected
            // grid row.
            string strResult = CheckSelectOrderValid(1, ref dtPrint, ref intRow, 1, ref SelectOrderList);
           
            if (strResult != "")
            {
                // The message text is the same for both kinds of error. For a loading error the
                // focus stays put; otherwise it moves to the row that failed.
                if (strResult.StartsWith("模板列表未加载"))
                    MessageBox.Show("检查订单是否符合打印条件错误:\r\n" + strResult, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                {
                    MessageBox.Show("检查订单是否符合打印条件错误:\r\n" + strResult, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    grdwList.FocusedRowHandle = intRow;
                }
            }
            else if (dtPrint.Rows.Count > 0)
            {
                //打印
                PrintExpressList(dtPrint, sender, e, SelectOrderList);
            }
            else
            {
                MessageBox.Show("没有选择任何需要打印的订单!", "打印提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 打印快递物流单
        /// </summary>
        /// <param name="dtPrint">已经选中，检查符合要求的订单列表</param>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrintExpressList(DataTable dtPrint, object sender, DevExpress.XtraBars.ItemClickEventArgs e, DataTable SelectOrderList)
        {
            try
            {
                string strErr = "";

                DataSet dsMain = new DataSet();
                DataSet dsZiBiao = new DataSet();   // 用于存放子表信息集合
                DataSet dsTemp = new DataSet();

                string strTag;
                string strRepSet;

                XMLOperating myXml = new XMLOperating();

                bool blnIsPrint = true;
                // An express company has to be chosen in the query control. An empty name or 全部
                // stops the print.
                if (UCQuery.GetExpressName().Equals("") || UCQuery.GetExpressName().Equals("全部"))
                {
                    blnIsPrint = false;
                    MyHelper.ShowMessage("提示", "请先在搜索框中选择要打印的快递公司再操作。", "提示");
                    return;
                }
                //解决预览和打印时，先加载，后执行查询时与不响应滚动条的问题。
                MyHelper.ShowOrHideLoadPanelStatus(true, this, "预览中", "正在加载数据源，请稍候...");
                Application.DoEvents();

                dsTemp.Tables.Add(dtPrint.Copy());

                //根据已选择订单查询快递表头需要的数据及打印需要的数据
                WFPUSER_T0404ServerBLL wpu = new WFPUSER_T0404ServerBLL();
                //dsmain里面有两个table，第1个为服务端处理从内存表中读取的数据，第2个为第1张表进行sql查询返回的数据（多一个快递单号字段）
                dsMain = wpu.SelectDataByObjname("WT_USR_T0934_53", dsTemp, "1",barEditItemPrintType.EditValue.ToString().Trim());

                // The error is read and then cleared on the BLL object, and a non-empty error ends
                // the print after the panel is hidden.
                strErr = wpu.Err;
                wpu.Err = "";

               
                dtPrint.Columns.Add(new DataColumn("intIsPrint", System.Type.GetType("System.Int32")));
                if (strErr != "")
                {
                    MyHelper.ShowOrHideLoadPanelStatus(false, this, "", "");
                    System.Windows.Forms.MessageBox.Show("加载订单打印列表时发生错误!" + strErr, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return;
                }
                MyHelper.ShowOrHideLoadPanelStatus(true, this, "预览中", "正在初始化，准备打印，请稍候...");
                Application.DoEvents();


                MyHelper myHelper = new MyHelper();
                // Report data is built when the server returns the order table (and, as a third
                // table, the detail rows). Fewer tables fall through to the "查询结果为空" message.
                if (dsMain != null && dsMain.Tables.Count >= 2)
                {
                    dsZiBiao.DataSetName = "订单报表字段";
                    // When SelectOrderList is null, the server's second table becomes the master.
                    // Otherwise the selected-rows table from the grid is used as the master.
                    if (SelectOrderList == null)
                        dsZiBiao.Tables.Add(dsMain.Tables[1].Copy());
                    else
                        dsZiBiao.Tables.Add(SelectOrderList);
                    // A third server table becomes the detail table. With only two tables, the
                    // second one is copied again to serve as the detail.
                    if (dsMain.Tables.Count > 2)
                        dsZiBiao.Tables.Add(dsMain.Tables[2].Copy());
                    else
                        dsZiBiao.Tables.Add(dsMain.Tables[1].Copy()); //如果只有一张表，则将第1张复制给第2张


                    // These names are what the report binds to. 订单主表字段 is the DataMember set on
                    // the layout below.
                    dsZiBiao.Tables[0].TableName = "订单主表字段";
                    dsZiBiao.Tables[1].TableName = "订单子表字段";

                    //给主子表指定一种关系
                    dsZiBiao.Relations.Add("订单子表字段", dsZiBiao.Tables[0].Columns["订单编号"], dsZiBiao.Tables[1].Columns["订单编号"]);
                    
                    //根据选择的快递名，查询对应的快递模板
                    String strRepx = SelectTemplateCode(barEditItem2.EditValue.ToString(), VelteLioPrintQueryUserControl.dsDefaultTemplate.Tables[2]);
                    // The template code is looked up again from the combo's name, and the layout
                    // path is built from it.
                    string strFile = Config.GetConfigPath() + strRepx + ".repx";

                    if (!System.IO.File.Exists(strFile))
                    {
                        blnIsPrint = false;
                        MyHelper.ShowMessage("提示", "快递公司[" + barEditItem2.EditValue.ToString() + "]没有下载打印模板，请在模板设置中下载后再操作。", "提示");
                        MyHelper.ShowOrHideLoadPanelStatus(false, this, "", "");
                        return;
                    }


                    //读取该模板对应的配置文件中的打印机名称（按模板编号）
                    strRepSet = myXml.G_GetXml(strXml, "打印模板打印机设置", strRepx, "");

                    //checked是是否预览，是则查询打印机配置，否则选择哪个打印机哪个就打印
                    if (!barChkPrintPre.Checked)
                    {
                        //打印机是否为空
                        if (strRepSet.Trim().Equals(""))
                        {
                            blnIsPrint = false;
                            MyHelper.ShowMessage("提示", "快递公司[" + UCQuery.GetExpressName().Trim() + "]没有选择默认的打印机，请在模板设置中设置后再操作。", "提示");
                            MyHelper.ShowOrHideLoadPanelStatus(false, this, "", "");
                            return;
                        }
                    }

                    PrintingSystem printingsystem = new PrintingSystem();
                    //打印容器
                    DevExpress.XtraReports.UI.XtraReport xtraReport1 = new DevExpress.XtraReports.UI.XtraReport();
                    xtraReport1.PrinterName = strRepSet;

                    //加载模板文件
                    DevExpress.XtraReports.UI.XtraReport xt = new DevExpress.XtraReports.UI.XtraReport();
                    xt.LoadLayout(strFile);
                    xt.PrinterName = strRepSet;
                    //绑定到 repx 的对应数据源,完成报表生成.
                    xt.DataMember = "订单主表字段";
                    xt.DataSource = dsZiBiao;
                    xt.CreateDocument();

                    // The status panel shows progress for each page. A three-page document shows
                    // 1/3, 2/3 and then 3/3.
                    for (int ii = 0; ii < xt.Pages.Count; ii++)
                    {
                        MyHelper.ShowOrHideLoadPanelStatus(true, this, "预览中", "预览生成中，请稍候：" + (ii + 1).ToString() + "/" + xt.Pages.Count.ToString());
                        xtraReport1.Pages.Add(xt.Pages[ii]);
                    }

                    MyHelper.ShowOrHideLoadPanelStatus(false, this, "", "");

                    // The isPrintPreview field decides between ShowPreview and Print.
                    if (isPrintPreview && blnIsPrint) xtraReport1.ShowPreview();

                    if (!isPrintPreview && blnIsPrint) xtraReport1.Print();
                    if (blnIsPrint)
                    {
                        // When auto-tagging is on, the mark-printed handler runs next with the
                        // same sender and event arguments.
                        if (UCQuery.GetAutoTagging())
                        {
                            this.barButtonItem1_ItemClick_1(sender, e);
                        }
                    }
                }
                else
                {
                    MyHelper.ShowOrHideLoadPanelStatus(false, this, "", "");
                    MessageBox.Show("查询结果为空", "提示");
                }
            }
            catch (Exception ex)
            {
                // Any exception hides the status panel before the message, so the panel is not
                // left on screen.
                MyHelper.ShowOrHideLoadPanelStatus(false, this, "", "");
                MessageBox.Show("执行打印快递单方法异常：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 根据传入的名称查询对应的快递模板Code
        /// </summary>
        /// <param name="strExpress"></param>
        /// <param name="dtExpressTemplate"></param>
        /// <returns></returns>
        private string SelectTemplateCode(string strExpress, DataTable dtExpressTemplate)
        {
            // The search is linear and takes the first row whose trimmed 模板名称 equals strExpress
            // exactly, then returns that row's trimmed 模板编号. If nothing matches, the result is an
            // empty string.
            string strTemplateCode = "";
            for (int i = 0; i < dtExpressTemplate.Rows.Count; i++)
            {
                if (strExpress == dtExpressTemplate.Rows[i]["模板名称"].ToString().Trim())
                {
                    strTemplateCode = dtExpressTemplate.Rows[i]["模板编号"].ToString().Trim();
                    break;
                }
            }

            return strTemplateCode;
        }
        #region 查询订单明细
        /// <summary>
        /// 查询订单明细
        /// </summary>
        /// <param name="strOrderNo"></param>
        private void SelectOrderDetail(string strOrderNo)
        {
            // The order number is kept in the orderNum field, and the details are queried for it.
            // On success the second returned table is bound to the detail grid and its date
            // columns are formatted.
            orderNum = strOrderNo;
            WFPUSER_T0408ServerBLL wt = new WFPUSER_T0408ServerBLL();
            DataSet ds = wt.SelectOrderDetailsByOrderNumber(orderNum);
            string errMsg = wt.Err;

            if (errMsg != "")
            {
                MessageBox.Show("加载订单明细列表时发生错误!原因:"+  errMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                grdOrderDetail.DataSource = ds.Tables[1];

                DevGridViewHelper helper = new DevGridViewHelper();
                helper.ColunmsToDateTime(grdwDetail);
            }
        }
        #endregion
        #region 订单列表改变焦点事件
        private void grdwList_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Negative row handles are ignored, so only real data rows load details.
            int intRow = e.FocusedRowHandle;
            if (intRow > -1)
            {
                try
                {
                    // The buyer message and the service note fill their text boxes. After the
                    // details load, the first tab page is selected, and any exception is shown in
                    // a message box.
                    this.txtBuyers.Text = grdwList.GetRowCellValue(intRow, "买家留言").ToString();
                    this.txtCustomers.Text = grdwList.GetRowCellValue(intRow, "客服备注").ToString();
                    //读取订单明细列表
                    SelectMX(intRow);

                    xtraTabControl1.SelectedTabPageIndex = 0;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        #endregion
        #region 查询订单明细 和 买家ID
        /// <summary>
        /// 查询订单明细 和 买家ID
        /// </summary>
        /// <param name="FocusedRowHandle"></param>
        private void SelectMX(int FocusedRowHandle)
        {
            //读取订单明细列
            SelectOrderDetail(grdwList.GetRowCellValue(FocusedRowHandle, "订单编号").ToString().Trim());
            // Buyer ID, internal memo and waybill number come from the focused row. The waybill
            // number and the row handle are also kept in fields.
            txtBuyerId.Text = grdwList.GetRowCellValue(FocusedRowHandle, "买家ID").ToString().Trim();

            //读取订单内部便签
            txtMemoHis.Text = grdwList.GetRowCellValue(FocusedRowHandle, "内部便签").ToString().Trim();
            //保存快递单号
            ExpressNum = grdwList.GetRowCellValue(FocusedRowHandle, "快递单号").ToString().Trim();
            //保存当前选择的行
            SelectRowsNum = FocusedRowHandle;
            // The detail grid's saved column layout is applied only once per form, guarded by
            // blnLoadDetailColumnStyle.
            if (!blnLoadDetailColumnStyle)
            {
                GridViewStyleLocalSet.SelectColumnFromLocal("订单打印订单明细", ref grdwDetail);
                blnLoadDetailColumnStyle = true;
            }
        }
        #endregion
        //窗口关闭时打 print config 写入xml
        private void frmQualeNo_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Both grid layouts are saved first. The preview checkbox is then stored as 是 or 否
            // under 订单打印/是否打印预览.
            SaveGridViewStyleLocal();
            XMLOperating myXml = new XMLOperating();
            string strTemp = myXml.G_GetXml(strXml, "订单打印", "是否打印预览", "") + "".Trim();
            myXml.G_WriteXML(strXml, "订单打印", "是否打印预览", barChkPrintPre.Checked ? "是" : "否");
        }

        //保存非查询的DataGridView的个性化设置
        private void SaveGridViewStyleLocal()
        {
            // The detail key here matches the one SelectMX uses to restore the layout.
            GridViewStyleLocalSet.AddorUpdateColumnToLocal("订单打印订单列表", grdwList.Columns);
            GridViewStyleLocalSet.AddorUpdateColumnToLocal("订单打印订单明细", grdwDetail.Columns);
        }

        private void barButtonItem16_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // 打印清单

        }

       
        #region grdOrderList_Click
        private void grdOrderList_Click(object sender, EventArgs e)
        {
            int intRow = grdwList.FocusedRowHandle;
        }
        #endregion

        private void btnSaveMemo_Click(object sender, EventArgs e)
        {
            // Nothing happens unless a row is focused. The server receives the order number, the
            // existing memo and the new text.
            if (grdwList.FocusedRowHandle > -1)
            {
                this.Cursor = Cursors.WaitCursor;

                WFPUSER_T0404ServerBLL wt = new WFPUSER_T0404ServerBLL();

                wt.UpdateInternalNotesByOrderNumber(grdwList.GetRowCellValue(grdwList.FocusedRowHandle, "订单编号").ToString().Trim(), this.txtMemoHis.Text, this.txtMemoNew.Text);
                string errMsg = wt.Err;

                if (errMsg != "")
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show("追加内部便签时发生错误!" + errMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    //判断是否是追加
                    WFPCODE_TD0504ServerBLL configBll = new WFPCODE_TD0504ServerBLL();
                    // Setting 110501021 chooses the memo mode. A value of 1 appends, so memo A
                    // plus new text B becomes AB; any other value replaces A with B. The grid cell
                    // and the history box are updated to match.
                    string strObjjc = configBll.SelectObjjcByObjname("110501021");   // 修改备注方式
                    errMsg = configBll.Err;

                    if (!errMsg.Trim().Equals(""))
                    {
                        this.Cursor = Cursors.Default;
                        MessageBox.Show("追加内部便签时发生错误!" + errMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        if (strObjjc.Equals("1"))
                        {
                            grdwList.SetRowCellValue(grdwList.FocusedRowHandle, "内部便签", this.txtMemoHis.Text.Trim() + this.txtMemoNew.Text.Trim());
                            this.txtMemoHis.Text = this.txtMemoHis.Text.Trim() + this.txtMemoNew.Text.Trim();
                        }
                        else
                        {
                            grdwList.SetRowCellValue(grdwList.FocusedRowHandle, "内部便签", this.txtMemoNew.Text.Trim());
                            this.txtMemoHis.Text = this.txtMemoNew.Text.Trim();
                        }
                        // The input box is cleared and the cursor restored only after a successful
                        // save. Each error path restores the cursor before showing its message.
                        this.txtMemoNew.Text = "";
                        this.Cursor = Cursors.Default;
                    }
                }
                
            }
        }

        #region 取消标记打印
        private void barButtonItem13_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dtCanle = new DataTable();
            int intRow = 0;
            dtCanle.Columns.Add(new DataColumn("objid", System.Type.GetType("System.Int32")));
            dtCanle.Columns.Add(new DataColumn("订单编号", System.Type.GetType("System.String")));
            dtCanle.Columns.Add(new DataColumn("快递公司", System.Type.GetType("System.String")));
            dtCanle.Columns.Add(new DataColumn("快递单号", System.Type.GetType("System.String")));
            // CheckCancelPrintFlag fills the cancel table and, on failure, returns the row to
            // focus.
            string strErr = CheckCancelPrintFlag(ref dtCanle, ref intRow);
            if (strErr != "")
            {
                MessageBox.Show(strErr, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                grdwList.FocusedRowHandle = intRow;
            }
            else
            {
                // Nothing is sent to the server unless the user confirms.
                if ((MessageBox.Show("是否执行取消标记操作？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No))
                {
                    return;
                }
                
                DataSet dsData = new DataSet();
                string strTempErr = "";
                dsData.Tables.Add(dtCanle.Copy());
                WFPUSER_T0404ServerBLL wt = new WFPUSER_T0404ServerBLL();

                //谁取消的标记加了限制
                MyParamters["IP地址"] = MyHelper.SelectLocalIP() + "，" + MyHelper.SelectPublicIp() + "，" + MyHelper.SelectHostName();
                MyParamters["标记类型"] = "取消打印";
                wt.CommonMethodForSelectOrUpdate("WT_USR_T0934_52", MyParamters, dsData);
                strTempErr = wt.Err;
                if (strTempErr != "")
                {
                    if (strTempErr.Contains("网络问题"))
                    {
                        MessageBox.Show("取消标记打印失败！原因:" + strTempErr, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("取消标记打印失败！原因:" + strTempErr, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    // Only a successful cancel reruns the query, so the grid shows the cleared
                    // print marks.
                    this.RefreshTheList(sender, e);
                }
            }
        }
        #endregion
    }
}
