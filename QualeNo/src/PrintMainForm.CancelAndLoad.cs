/*
 * Checks and prints orders for the print main form, with all work driven by the order grid
 * grdwList. Before a print-cancel or a delivery-note print, the check methods walk the ticked rows
 * and stop at the first row that breaks a rule; otherwise they copy the row's keys into a
 * caller-supplied table. The print methods bind a DataSet to a local .repx template, render its
 * pages and send them to preview or to a printer. The printer comes from the strXml settings. When
 * the template list is not ready yet, a load panel is shown and a timer polls LoadOk and
 * LoadError, then resumes the print. Tab clicks fill the print log, summary and secondary-sorting
 * grids, which two buttons then preview.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using WFPCSBase;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Services;
using DevExpress.XtraPrinting;
using TALVENO;
using TALVENO.Helper;
using QualeNo.Server.BLL;

namespace QualeNo
{
    public partial class PrintMainForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Returns the message for the first ticked row that is not printed, is suspended, or is
        /// anything but unshipped, and sets intRow to that row's index. Rows that passed before the
        /// failure are already in dtRes, so on a non-empty result the caller should ignore dtRes.
        /// dtRes must already have the objid, 订单编号 and 快递公司 columns, because the row indexer is
        /// used without a Contains check.
        /// </summary>
        private string CheckCancelPrintFlag(ref DataTable dtRes,ref int intRow)
        {
            string ll_flag;
            string lerr = "";

            // Committing the open editor and current row makes a checkbox the user just clicked
            // visible to GetRowCellValue below; without this, the last click could be read as its
            // old value.
            this.grdOrderList.FocusedView.CloseEditor();
            this.grdOrderList.FocusedView.UpdateCurrentRow();

            DataRow dr;
            for (int i = 0; i < this.grdwList.RowCount; i++)
            {
                ll_flag = this.grdwList.GetRowCellValue(i, "选择").ToString();
                // The tick cell is compared through its string form, so a bound boolean reads as
                // "True" or "False"; each cell read here must be non-null because ToString is
                // called on it directly.
                if (this.grdwList.GetRowCellValue(i, "选择").ToString() == "True")
                {
                    if (this.grdwList.GetRowCellValue(i, "已打印").ToString() == "False")
                    {
                        lerr = "选择的订单编号为[" + this.grdwList.GetRowCellValue(i, "订单编号").ToString() + "]的订单打印状态必须为[已打印]状态!";
                        intRow = i;
                        break;
                    }
                    if (this.grdwList.GetRowCellValue(i, "是否挂起").ToString() == "True")
                    {
                        lerr = "选择的订单编号为[" + this.grdwList.GetRowCellValue(i, "订单编号").ToString() + "]的订单挂起状态必须为[非挂起]状态!";
                        intRow = i;
                        break;
                    }
                    if (this.grdwList.GetRowCellValue(i, "发货状态").ToString() != "未发货")
                    {
                        lerr = "选择的订单编号为[" + this.grdwList.GetRowCellValue(i, "订单编号").ToString() + "]的订单发货状态必须为[未发货]状态!";
                        intRow = i;
                        break;
                    }
                    // A row is appended only after all three checks pass, in grid order.
                    dr = dtRes.NewRow();
                    dr["objid"] = this.grdwList.GetRowCellValue(i, "objid").ToString();
                    dr["订单编号"] = this.grdwList.GetRowCellValue(i, "订单编号").ToString();
                    // The grid's express company code column is stored under the shorter name 快递公司
                    // in the result.
                    dr["快递公司"] = this.grdwList.GetRowCellValue(i, "快递公司编号").ToString();
                    dtRes.Rows.Add(dr);
                }
            }

            // An empty string means every ticked row passed; in that case intRow keeps the value
            // the caller passed in.
            return lerr;

        }


        private void timer1_Tick(object sender, EventArgs e)
        {
            // Nothing happens until loading has finished. On success the timer is disabled first
            // so later ticks cannot start a second print. The panel is hidden and the courier
            // print resumes on Mygridview. On failure, loading restarts and the timer stays
            // enabled, so a later tick retries.
            if (LoadOk)
            {
                if (LoadError == false)
                {
                    this.timer1.Enabled = false;
                    MyHelper.ShowOrHideLoadPanel(false, this, "", this.Left, this.Top, this.Width, this.Height, this.Text);
                    this.PrintCourier(this.Mygridview, sender, null);
                }
                else
                {
                    //重新开始执行 查询快递模板列表
                    this.SelectExpressList_Thernd();
                    MessageBox.Show("加载快递打印模板列表 失败，正在尝试重新加载");
                }
            }
        }

        /// <summary>
        /// 是否打印预览值改变时
        /// </summary>
        private void barChkPrintPre_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The mode is read from the caption, not from Checked. Either "off" caption switches
            // preview on; any other caption, including the "on" caption, switches it off.
            // isPrintPreview, set here, decides in PringInvoice_2 whether to preview or print.
            if (this.barChkPrintPre.Caption.Equals("打印预览(&Y)") ||this.barChkPrintPre.Caption.Equals("打印预览"))
            {
                isPrintPreview = true;
                this.barChkPrintPre.Checked = true;
                this.barChkPrintPre.Caption = "打印预览：开启(&Y)";
            }
            else
            {
                isPrintPreview = false;
                this.barChkPrintPre.Checked = false;
                this.barChkPrintPre.Caption = "打印预览(&Y)";
            }
        }

        private void barButtonItem5_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.PrintInvoice();
        }

        #region 根据query打印条形码三联
        /// <summary>
        /// Fetches the print lists for the orders in ds and builds a two-table master/detail
        /// DataSet. It then renders the strExpressTemplate layout into rpInvoice and previews or
        /// prints it. It returns a message when the BLL fails, when fewer than two tables come
        /// back, or when the template file is missing. An exception is shown in a message box, and
        /// the method then returns "".
        /// </summary>
        private string PringInvoice_2(string strExpressTemplate, DataSet ds, DataTable SelectOrderList)
        {
            WFPUSER_T0404ServerBLL t0404BLL;
            DataSet dsRes;
            XMLOperating myxml;
            string strXMLName;
            string strPrinter;

            try
            {
                strPrinter = "";
                myxml = new XMLOperating();
                t0404BLL = new WFPUSER_T0404ServerBLL();
                dsRes = new DataSet();
                MyHelper.ShowOrHideLoadPanelStatus(true, this, "预览中", "正在加载数据源，请稍候...");
                // DoEvents lets the load panel repaint before the blocking BLL call.
                Application.DoEvents();
                string err;
                dsRes = t0404BLL.Select404List408ListByOrderNumber(ds, "1", this.barEditItemPrintType.EditValue.ToString().Trim());
                err = t0404BLL.Err;
                // The BLL reports failure through its Err property rather than by throwing, so a
                // non-empty Err stops the print here.
                if (!err.Equals(""))
                {
                    return "加载订单打印列表时发生错误!\r\n" + err;
                }
                // Table 1 carries the order rows. With exactly two tables, table 1 is used for
                // both master and detail, as the branch below shows.
                if (dsRes == null || dsRes.Tables.Count < 2)
                {
                    return "没有加载到打印列表，请检查是否存在该数据。";
                }
                MyHelper.ShowOrHideLoadPanelStatus(true, this, "预览中","正在初始化，准备打印，请稍候...");
                Application.DoEvents();

                DataSet printDataSet = new DataSet();
                MyHelper myH = new MyHelper();

                DataTable dtSelectOrderNumber4 = myH.SelectDistinctByField(dsRes.Tables[1].Copy(), "订单编号");

                printDataSet.DataSetName = "订单报表字段";
                // A caller-supplied SelectOrderList is added as is, not copied, and is renamed
                // below, so the caller's table changes name. A table that already belongs to
                // another DataSet cannot be added, and the resulting exception reaches the catch.
                if (SelectOrderList == null)
                    printDataSet.Tables.Add(dsRes.Tables[1].Copy());
                else
                {
                    printDataSet.Tables.Add(SelectOrderList);
                }
                
                // For example, with three tables returned the detail rows come from table 2; with
                // two, table 1 is copied a second time as the detail.
                if(dsRes.Tables.Count>2)
                    printDataSet.Tables.Add(dsRes.Tables[2].Copy());
                else
                    printDataSet.Tables.Add(dsRes.Tables[1].Copy());

                printDataSet.Tables[0].TableName = "订单主表字段";
                printDataSet.Tables[1].TableName = "订单子表字段";
                // Relations.Add with its default constraint creation puts a unique constraint on
                // the master's 订单编号, so duplicate order numbers in the master table throw. Both
                // tables must have that column. The relation is given the same name as the detail
                // table.
                printDataSet.Relations.Add("订单子表字段", printDataSet.Tables[0].Columns["订单编号"], printDataSet.Tables[1].Columns["订单编号"]);

                XtraReport rpBill = new XtraReport();
                // The printer is looked up by the template code, as for every template.
                strPrinter = myxml.G_GetXml(strXml, "打印模板打印机设置", strExpressTemplate, "");
                string fileName = Config.GetConfigPath() + strExpressTemplate + ".repx";
                // A missing layout file returns a message before any report is built.
                if (!System.IO.File.Exists(fileName))
                {
                    return "发货单模板[" + this.barEditItem1.EditValue.ToString() + "]没有下载打印模板，请在模板设置中下载后再操作。";
                }
                XtraReport rpInvoice = new XtraReport();
                rpInvoice.PrinterName = strPrinter;
                XtraReport oReport = new XtraReport();
                // oReport is only a page source. It loads the layout, binds to the master table
                // through DataMember and generates its pages synchronously in CreateDocument.
                oReport.LoadLayout(fileName);
                oReport.PrinterName = strPrinter;
                oReport.DataMember = "订单主表字段";
                oReport.DataSource = printDataSet;
                oReport.CreateDocument();
                // The pages are moved into rpInvoice, which carries the printer name. The status
                // text counts from 1, for example "3/10" for the third of ten pages.
                for (int i = 0; i < oReport.Pages.Count; i++)
                {
                    MyHelper.ShowOrHideLoadPanelStatus(true, this, "预览中", "预览生成中，请稍候：" + (i + 1).ToString() + "/" + oReport.Pages.Count.ToString());
                    rpInvoice.Pages.Add(oReport.Pages[i]);
                }
                MyHelper.ShowOrHideLoadPanelStatus(false, this, "", "");

                // isPrintPreview comes from the preview toggle handler above.
                if (this.isPrintPreview) rpInvoice.ShowPreview(); else rpInvoice.Print();
            }
            catch (Exception ex)
            {
                MyHelper.ShowMessage("错误", "实际打印发货单错误：\r\n" + ex.Message, "错误");
            }
            finally
            {
                // The finally block also runs for the early returns inside the try, so the panel
                // is hidden on every path.
                MyHelper.ShowOrHideLoadPanelStatus(false, this, "", "");
            }
            // Reached after success and after a caught exception alike; the exception has already
            // been shown to the user.
            return "";
        }
        #endregion

        /// <summary>
        /// Checks before a delivery-note print. If the template list is not loaded, it starts
        /// timer2 and returns a fixed message. Otherwise it resolves the template code for the name
        /// in barEditItem1, requires the .repx file, and refreshes UCQuery's print configuration.
        /// It then checks each ticked row and copies it into dtRef, stopping at the first failure
        /// with intRow set and that row selected in the grid.
        /// </summary>
        private string CheckSelectOrderValid_fh(ref DataTable dtRef,ref int intRow,ref string id,ref DataTable SelectDataTableList)
        {
            DataSet ds = new DataSet();
            string ll_flag;
            XMLOperating xmlOper = new XMLOperating();
            string lerr = "";
            string featureName;
            string strTemplate = "";


            this.grdOrderList.FocusedView.CloseEditor();
            this.grdOrderList.FocusedView.UpdateCurrentRow();
            // Passing null skips this. A non-null argument is replaced, through ref, by MyHelper's
            // table of all rows from grdwList.
            if (SelectDataTableList != null)
            {
                SelectDataTableList = MyHelper.GetDgvToTableSelectAll(this.grdwList);
            }

            try
            {
                // The method is not ready when loading is either unfinished or failed. timer2_Tick
                // resumes with PrintInvoice once LoadOk is set without an error.
                if (LoadOk != true || LoadError == true)
                {
                    MyHelper.ShowOrHideLoadPanel(true, this, "正在加载快递打印模板列表...", this.Left,this.Top,this.Width,this.Height, this.Text);
                    this.timer2.Enabled = true;
                    return "模板列表未加载";
                }
                //判断是否已制作模板与对应模板文件是否下载
                //发货单
                featureName = this.barEditItem1.EditValue.ToString();
                // The code is looked up in table 2 of the shared default-template DataSet. An
                // empty result means no default template is set for this delivery-note name.
                strTemplate = this.UCQuery.SelectIDByDeliveryTemplateName(featureName, VelteLioPrintQueryUserControl.dsDefaultTemplate.Tables[2]);
                if (strTemplate.Trim().Equals(""))
                {
                    return "发货单 未设置对应的默认打印模板！请先设置模板后再打印!";
                }
                if (!System.IO.File.Exists(Config.GetConfigPath() + strTemplate + ".repx"))
                {
                    return "本地不存在发货单对应的 [" + strTemplate + ".repx] 模板！请先下载模板到本地!";
                }
                // id is set only after both template checks pass; on the earlier returns it keeps
                // the caller's value.
                id = strTemplate;
                DataRow dr;

                DataSet dsOption = new DataSet();
                WFPCODE_TD0504ServerBLL code = new WFPCODE_TD0504ServerBLL();

                // The parameters are reloaded on every check, and only a two-table result is used.
                // In table 1, each 编码/值 row becomes a dictionary entry. A duplicate code makes Add
                // throw, and a non-numeric value makes Convert.ToInt32 throw; either goes to the
                // catch with lerr still empty.
                dsOption = code.SelectParameters("WT_USR_T0934_49");
                if (dsOption != null && dsOption.Tables.Count == 2)
                {
                    Dictionary<string, int> dictPrintConfig = null;
                    dictPrintConfig = new Dictionary<string, int>();
                    foreach (DataRow drConfig in dsOption.Tables[1].Rows)
                    {
                        dictPrintConfig.Add(drConfig["编码"].ToString(), Convert.ToInt32(drConfig["值"]));
                    }

                    // This hands the parameters to UCQuery before the row loop reads
                    // UCQuery.IsMoneyApproved.
                    UCQuery.SetConfigValues(dictPrintConfig);


                }

                for (int i = 0; i < this.grdwList.RowCount; i++)
                {
                    ll_flag = this.grdwList.GetRowCellValue(i, "选择").ToString();
                    if (this.grdwList.GetRowCellValue(i, "选择").ToString() == "True")
                    {
                        // The required processing status depends on that flag: with financial
                        // approval on, a row must be finance-approved; with it off, a row must be
                        // confirmed.
                        if (UCQuery.IsMoneyApproved)
                        {
                            if (this.grdwList.GetRowCellValue(i, "处理状态").ToString() != "已财务审核")
                            {
                                lerr = "选择的订单编号为[" + this.grdwList.GetRowCellValue(i, "订单编号").ToString() + "]的订单,启用了[是否启用财务审核]参数，处理状态必须为[已财务审核]状态！";
                                intRow = i;
                                // SelectRow highlights the failing row, so the user sees which
                                // order stopped the print.
                                this.grdwList.SelectRow(intRow);
                                break;
                            }
                        }
                        else
                        {
                            if (this.grdwList.GetRowCellValue(i, "处理状态").ToString() != "已确认")
                            {
                                lerr = "选择的订单编号为[" + this.grdwList.GetRowCellValue(i, "订单编号").ToString() + "]的订单状态必须为[已确认]状态！";
                                intRow = i;
                                this.grdwList.SelectRow(intRow);
                                break;
                            }
                        }
                        // A row passes if any one of these holds: paid, awaiting partial refund,
                        // awaiting full refund, or cash on delivery. For example, an unpaid
                        // cash-on-delivery row passes, and an unpaid row that is not cash on
                        // delivery fails.
                        if (this.grdwList.GetRowCellValue(i, "付款状态").ToString() != "已付款" && this.grdwList.GetRowCellValue(i, "付款状态").ToString() != "待退款部分退款" && this.grdwList.GetRowCellValue(i, "付款状态").ToString() != "待退款全部退款" && this.grdwList.GetRowCellValue(i, "是否货到付款").ToString() != "True")
                        {
                            lerr = "选择的订单编号为[" + this.grdwList.GetRowCellValue(i, "订单编号").ToString() + "]的订单付款状态必须为[已付款]、[待退款部分退款]、[待退款全部退款]状态或[货到付款]订单!";
                            intRow = i;
                            this.grdwList.SelectRow(intRow);
                            break;
                        }
                        if (this.grdwList.GetRowCellValue(i, "是否挂起").ToString() == "True")
                        {
                            lerr = "选择的订单编号为[" + this.grdwList.GetRowCellValue(i, "订单编号").ToString() + "]的订单挂起状态必须为[非挂起]状态!";
                            intRow = i;
                            this.grdwList.SelectRow(intRow);
                            break;
                        }
                        dr = dtRef.NewRow();
                        // Each column is filled only if dtRef has it, so callers may pass a
                        // narrower table; missing values stay DBNull. Assigning the objid string
                        // to an Int32 column converts it, so "123" is stored as 123.
                        if (dtRef.Columns.Contains("objid"))
                            dr["objid"] = this.grdwList.GetRowCellValue(i, "objid").ToString();
                        if (dtRef.Columns.Contains("订单编号"))
                            dr["订单编号"] = this.grdwList.GetRowCellValue(i, "订单编号").ToString();
                        if (dtRef.Columns.Contains("快递公司"))
                            dr["快递公司"] = this.grdwList.GetRowCellValue(i, "快递公司编号").ToString();
                        if (dtRef.Columns.Contains("快递单号"))
                            dr["快递单号"] = this.grdwList.GetRowCellValue(i, "快递单号").ToString();
                        if (dtRef.Columns.Contains("快递公司名称"))
                            dr["快递公司名称"] = this.grdwList.GetRowCellValue(i, "快递公司名称").ToString();
                        dtRef.Rows.Add(dr);
                    }
                }
                // After this, dtRef belongs to the local DataSet, and a DataTable can belong to
                // only one DataSet at a time.
                ds.Tables.Add(dtRef);
            }
            catch (Exception ex)
            {
                // The exception is only shown here, and the method then returns lerr as it stood,
                // which may still be "".
                MessageBox.Show("订单是否符合打印条件 异常:" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return lerr;
        }

        /// <summary>
        /// Enabled by CheckSelectOrderValid_fh when the template list is not ready. It uses the
        /// same polling and retry pattern as timer1_Tick but resumes PrintInvoice.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            if (LoadOk)
            {
                if (LoadError == false)
                {
                    this.timer2.Enabled = false;
                    MyHelper.ShowOrHideLoadPanel(false, this, "", this.Left, this.Top, this.Width, this.Height, this.Text);
                    this.PrintInvoice();
                }
                else
                {
                    //重新开始执行 查询快递模板列表
                    this.SelectExpressList_Thernd();
                    MessageBox.Show("加载快递打印模板列表 失败，正在尝试重新加载");
                }
            }
        }

        /// <summary>
        /// Builds the five-column result table, validates the ticked orders and, on success, opens
        /// the Excel print aid dialog on that table. Mygridview is the grid that timer1_Tick later
        /// passes to PrintCourier. A null SelectDataTableList is passed, and the resulting table is
        /// not used here.
        /// </summary>
        private void barButtonItem4_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            int intRow = -1;
            DataTable dtRes = new DataTable();
            // objid is typed Int32, so the string read from the grid is converted on assignment; a
            // non-numeric id would throw.
            dtRes.Columns.Add(new DataColumn("objid", System.Type.GetType("System.Int32")));
            dtRes.Columns.Add(new DataColumn("订单编号", System.Type.GetType("System.String")));
            dtRes.Columns.Add(new DataColumn("快递公司", System.Type.GetType("System.String")));
            dtRes.Columns.Add(new DataColumn("快递单号", System.Type.GetType("System.String")));
            dtRes.Columns.Add(new DataColumn("快递公司名称", System.Type.GetType("System.String")));

            Mygridview = this.grdwList;
            DataTable SelectDataTableList = null;
            string lerr = CheckSelectOrderValid(1, ref dtRes, ref intRow, 2, ref SelectDataTableList);
            if (!lerr.Equals(""))
            {
                MyHelper.ShowMessage("错误", "检查订单条件并获取已选择订单列表错误：\r\n" + lerr, "错误");
            }
            else
            {
                QualeNo.ExcelPrint.VelteLioExcelPrintAidForm eVelteLioExcelPrintAidForm = new QualeNo.ExcelPrint.VelteLioExcelPrintAidForm(dtRes);
                eVelteLioExcelPrintAidForm.ShowDialog();
            }
        }
        #region 全选 / 取消选择按钮
        private void barButtonItem14_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AllSelect();
        }

        /// <summary>
        /// 订单列表全选、取消全选
        /// </summary>
        private void AllSelect()
        {
            // The button is disabled and the grid hidden while the data source is replaced, so a
            // second click cannot start another rebind. The caption decides the direction. The
            // "全选" caption asks GetDgvToTable with true, any other caption with false. The caption
            // is then swapped so the next click does the opposite.
            barBtnSelect1.Enabled = false;
            Cursor = Cursors.WaitCursor;
            this.grdOrderList.Visible = false;
            if (barBtnSelect1.Caption.Equals("全选(&A)"))
            {
                DataTable huoHaoAll = MyHelper.GetDgvToTable(this.grdwList, true);
                // Each click binds the grid to a new table built from grdwList, so column styles
                // are computed again afterwards.
                this.grdOrderList.DataSource = huoHaoAll;
                this.grdOrderList.Controls[0].Width = 300;
                this.CalculateGridViewColumnStyle();
                barBtnSelect1.Caption = "取消全选(&A)";
            }
            else
            {
                DataTable huoHao = MyHelper.GetDgvToTable(this.grdwList, false);
                this.grdOrderList.DataSource = huoHao;
                this.grdOrderList.Controls[0].Width = 300;
                this.CalculateGridViewColumnStyle();
                barBtnSelect1.Caption = "全选(&A)";
            }
            this.grdOrderList.Visible = true;
            Cursor = Cursors.Arrow;
            barBtnSelect1.Enabled = true;

        }

        /// <summary>
        /// Dispatches on the text of the selected tab. The print log tab loads the log with the
        /// argument "200". The summary and secondary-sorting tabs need ticked orders and a chosen
        /// warehouse, then bind result table 1 as read-only.
        /// </summary>
        private void xtraTabControl1_Click(object sender, EventArgs e)
        {
            //打印记录
            if (this.xtraTabControl1.SelectedTabPage.Text.Equals("打印记录"))
            {
                WFPUSER_T1486ServerBLL tLog = new WFPUSER_T1486ServerBLL();

                // The grid is rebound before Err is checked, so on an error it shows whatever the
                // call returned.
                this.grdPrintLogList.DataSource = tLog.SelectPrintLog("200");
                string err = tLog.Err;
                if (!err.Equals(""))
                {
                    MyHelper.ShowMessage("提示", err, "提示");
                    return;
                }
                if (this.grvPrintLogList.Columns.Count > 0)
                {
                    // The first column's read-only flag serves as a marker that all columns were
                    // already locked on an earlier click.
                    if (this.grvPrintLogList.Columns[0].OptionsColumn.ReadOnly != true)
                    {
                        for (int i = 0; i < this.grvPrintLogList.Columns.Count; i++)
                        {
                            this.grvPrintLogList.Columns[i].OptionsColumn.ReadOnly = true;
                        }
                    }
                    DevGridViewHelper D = new DevGridViewHelper();
                    D.ColunmsToDateTime(this.grvPrintLogList);
                }
            }
            //汇总
            else if (this.xtraTabControl1.SelectedTabPage.Text.Equals("汇总"))
            {
                DataTable dt = new DataTable();
                if (MyHelper.IsSelected(this.grdwList, "选择", ref dt))
                {
                    DataSet ds = new DataSet();
                    ds.Tables.Add(dt);
                    WFPUSER_T0404ServerBLL o404 = new WFPUSER_T0404ServerBLL();
                    string wareHous = this.UCQuery.GetWareHous();
                    // Without a warehouse, the user is prompted, the warehouse list is opened, and
                    // the tab stays as it was.
                    if (wareHous.Trim().Equals(""))
                    {
                        MyHelper.ShowMessage("请先在查询条件栏里选择仓库。");
                        this.UCQuery.ShowWareHousList();
                        return;
                    }
                    // ds is replaced by the query result; the input set of ticked orders is no
                    // longer needed.
                    ds = o404.SelectSummary(ds, wareHous);
                    string err = o404.Err;
                    if (!err.Equals(""))
                    {
                        MyHelper.ShowMessage("提示", err, "提示");
                        return;
                    }
                    // Only table 1 of the result is shown; a result with fewer than two tables
                    // leaves the grid as it was.
                    if (ds != null && ds.Tables.Count > 1)
                    {
                        this.grdSummaryList.DataSource = ds.Tables[1];
                        if (this.grvSummaryList.Columns.Count > 0)
                        {
                            for (int i = 0; i < this.grvSummaryList.Columns.Count; i++)
                            {
                                this.grvSummaryList.Columns[i].OptionsColumn.ReadOnly = true;
                            }
                        }
                    }
                }
            }
            //二次分拣打印
            else if (this.xtraTabControl1.SelectedTabPage.Text.Equals("二次分拣"))
            {
                DataTable dt = new DataTable();
                if (MyHelper.IsSelected(this.grdwList, "选择", ref dt))
                {
                    DataSet ds = new DataSet();
                    DataSet ds1 = new DataSet();
                    ds1.Tables.Add(dt);
                    WFPUSER_T0404ServerBLL o404 = new WFPUSER_T0404ServerBLL();
                    string wareHous = this.UCQuery.GetWareHous();
                    if (wareHous.Trim().Equals(""))
                    {
                        MyHelper.ShowMessage("请先在查询条件栏里选择仓库。");
                        this.UCQuery.ShowWareHousList();
                        return;
                    }
                    ds = o404.SelectSecondarysorting(ds1, wareHous);
                    string err = o404.Err;
                    if (!err.Equals(""))
                    {
                        MyHelper.ShowMessage("提示", err, "提示");
                        return;
                    }
                    if (ds != null && ds.Tables.Count > 1)
                    {
                        this.grdSecondarysortingList.DataSource = ds.Tables[1];
                        // An empty column set simply skips the loop, so no count guard is needed
                        // here.
                        for (int i = 0; i < this.grvSecondarysortingList.Columns.Count; i++)
                        {
                            this.grvSecondarysortingList.Columns[i].OptionsColumn.ReadOnly = true;
                        }
                    }
                }
            }

        }

        #endregion


        private void frmQualeNo_SizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Previews the summary grid through the 汇总单 template. It needs at least one selected row
        /// and the downloaded layout. A default printer is required only when the preview toggle is
        /// off. The pages are then copied into one document and previewed.
        /// </summary>
        private void simpleButton3_Click(object sender, EventArgs e)
        {
            try
            {
                DataSet dsh = new DataSet();
                DataSet dsreport = new DataSet();
                DataSet ds = new DataSet();

                if (this.grvSummaryList.SelectedRowsCount == 0)
                {
                    MyHelper.ShowMessage("提示", "没有可打印的数据", "提示");                    
                    return;
                }

                // The same helper with true, as used for select-all, builds the table bound to the
                // 汇总单 data member.
                DataTable dtc = MyHelper.GetDgvToTable(this.grvSummaryList, true);

                dsh.DataSetName = "订单报表字段";
                dsh.Tables.Add(dtc);
                dsh.Tables[0].TableName = "汇总单";

                string strTemplate;
                strTemplate = SelectTemplateCode("汇总单", VelteLioPrintQueryUserControl.dsDefaultTemplate.Tables[2]);
                string fileName = Config.GetConfigPath() + strTemplate + ".repx";
                if (!System.IO.File.Exists(fileName))
                {
                    MyHelper.ShowMessage("提示", "汇总单没有下载打印模板，请在模板设置中下载后再操作。", "提示");
                    return;
                }
                XMLOperating myxml = new XMLOperating();
                string strPrinter;
                // The printer setting key is the template code, as the template settings keep it.
                strPrinter = myxml.G_GetXml(strXml, "打印模板打印机设置", strTemplate, "");
                // barChkPrintPre.Checked is kept in step with isPrintPreview by the toggle
                // handler, so this checks the same preview mode.
                if (this.barChkPrintPre.Checked == false && strPrinter.Trim().Equals(""))
                {
                    MyHelper.ShowMessage("提示", "汇总单没有选择默认的打印机，请在模板设置中设置后再操作。", "提示");
                   return;
                }
               

                PrintingSystem ps = new PrintingSystem();
                XtraReport docFinall = new XtraReport();


                XtraReport oReportOut = new XtraReport();
                oReportOut.LoadLayout(fileName);
                oReportOut.PrinterName = strPrinter;


                oReportOut.DataMember = "汇总单";
                oReportOut.DataSource = dsh;

                oReportOut.CreateDocument();
                // Each page is reported as it is copied, for example "2/5", before the combined
                // document is shown.
                for (int i = 0; i < oReportOut.Pages.Count; i++)
                {
                    MyHelper.ShowOrHideLoadPanelStatus(true, this, "预览中", "预览生成中，请稍候：" + (i + 1).ToString() + "/" + oReportOut.Pages.Count.ToString());
                    docFinall.Pages.Add(oReportOut.Pages[i]);
                }
                MyHelper.ShowOrHideLoadPanelStatus(false, this, "", "");

                docFinall.ShowPreview();
            }
            catch (Exception ex)
            {
                MessageBox.Show("执行打印汇总单二次分拣单方法异常：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The same flow as the summary print, but for the secondary-sorting grid, the 二次分拣单 table
        /// name and its template.
        /// </summary>
        private void simpleButton6_Click(object sender, EventArgs e)
        {
            try
            {
                DataSet dsh = new DataSet();
                DataSet dsreport = new DataSet();
                DataSet ds = new DataSet();

                if (this.grvSecondarysortingList.SelectedRowsCount == 0)
                {
                    MyHelper.ShowMessage("提示", "没有可打印的数据", "提示");
                    return;
                }
                DataTable dtc = MyHelper.GetDgvToTable(this.grvSecondarysortingList, true);

                dsh.DataSetName = "订单报表字段";
                dsh.Tables.Add(dtc);
                dsh.Tables[0].TableName = "二次分拣单";

                string strTemplate;
                // The template code is found by the sheet name in the same default-template table
                // used for the summary sheet.
                strTemplate = SelectTemplateCode("二次分拣单", VelteLioPrintQueryUserControl.dsDefaultTemplate.Tables[2]);
                string fileName = Config.GetConfigPath() + strTemplate + ".repx";
                if (!System.IO.File.Exists(fileName))
                {
                    MyHelper.ShowMessage("提示", "二次分拣单没有下载打印模板，请在模板设置中下载后再操作。", "提示");
                    return;
                }
                XMLOperating myxml = new XMLOperating();
                string strPrinter;
                // The same printer key as the summary print: the template code.
                strPrinter = myxml.G_GetXml(strXml, "打印模板打印机设置", strTemplate, "");
                if (this.barChkPrintPre.Checked == false && strPrinter.Trim().Equals(""))
                {
                    MyHelper.ShowMessage("提示", "二次分拣单没有选择默认的打印机，请在模板设置中设置后再操作。", "提示");
                    return;
                }   

                PrintingSystem ps = new PrintingSystem();
                XtraReport docFinall = new XtraReport();


                XtraReport oReportOut = new XtraReport();
                oReportOut.LoadLayout(fileName);
                oReportOut.PrinterName = strPrinter;


                oReportOut.DataMember = "二次分拣单";
                oReportOut.DataSource = dsh;

                oReportOut.CreateDocument();
                for (int i = 0; i < oReportOut.Pages.Count; i++)
                {
                    MyHelper.ShowOrHideLoadPanelStatus(true, this, "预览中", "预览生成中，请稍候：" + (i + 1).ToString() + "/" + oReportOut.Pages.Count.ToString());
                    docFinall.Pages.Add(oReportOut.Pages[i]);
                }
                MyHelper.ShowOrHideLoadPanelStatus(false, this, "", "");

                docFinall.ShowPreview();
            }
            catch (Exception ex)
            {
                MessageBox.Show("执行打印二次分拣单方法异常：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        
        /// <summary>
        /// The relative path resolves against the process's current directory, so the manual-update
        /// menu appears only when that file sits one level above it.
        /// </summary>
        private void PrintMainForm_Load(object sender, EventArgs e)
        {
            //如果包含手动升级exe，显示菜单
            if (System.IO.File.Exists(@"..\手动更新.exe"))
            {
                this.订单打印手工升级ToolStripMenuItem.Visible = true;
            }
            SetParameters();
             
        }

        /// <summary>
        /// Fills MyParamters with the login user, a mark type of "标记打印", an empty IP address and a
        /// "挂起且打印" value of "0"; it is called once from the form's Load handler.
        /// </summary>
        private void SetParameters()
        {
            this.MyParamters.Add("WFPUSER", TALVENO.Helper.ZendazoPublic.loginuser);
            this.MyParamters.Add("标记类型","标记打印");
            this.MyParamters.Add("IP地址","");
            this.MyParamters.Add("挂起且打印", "0");
        }
    }
}
