/*
 * Event handlers for the print form's order grid, toolbar and menus. Manual "mark printed" checks
 * every ticked row of grdwList, gathers the order numbers into a one-column table, and sends it to
 * WFPUSER_T0404ServerBLL. ShowMsg then reads the returned tables and may resubmit with 挂起且打印 set
 * to "1" after the user confirms. Editing the 快递单号 column saves the value on a background thread,
 * and Enter in that column moves editing to the next row. Form-level state links the handlers:
 * MyParamters carries call parameters, ColumnFieldName the last edited column, and drvMouseClick
 * the grid the Excel export reads.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using QualeNo.Server.BLL;
using QualeNo.View;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using QualeNo;
using DevExpress.XtraGrid.Views.Grid;
using TALVENO.Helper;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using QualeNo.Helper.VelteLio;

namespace QualeNo
{
    public partial class PrintMainForm : DevExpress.XtraEditors.XtraForm
    {
       

        /// <summary>
        /// Checks ticked rows in handle order and stops at the first row that fails, keeping its
        /// message and selecting it. Rows whose 选择 cell is not "True" are skipped. The user is
        /// asked to confirm only when every ticked row passes, and answering No sends nothing.
        /// </summary>
        private void barButtonItem1_ItemClick_1(object sender, DevExpress.XtraBars.ItemClickEventArgs e)

        {
            string boolstr = "False";
            int i = -1;
            string Msg = "";
            // One-column list of order numbers to mark; the server calls get a copy of it wrapped
            // in a DataSet.
            DataTable dtUpdatePrint = new DataTable();
            dtUpdatePrint.Columns.Add(new DataColumn("订单编号", System.Type.GetType("System.String")));
            DataRow dr;
            for (int a = 0; a < grdwList.RowCount; a++)
            {
                boolstr = grdwList.GetRowCellValue(a, "选择").ToString();
                if (boolstr == "True")
                {
                    if (grdwList.GetRowCellValue(a, "快递单号").ToString().Equals(""))
                    {
                        Msg = "选择的订单编号为[" + grdwList.GetRowCellValue(a, "订单编号").ToString() + "]的 快递单号 不能为空！";
                        i = a;
                        grdwList.SelectRow(i);
                        break;
                    }
                    // Either of the two listed 处理状态 values passes; any other value stops the loop.
                    if (grdwList.GetRowCellValue(a, "处理状态").ToString() != "已确认" && grdwList.GetRowCellValue(a, "处理状态").ToString() != "已财务审核")
                    {
                        Msg = "选择的订单编号为[" + grdwList.GetRowCellValue(a, "订单编号").ToString() + "]的订单状态必须为[已确认]状态！";
                        i = a;
                        grdwList.SelectRow(i);
                        break;
                    }
                    // Passes if any one holds: paid, 是否货到付款 is "True", or either pending-refund
                    // status. For example, 付款状态 "未付款" with 是否货到付款 "True" passes.
                    if (grdwList.GetRowCellValue(a, "付款状态").ToString() != "已付款"
                        && grdwList.GetRowCellValue(a, "是否货到付款").ToString() != "True"
                        && grdwList.GetRowCellValue(a, "付款状态").ToString() != "待退款部分退款"
                        && grdwList.GetRowCellValue(a, "付款状态").ToString() != "待退款全部退款")
                    {
                        Msg = "选择的订单编号为[" + grdwList.GetRowCellValue(a, "订单编号").ToString() + "]的订单付款状态必须为[已付款]、[待退款部分退款]、[待退款全部退款]状态或[货到付款]状态!";
                        i = a;
                        grdwList.SelectRow(i);
                        break;
                    }
                    // Already-printed rows are blocked only while UCQuery.GetRepeatedlyPrint()
                    // returns true; otherwise a printed order is accepted again.
                    if (grdwList.GetRowCellValue(a, "已打印").ToString() == "True" && UCQuery.GetRepeatedlyPrint())
                    {
                        Msg = "选择的订单编号为[" + grdwList.GetRowCellValue(a, "订单编号").ToString() + "]的订单打印状态必须为[未打印]状态!";
                        i = a;
                        grdwList.SelectRow(i);
                        break;
                    }
                    if (grdwList.GetRowCellValue(a, "发货状态").ToString() != "未发货")
                    {
                        Msg = "选择的订单编号为[" + grdwList.GetRowCellValue(a, "订单编号").ToString() + "]的订单发货状态必须为[未发货]状态!";
                        i = a;
                        grdwList.SelectRow(i);
                        break;
                    }
                    // Carrier name and tracking number are each tested for both null and empty
                    // text.
                    if (grdwList.GetRowCellValue(a, "快递公司名称") == null || grdwList.GetRowCellValue(a, "快递公司名称").ToString() == ""
                        || grdwList.GetRowCellValue(a, "快递单号") == null || grdwList.GetRowCellValue(a, "快递单号").ToString() == "")
                    {
                        Msg = "选择的订单编号为[" + grdwList.GetRowCellValue(a, "订单编号").ToString() + "]的订单必须填写快递公司和快递单号才可标记打印!";
                        i = a;
                        grdwList.SelectRow(i);
                        break;
                    }
                    // A row is added only after it has passed all six checks above.
                    dr = dtUpdatePrint.NewRow();
                    dr["订单编号"] = grdwList.GetRowCellValue(a, "订单编号").ToString();
                    dtUpdatePrint.Rows.Add(dr);
                }

            }
            // A non-empty Msg means a check failed, so nothing is sent and the list is not
            // refreshed.
            if (!Msg.Equals(""))
            {
                grdwList.SelectRow(i);
                MyHelper.ShowMessage(Msg);
                return;
            }
            else
            {
                // The prompt comes before the empty check, so with nothing ticked the user
                // confirms first and then sees the "no order" message.
                if (System.Windows.Forms.MessageBox.Show("是否标记打印？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                {
                    return;
                }
                if (dtUpdatePrint.Rows.Count > 0)
                {
                    WFPUSER_T0404ServerBLL bll = new WFPUSER_T0404ServerBLL();
                    DataSet dstUpdatePrint = new DataSet();
                    dstUpdatePrint.Tables.Add(dtUpdatePrint.Copy());
                    // Client identity sent with the request: local IP, public IP and host name,
                    // joined by a full-width comma.
                    string strIP = MyHelper.SelectLocalIP() + "，" + MyHelper.SelectPublicIp() + "，" + MyHelper.SelectHostName();
                    bll.UpdatePrintStatus("标记打印", strIP, dstUpdatePrint);
                    DataSet dsUpdatePrint = new DataSet();
                    // MyParamters is form-level state that ShowMsg reuses. 挂起且打印 starts at "0" on
                    // every click, and ShowMsg may switch it to "1" for a resubmit.
                    MyParamters["IP地址"] = strIP;
                    MyParamters["标记类型"] = "标记打印";
                    MyParamters["挂起且打印"] = "0";
                    dsUpdatePrint = bll.CommonMethodForSelectOrUpdate("WT_USR_T0934_52", MyParamters, dstUpdatePrint);
                    // Only an empty Err after the second call leads to ShowMsg reading the result.
                    string strErr = bll.Err;
                    if (strErr != "")
                    {
                        MyHelper.ShowMessage("手工标记打印错误，详情：\r\n" + strErr);
                    }
                    else
                    {
                        ShowMsg(dsUpdatePrint, dstUpdatePrint);
                    }
                }
                else
                {
                    MyHelper.ShowMessage("没有选择任何订单。");
                }
                // Runs whenever the user confirmed, whether or not any order was sent.
                RefreshTheList(sender, e);
            }
        }
        /// <summary>
        /// Reads the server result. Table 1, row 0, column 0 holds the message. With three or more
        /// tables, table 2 lists held orders. If it has rows, they are shown with an OK/Cancel
        /// prompt, and OK ("1") resubmits with 挂起且打印 "1" and recurses on the new result. With
        /// exactly two tables the message is shown. A null result, fewer tables, or an empty table
        /// 2 shows nothing. The recursion ends when the user cancels or a reply has no held rows.
        /// </summary>
        private void ShowMsg(DataSet ds, DataSet dstUpdatePrint)
        {
            WFPUSER_T0404ServerBLL bll = new WFPUSER_T0404ServerBLL();
            string strMsg = "";
            if (ds != null)
            {
                if (ds.Tables.Count > 2)
                {
                    // Assumes table 1 holds at least one row.
                    strMsg = ds.Tables[1].Rows[0][0].ToString();
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        StringBuilder sbMsg = new StringBuilder();
                        sbMsg.AppendLine(strMsg);
                        foreach (DataRow dr in ds.Tables[2].Rows)
                        {
                            sbMsg.AppendLine("订单编号[" + dr["订单编号"].ToString() + "] 快递单号[" + dr["快递单号"].ToString() + "];");
                        }
                        sbMsg.AppendLine("请确认已找出挂起单后 再确认标记打印!");
                        string strReturnV = TALVENO.Helper.ZendazoPublic.ShowDialogMsgOKCancel(sbMsg.ToString());
                        if (strReturnV == "1")
                        {
                            // The "1" stays in MyParamters after this call; the next manual mark
                            // resets it to "0".
                            MyParamters["挂起且打印"] = "1";
                            DataSet dsUpdatePrint = bll.CommonMethodForSelectOrUpdate("WT_USR_T0934_52", MyParamters, dstUpdatePrint);
                            ShowMsg(dsUpdatePrint, dstUpdatePrint);
                        }
                    }
                }
                else if (ds.Tables.Count == 2)
                {
                    strMsg = ds.Tables[1].Rows[0][0].ToString();
                    MyHelper.ShowMessage("标记打印，" + strMsg);
                }
            }
        }

        private void PrintMainForm_Paint(object sender, PaintEventArgs e)
        {
            
        }

        /// <summary>
        /// Enter (key value 13) moves focus to the same column in the next row and opens its
        /// editor. This happens only when the last edited column was 快递单号. SelectRowsNum is taken
        /// as the current row, so with 5 rows and SelectRowsNum 3 focus goes to row 4; at row 4
        /// nothing happens.
        /// </summary>
        private void grdwList_KeyUp(object sender, KeyEventArgs e)
        {
            
            if (e.KeyValue == 13)
            {
                if (ColumnFieldName.Equals("快递单号"))
                {
                    if (SelectRowsNum + 1 < grdwList.RowCount)
                    {
                        // The new GridColumn is replaced at once by the grid's own 快递单号 column.
                        GridColumn cc = new GridColumn();
                        cc = grdwList.Columns["快递单号"];
                        grdwList.FocusedRowHandle = SelectRowsNum + 1;
                        grdwList.FocusedColumn = cc;
                        grdwList.SelectCell(SelectRowsNum + 1, cc);
                        grdwList.ShowEditor();
                    }
                    
                }
            }
            
        }

        /// <summary>
        /// Records the edited column for grdwList_KeyUp. Only tracking-number edits are saved, one
        /// worker thread per edit.
        /// </summary>
        private void grdwList_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            
            ColumnFieldName = e.Column.FieldName;
            if (ColumnFieldName.Equals("快递单号"))
            {
                // Order number and tracking number of the edited row are read before the thread
                // starts.
                string editedOrder = grdwList.GetRowCellValue(e.RowHandle, "订单编号").ToString().Trim();
                string editedNumber = grdwList.GetRowCellValue(e.RowHandle, "快递单号").ToString().Trim();
                System.Threading.ThreadStart childref = new System.Threading.ThreadStart(() => UpdateExpressNum(editedOrder, editedNumber));
                System.Threading.Thread thread = new System.Threading.Thread(childref);
                // As a background thread it does not keep the process alive when the form exits.
                thread.IsBackground = true;
                thread.Start();
            }
  
        }

        /// <summary>
        /// Runs on the worker thread. A BLL error and a reply other than "修改成功" are reported
        /// separately, so one call can show two messages.
        /// </summary>
        private void UpdateExpressNum(string ordernum,string ExpressDelivery)
        {
            WFPUSER_T0404ServerBLL bll = new WFPUSER_T0404ServerBLL();
            string strExpressDeliveryMessage = bll.UpdateExpressNum(ordernum, ExpressDelivery);
            if (!bll.Err.Equals(""))
                MyHelper.ShowMessage("修改快递单号失败：" + bll.Err);
            if (!strExpressDeliveryMessage.Equals("修改成功"))
            {
                MyHelper.ShowMessage(strExpressDeliveryMessage);
            }
        }
        private void barButtonItem2_ItemClick_1(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
          
        }

        /// <summary>
        /// Each menu handler passes its own caption without "√ ", so clicking the checked item
        /// applies the same mode again.
        /// </summary>
        private void 隐藏图标ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowOrHideBarIcon(this.隐藏图标ToolStripMenuItem.Text.Replace("√ ", ""));
        }
        /// <summary>
        /// type must match one of the three captions exactly, or nothing changes. Each case gives
        /// the same twelve bar items one paint style and puts "√ " only on the chosen item's
        /// caption.
        /// </summary>
        private void ShowOrHideBarIcon(string type)
        {
            switch (type)
            {
                case "显示工具栏图标和文字":
                    barBtnSelect1.PaintStyle = BarItemPaintStyle.CaptionGlyph;
                    barButtonItem4.PaintStyle = BarItemPaintStyle.CaptionGlyph;
                    barBtnExpressasingle.PaintStyle = BarItemPaintStyle.CaptionGlyph;
                    barButtonItem14.PaintStyle = BarItemPaintStyle.CaptionGlyph;
                    btnRemarkPrint.PaintStyle = BarItemPaintStyle.CaptionGlyph;
                    barChkPrintPre.PaintStyle = BarItemPaintStyle.CaptionGlyph;
                    barSubItem2.PaintStyle = BarItemPaintStyle.CaptionGlyph;
                    barSubItem3.PaintStyle = BarItemPaintStyle.CaptionGlyph;
                    barCheckItem1.PaintStyle = BarItemPaintStyle.CaptionGlyph;
                    barSubItem4.PaintStyle = BarItemPaintStyle.CaptionGlyph;
                    barBtnTemplateSettings.PaintStyle = BarItemPaintStyle.CaptionGlyph;
                    this.barBtnIntoSingleNumber1.PaintStyle = BarItemPaintStyle.CaptionGlyph;
                    this.隐藏图标ToolStripMenuItem.Text = "√ 显示工具栏图标和文字";
                    this.隐藏文字ToolStripMenuItem.Text = "只显示工具栏图标";
                    this.只显示工具栏文字ToolStripMenuItem.Text = "只显示工具栏文字";
                    break;
                // CaptionInMenu shows only the glyph on the bar and keeps the caption for menus.
                case "只显示工具栏图标":
                    barBtnSelect1.PaintStyle = BarItemPaintStyle.CaptionInMenu;
                    barButtonItem4.PaintStyle = BarItemPaintStyle.CaptionInMenu;
                    barBtnExpressasingle.PaintStyle = BarItemPaintStyle.CaptionInMenu;
                    barButtonItem14.PaintStyle = BarItemPaintStyle.CaptionInMenu;
                    btnRemarkPrint.PaintStyle = BarItemPaintStyle.CaptionInMenu;
                    barChkPrintPre.PaintStyle = BarItemPaintStyle.CaptionInMenu;
                    barSubItem2.PaintStyle = BarItemPaintStyle.CaptionInMenu;
                    barSubItem3.PaintStyle = BarItemPaintStyle.CaptionInMenu;
                    barCheckItem1.PaintStyle = BarItemPaintStyle.CaptionInMenu;
                    barSubItem4.PaintStyle = BarItemPaintStyle.CaptionInMenu;
                    barBtnTemplateSettings.PaintStyle = BarItemPaintStyle.CaptionInMenu;
                    this.barBtnIntoSingleNumber1.PaintStyle = BarItemPaintStyle.CaptionInMenu;
                    this.隐藏图标ToolStripMenuItem.Text = "显示工具栏图标和文字";
                    this.隐藏文字ToolStripMenuItem.Text = "√ 只显示工具栏图标";
                    this.只显示工具栏文字ToolStripMenuItem.Text = "只显示工具栏文字";
                    break;
                case "只显示工具栏文字":
                    barBtnSelect1.PaintStyle = BarItemPaintStyle.Caption;
                    barButtonItem4.PaintStyle = BarItemPaintStyle.Caption;
                    barBtnExpressasingle.PaintStyle = BarItemPaintStyle.Caption;
                    barButtonItem14.PaintStyle = BarItemPaintStyle.Caption;
                    btnRemarkPrint.PaintStyle = BarItemPaintStyle.Caption;
                    barChkPrintPre.PaintStyle = BarItemPaintStyle.Caption;
                    barSubItem2.PaintStyle = BarItemPaintStyle.Caption;
                    barSubItem3.PaintStyle = BarItemPaintStyle.Caption;
                    barCheckItem1.PaintStyle = BarItemPaintStyle.Caption;
                    barSubItem4.PaintStyle = BarItemPaintStyle.Caption;
                    barBtnTemplateSettings.PaintStyle = BarItemPaintStyle.Caption;
                    this.barBtnIntoSingleNumber1.PaintStyle = BarItemPaintStyle.Caption;
                    this.隐藏图标ToolStripMenuItem.Text = "显示工具栏图标和文字";
                    this.隐藏文字ToolStripMenuItem.Text = "只显示工具栏图标";
                    this.只显示工具栏文字ToolStripMenuItem.Text = "√ 只显示工具栏文字";
                    break;
            }
        }

        private void 隐藏文字ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowOrHideBarIcon(this.隐藏文字ToolStripMenuItem.Text.Replace("√ ", ""));
        }

        private void 只显示工具栏文字ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowOrHideBarIcon(this.只显示工具栏文字ToolStripMenuItem.Text.Replace("√ ", ""));
        }
        /// <summary>
        /// Multi-select is switched on at press so a drag can select several rows; grdwList_MouseUp
        /// switches it off again.
        /// </summary>
        private void grdwList_MouseDown(object sender, MouseEventArgs e)
        {
            this.grdwList.OptionsSelection.MultiSelect = true;
        }

        /// <summary>
        /// Makes the list the export source. When more than one row is selected, each selected
        /// row's 选择 flag is flipped, then single selection returns on the last row in the array.
        /// Example: rows 2, 3, 4 selected with only 3 ticked leaves 2 and 4 ticked, 3 unticked, and
        /// row 4 selected.
        /// </summary>
        private void grdwList_MouseUp(object sender, MouseEventArgs e)
        {
            drvMouseClick = (GridView)sender;
            if (grdwList.SelectedRowsCount > 1)
            {
                int k = 0;
                int[] i = grdwList.GetSelectedRows();
                for (int j = 0; j < i.Length; j++)
                {
                    int rowselect = i[j];
                    k = rowselect;
                    if (!((bool)(grdwList.GetRowCellValue(rowselect, "选择"))))
                        grdwList.SetRowCellValue(rowselect, "选择", true);
                    else
                        grdwList.SetRowCellValue(rowselect, "选择", false);
                }
                this.grdwList.OptionsSelection.MultiSelect = false;
                grdwList.SelectRow(k);
            }
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            VelteLioSortingListAidForm zendazoListForm = new VelteLioSortingListAidForm();
            zendazoListForm.Show();
        }

        /// <summary>
        /// After a Yes, starts the updater from a relative path one directory up. The process exits
        /// with code 0 only if Start returned without throwing; otherwise the message box appears
        /// and the app keeps running.
        /// </summary>
        private void 订单打印手工升级ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("升级操作需要关闭E店宝，确定关闭E店宝吗？", "升级提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    System.Diagnostics.Process updateProcess = new System.Diagnostics.Process();
                    updateProcess.StartInfo.FileName = System.IO.Path.Combine("..", "手动更新.exe");
                    updateProcess.StartInfo.Arguments = "'paramstr1 paramstr2,paramstr3'";
                    updateProcess.Start();
                    System.Environment.Exit(0);
                }
                catch (Exception)
                {
                    MessageBox.Show("找不到升级文件“手动更新.exe”");
                }
            }
        }

        private void grdwList_MouseEnter(object sender, EventArgs e)
        {
        }

        private void grdwList_MouseLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The note panel shows when buyer or customer text is non-blank and
        /// UCQuery.GetShowNoteMessage() is true. It sits 15 px in from Panel1's bottom-right
        /// corner, so an 800x600 Panel1 and a 200x100 panel2 put it at (585, 485).
        /// </summary>
        private void grdwList_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            if ((txtBuyers.Text.Trim().Length > 0 || txtCustomers.Text.Trim().Length > 0) && UCQuery.GetShowNoteMessage())
            {
                panel2.Visible = true;
                panel2.Location = new System.Drawing.Point(splitContainerControl2.Panel1.Width - panel2.Width - 15, splitContainerControl2.Panel1.Height - panel2.Height - 15);
                panel2.BringToFront();
            }
            else 
            {
                panel2.Visible = false;
            }
        }

        /// <summary>
        /// Colors each data row from the display text of a wfpcolor column, read as a color name by
        /// Color.FromName. Negative handles such as group rows, grids without that column, and
        /// empty text keep the default color.
        /// </summary>
        private void grdwList_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            GridView view = sender as GridView;
            if (e.RowHandle < 0) return;
            if (view.Columns["wfpcolor"] != null)
            {
                string wcolor = view.GetRowCellDisplayText(e.RowHandle, view.Columns["wfpcolor"]);
                if (wcolor != "") e.Appearance.BackColor = System.Drawing.Color.FromName(wcolor);
            }
        }

        /// <summary>
        /// Reuses the list-aid handler, which ignores its arguments.
        /// </summary>
        private void barButtonItem13_ItemClick_1(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            simpleButton1_Click(sender, e);
        }

        private void 导出成ExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
            ExcelOperatingHelper excelHelper = new ExcelOperatingHelper();
            // Exports whichever grid last set drvMouseClick: the list on any mouse up, or the
            // detail grid on a right click. Before either has happened, the list is exported.
            DataTable dt = QualeNo.MyHelper.GetDgvToTable(drvMouseClick ?? grdwList, false);
             excelHelper.OutExcelList(dt);
        }

        /// <summary>
        /// Only a right click makes the detail grid the export source. A failed cast is swallowed
        /// and the previous source is kept.
        /// </summary>
        private void grdOrderDetail_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                try
                {
                    drvMouseClick = (GridView)sender;
                }
                catch
                { 
                }
            }
           
        }

        /// <summary>
        /// Marks ticked orders for external courier printing after a Yes. CheckSelectOrderValid
        /// fills dtUpdatePrint and i, and any error text it returns stops the flow.
        /// </summary>
        private void barButtonItem1_ItemClick_2(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show("是否将选择的订单标记为【快递公司打印】？\r\n请到【外接快递模块】执行具体打印。", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
            {
                return;
            }
            int i = -1;
            DataTable dtUpdatePrint = new DataTable();
            dtUpdatePrint.Columns.Add(new DataColumn("订单编号", System.Type.GetType("System.String")));
            Mygridview = grdwList;
            DataTable AuthDt = null;
            string sendErrMessage = CheckSelectOrderValid(1, ref dtUpdatePrint, ref i, 2,ref AuthDt);
            if (!sendErrMessage.Equals(""))
            {
                MyHelper.ShowMessage("错误", "检查订单条件并获取已选择订单列表错误：\r\n" + sendErrMessage, "错误");
                return;
            }
            // With no order collected, nothing is shown and the list is not refreshed.
            if (dtUpdatePrint.Rows.Count > 0)
            {
                WFPUSER_T0404ServerBLL bll = new WFPUSER_T0404ServerBLL();
                DataSet dstUpdatePrint = new DataSet();
                dstUpdatePrint.Tables.Add(dtUpdatePrint.Copy());
                // The returned string is not used afterwards; only bll.Err decides between the
                // error and success paths.
                sendErrMessage = bll.ExternalPrint(dstUpdatePrint);
                if (bll.Err != "")
                {
                    MyHelper.ShowMessage("错误", "检查订单条件并获取已选择订单列表错误：\r\n" + bll.Err, "错误");
                    return;
                }
                else
                { //刷新界面

                    MyHelper.ShowMessage("标记成功。");
                    RefreshTheList(sender, e);
                }
            }
        }

        /// <summary>
        /// Opens the query settings form, passing it the button's current caption.
        /// </summary>
        private void barButtonItem17_ItemClick_1(object sender, ItemClickEventArgs e)
        {
            QueryConfigAidForm queryConfigForm = new QueryConfigAidForm(barButtonItem17.Caption);
            queryConfigForm.Show();
        }

      
       

    }
}
