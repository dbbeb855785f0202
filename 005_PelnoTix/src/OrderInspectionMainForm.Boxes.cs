/*
 * Drives the order inspection screen's quantity checks and box packing. Edits to the
 * inspected-quantity column of gvProduct are checked against the ordered quantity and update the
 * running total in singleProductPastQuantity. Once that total reaches productQuantity,
 * SubmitDataToServer runs and the waybill rows are marked inspected. The box panel keeps box rows
 * in gvBox, whose "行号" column keys the product selections held in boxHelper. Mouse selections in
 * gvBoxProduct are gathered in lstIndex, moved into boxHelper by the add button, and then hidden
 * from the product list through lstInvisibleRow and the custom row filter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using TALVENO.Helper;
using PelnoTix.View;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using PelnoTix.Server.BLL;
using midetor.classlibrary;

namespace PelnoTix
{
    public partial class OrderInspectionMainForm : Form
    {

        /// <summary>
        /// 提交验货订单
        /// </summary>
        /// <param name="objName"></param>
        /// <param name="expressWaybill"></param>
        /// <param name="txtPickingMember"></param>
        /// <param name="currentUser"></param>
        /// <param name="strErr"></param>
        /// <returns></returns>
        private bool SubmitExamineGoodsData(string objName, string expressWaybill, string txtPickingMember, string currentUser, ref string strErr)
        {
            // Any exception while building the request or calling the server ends here as false,
            // and strErr keeps whatever value it had at that point.
            try
            {
                string err = string.Empty;
                // The server call takes its parameters as a DataSet holding one table with one
                // row: the waybill number and the picking member.
                DataSet parameterDs = new DataSet();
                DataTable parameterdt = new DataTable();
                parameterdt.Columns.Add("ExpressWaybill", typeof(string));
                parameterdt.Columns.Add("PickingMember", typeof(string));
                parameterdt.Rows.Add(new object[] { expressWaybill, txtPickingMember });
                parameterDs.Tables.Add(parameterdt);
                WT_USR_T1006_04ServerBll bll = new WT_USR_T1006_04ServerBll();
                // objName selects the server-side object. The outcome message is read from the
                // "Msg" column of the first row of the second result table.
                DataSet dsResult = bll.SelectWT_USR_T1006_04(objName, parameterDs,currentUser);
                // The BLL's Err is copied to strErr before it is checked, so a non-empty value is
                // both the returned reason and the cause of the false result.
                err = bll.Err;
                strErr = err; 
                if (!string.IsNullOrEmpty(err))
                {
                    return false;
                }
                else
                {
                    // With fewer than two result tables there is no message to read, so the method
                    // returns false with strErr still empty.
                    if (dsResult.Tables.Count > 1)
                    {
                        try
                        {
                            // Only an exact match with "提交成功" counts as success. Any other message
                            // is passed back to the caller through strErr.
                            if (dsResult.Tables[1].Rows[0]["Msg"].ToString() == "提交成功")
                            {
                                return true;
                            }
                            else
                            {
                                strErr = dsResult.Tables[1].Rows[0]["Msg"].ToString();
                            }
                        }
                        catch (Exception e)
                        {
                            // A missing row or "Msg" column in the second table lands here. The
                            // user sees a message box, and the method still returns false.
                            MessageBox.Show("读取返回信息异常：" + e.Message);
                        }
                    }
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }   
 
         /// <summary>
        /// 产品条码输入框不为Focus时，鼠标进入时获得Focus
        /// </summary>
        /// <param name="sender">产品条码输入框</param>
        /// <param name="e"></param>
        private void txtProductBarcode_MouseEnter(object sender, EventArgs e)        
        {
            // Focusing and selecting all the text on hover means the next typed or scanned input
            // replaces the old barcode rather than being appended to it.
            if (!txtProductBarcode.Focused)
            {
                txtProductBarcode.Focus();
                this.txtProductBarcode.SelectAll();
            }
        }


        #region 菜单操作

        private void 参数设置PToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menu = sender as ToolStripMenuItem;
            ParameterSetAidForm setForm = ParameterSetAidForm.Instance;
            // The dialog is opened 25 pixels below the clicked item's top-left corner. The item's
            // bounds are treated as form coordinates and converted to screen coordinates.
            setForm.Location = this.PointToScreen(new System.Drawing.Point(menu.Bounds.X, menu.Bounds.Y + 25));
            setForm.ShowDialog();
        }

        private void 自定义提示音CToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menu = sender as ToolStripMenuItem;
            CustomSoundForm csForm = CustomSoundForm.GetInstance();
            csForm.Location = this.PointToScreen(new System.Drawing.Point(menu.Bounds.X, menu.Bounds.Y + 25));
            csForm.ShowDialog();
        }

        private void 重新上传订单RToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menu = sender as ToolStripMenuItem;
            ManualSubmitDataForm msdForm = ManualSubmitDataForm.GetInstance();
            // The resubmission dialog receives the logged-in user and the WT_USR_T1006_04 object
            // name before it is shown centred and modal.
            msdForm.CurrentUser = ZendazoPublic.loginuser;
            msdForm.ObjName = WT_USR_T1006_04;
            msdForm.StartPosition = FormStartPosition.CenterScreen;
            msdForm.ShowDialog();

        }

        private void 帮助HToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens help for the topic "订单验货".
            midetor.classlibrary.MIDETORConfig.help_Start("订单验货");
        }

        #endregion

        #region 行指示列
        /// <summary>
        /// 订单单号行指示列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvExpressWaybill_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            // Row handles are zero-based and negative for non-data rows, so only data rows get a
            // 1-based number; for example, handle 0 shows "1".
            if (e.Info.IsRowIndicator && e.RowHandle >= 0)
            {
                e.Info.DisplayText = (e.RowHandle + 1).ToString();
            }
        }

        #endregion

        #region 产品信息操作

        //去掉在套装界面中出现的“单品”项
        private void gvProduct_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            // Hides rows of type "套装" whose "产品明细编号" equals their "相关产品编号". Setting Handled makes
            // the grid use this Visible value instead of its own filter. Rows are looked up by
            // ListSourceRow in bsProduct.List, so the grid's source indexes must line up with
            // bsProduct's list.
            if (((System.Data.DataRowView)(bsProduct.List[e.ListSourceRow]))["类型"].ToString() == "套装" && 
                ((System.Data.DataRowView)(bsProduct.List[e.ListSourceRow]))["产品明细编号"].ToString() == ((System.Data.DataRowView)(bsProduct.List[e.ListSourceRow]))["相关产品编号"].ToString())
            {
                e.Visible = false;
                e.Handled = true;
            }
            // The same handler serves gvBoxProduct. There, rows whose source index appears in
            // lstInvisibleRow are hidden as well; sbAddtoBox_Click rebuilds that list through
            // UpdateInvisibleRow.
            GridView view = sender as GridView;
            if (view.Name == "gvBoxProduct" && lstInvisibleRow.Count>0)
            {
                if (IsInvisibleRow(e.ListSourceRow))
                {
                    e.Visible = false;
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// gvProduct 值改变时检测验货数量是否大于订货数量，是则置为0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvProduct_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                // Both the column's name and the field name "验货数量" are accepted.
                if (e.Column.Name == "col验货数量" || e.Column.Name == "验货数量")
                {
                    GridView view = sender as GridView;
                    // preValue is the cell's displayed value before this edit. It is used to take
                    // the old amount out of the running total before the new one is added.
                    int preValue = Convert.ToInt32(view.GetRowCellDisplayText(e.RowHandle, view.Columns["验货数量"]));
                    //验货数量必须为数字
                    string pattern = @"^[0-9]*$";
                    // The pattern accepts only digits, plus the empty string, which the next
                    // branch skips. Signs, spaces and decimals are rejected, and the cell is reset
                    // to 0.
                    if (!Regex.IsMatch(e.Value.ToString(), pattern))
                    {
                        // When cedMsg is checked, the warning is written through ErrLog against
                        // the current waybill instead of shown as a dialog. Every warning in this
                        // file follows the same switch.
                        if (!cedMsg.Checked) ZendazoPublic.ShowDialogMessage("请输入数字"); else ErrLog(txtExpressWaybill.Text, "请输入数字");
                        gvProduct.SelectCell(e.RowHandle, e.Column);
                        gvProduct.SetRowCellValue(e.RowHandle, e.Column, 0);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(e.Value.ToString()))
                        {
                            int inputQuantity = Convert.ToInt32(e.Value);
                            int orderQuantity = Convert.ToInt32(((DataRowView)gvProduct.GetRow(e.RowHandle))["订货数量"]);
                            // An over-count resets the cell to 0 and reopens its editor. The
                            // running total loses preValue because the cell no longer holds it.
                            // For example, with 3 ordered and the cell previously 2, an input of 5
                            // lowers the total by 2 and leaves the cell at 0.
                            if (inputQuantity > orderQuantity)
                            {
                                if (!cedMsg.Checked) ZendazoPublic.ShowDialogMessage("验货数量不能大于订货数量"); else ErrLog(txtExpressWaybill.Text, "验货数量不能大于订货数量");
                                gvProduct.FocusedRowHandle = SelectRowsNum;
                                gvProduct.FocusedColumn = e.Column;
                                gvProduct.SetRowCellValue(e.RowHandle, e.Column, 0);
                                gvProduct.SelectCell(e.RowHandle, e.Column);
                                gvProduct.ShowEditor();
                                gvProduct.IsCellSelected(e.RowHandle, e.Column);
                                singleProductPastQuantity = singleProductPastQuantity - preValue;
                                this.lblExaminedGoodsQuantity.Text = singleProductPastQuantity.ToString();
                            }
                            else
                            {
                                // Example: with a total of 7, a cell previously 2 and a new value
                                // of 3, the total becomes 7 - 2 + 3 = 8 and the label shows 8.
                                singleProductPastQuantity = singleProductPastQuantity - preValue + Convert.ToInt32(e.Value);
                                this.lblExaminedGoodsQuantity.Text = singleProductPastQuantity.ToString();
                                gvProduct.GetDataRow(e.RowHandle)["验货数量"] = e.Value;
                                // Only reaching the exact ordered quantity on a row triggers
                                // feedback. If the order total is still below productQuantity, the
                                // pass sound plays; if it equals productQuantity, the data is
                                // submitted.
                                if (inputQuantity == orderQuantity)
                                {
                                    if (singleProductPastQuantity < productQuantity)
                                    {
                                        PlaySound(Helper.PlaySoundType.单品通过, false);
                                        gvProduct.UpdateCurrentRow();
                                    }
                                    else if (singleProductPastQuantity == productQuantity)
                                    {
                                        //订单产品全部通过，上传数据并修改验货状态
                                        SubmitDataToServer();
                                        // After submission, "未验货" is replaced with "已验货" in every
                                        // waybill row's status, and an empty status is set to
                                        // "已验货" outright.
                                        for (int i = 0; i < gvExpressWaybill.RowCount; i++)
                                        {
                                            if (!gvExpressWaybill.GetRowCellValue(i, "验货状态").ToString().Equals(""))
                                            {
                                                gvExpressWaybill.SetRowCellValue(i, "验货状态", gvExpressWaybill.GetRowCellValue(i, "验货状态").ToString().Replace("未验货", "已验货"));
                                            }
                                            else
                                            {
                                                gvExpressWaybill.SetRowCellValue(i, "验货状态", "已验货");
                                            }
                                        }
                                        // Focus returns to the waybill box so the next order can
                                        // be scanned.
                                        this.txtExpressWaybill.Focus();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("单元格变化前异常：" + ex.Message);
            }
            
        }
        /// <summary>
        /// gvProduct 单元格内容变化时，修改验货数量状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvProduct_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Empty values skip the handler entirely, and isOperating is then left untouched.
            if (!string.IsNullOrEmpty(e.Value.ToString()))
            {
                try
                {
                    // isOperating and the edited field name are recorded before any early return
                    // below.
                    isOperating = true;
                    ColumnFieldName = e.Column.FieldName;

                    // A value below the ordered quantity means the row is incomplete, so nothing
                    // else is checked.
                    if (Convert.ToInt32(e.Value) < Convert.ToInt32(gvProduct.GetDataRow(e.RowHandle)["订货数量"]))
                    {
                      
                        return;
                    }
                    else if (Convert.ToInt32(e.Value) == Convert.ToInt32(gvProduct.GetDataRow(e.RowHandle)["订货数量"]))//判断每行的验货数量，如果都相等，则相关设置
                    {
                        // The edited row counts as complete. Any other row whose "验货数量" is still
                        // below "订货数量" ends the handler without submitting.
                        for (int i = 0;i< gvProduct.DataRowCount;i++)
                        {
                            if (i != e.RowHandle)
                            {
                                if (Convert.ToInt32(gvProduct.GetDataRow(i)["订货数量"]) > Convert.ToInt32(gvProduct.GetDataRow(i)["验货数量"]))
                                {
                                    return;
                                }
                            }
                        }
                        // With every row complete, the running total is set to productQuantity so
                        // it matches the whole order.
                        singleProductPastQuantity = productQuantity;
                        //如果订单产品全部通过，则执行下面代码
                        this.txtExpressWaybill.Focus();
                    }

                    //如果验出来的验货数量等于了订货数量，直接上传数据
                    if (lblExaminedGoodsQuantity.Text.Equals(lblTotalExaminedGoodsQuantity.Text))
                    {
                        // Reached when the value meets or exceeds the ordered quantity. In the
                        // equal case every other row must also be complete. Submission then still
                        // depends on the two labels showing identical text.
                        SubmitDataToServer();
                    }
                }
                catch (Exception ex) { MessageBox.Show(ex.Message); }
            }
        }

        /// <summary>
        /// 修改 GridView 行样式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvProduct_RowStyle(object sender, RowStyleEventArgs e)
        {
            GridView view = sender as GridView;
            // Negative handles are group or special rows that have no data cells.
            if (e.RowHandle < 0) return;

            string ordernum = view.GetRowCellDisplayText(e.RowHandle, view.Columns["订货数量"]);
            string checknum = view.GetRowCellDisplayText(e.RowHandle, view.Columns["验货数量"]);

            // The comparison uses display text, so a row turns green only when both cells show the
            // same text, such as "3" and "3".
            if (ordernum.Equals(checknum))
            {
                e.Appearance.BackColor = System.Drawing.Color.Green;
                e.Appearance.BackColor2 = System.Drawing.Color.GreenYellow;
            }
        }
        #endregion

        #region 箱单信息操作
        /// <summary>
        /// 标题标签居中
        /// </summary>
        private void xtraTabProductAndBox_Click(object sender, EventArgs e)
        {
            DevExpress.XtraTab.XtraTabControl xtab = sender as DevExpress.XtraTab.XtraTabControl;
            // Re-centring only happens when the second tab page is titled "箱单".
            if (xtab.TabPages[1].Text == "箱单")
            {
                // Each label is centred in its panel with x = (panel width - label width) / 2. For
                // example, a 400-wide panel and a 120-wide label put the label at x = 140; y is
                // found the same way.
                lblbox.Location = new Point((panelBox.Size.Width - lblbox.Size.Width) / 2, (panelBox.Size.Height - lblbox.Size.Height) / 2);
                lblBoxDetail.Location = new Point((panelBoxDetail.Size.Width - lblBoxDetail.Size.Width) / 2, (panelBoxDetail.Size.Height - lblBoxDetail.Size.Height) / 2);

                lblBoxProduct.Location = new Point((panelBoxProduct.Size.Width - lblBoxProduct.Size.Width) / 2, (panelBoxProduct.Size.Height - lblBoxProduct.Size.Height) / 2);
            }
        }

        /// <summary>
        /// 菜单拖放后改变中间那三个lable标签位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void splitccLeftRight_SplitterMoved(object sender, EventArgs e)
        {
            // Uses the same centring as the tab click. It is redone here because moving the
            // splitter changes the panel sizes.
            lblbox.Location = new Point((panelBox.Size.Width - lblbox.Size.Width) / 2, (panelBox.Size.Height - lblbox.Size.Height) / 2);
            lblBoxDetail.Location = new Point((panelBoxDetail.Size.Width - lblBoxDetail.Size.Width) / 2, (panelBoxDetail.Size.Height - lblBoxDetail.Size.Height) / 2);

            lblBoxProduct.Location = new Point((panelBoxProduct.Size.Width - lblBoxProduct.Size.Width) / 2, (panelBoxProduct.Size.Height - lblBoxProduct.Size.Height) / 2);
        }

        /// <summary>
        /// 点击“+”按钮，添加一个箱单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sbAddOneBox_Click(object sender, EventArgs e)
        {
            AddNewRow();
        }

        /// <summary>
        /// 添加一个箱单行
        /// </summary>
        private void AddNewRow()
        {
            //箱单表中没有箱单
            if (gvBox.RowCount == 0)
            {
                // With no box rows yet, a fresh table is built with the box columns plus "行号". The
                // first row's "行号" is 0 and later rows get boxHelper.MaxRowNumber + 1, so the
                // value keeps growing after deletions and can key boxHelper entries.
                DataTable newTable = new DataTable();
                DataColumn dc = new DataColumn("箱单号", typeof(string));
                DataColumn dc1 = new DataColumn("订单编号", typeof(string));
                DataColumn dc2 = new DataColumn("快递单号", typeof(string));
                DataColumn dc3 = new DataColumn("操作员", typeof(string));
                DataColumn dc4 = new DataColumn("操作日期", typeof(string));
                //添加一列，维护行号(行号只能往大里增加，不能修改)
                DataColumn dc5 = new DataColumn("行号", typeof(int));

                newTable.Columns.Add(dc);
                newTable.Columns.Add(dc1);
                newTable.Columns.Add(dc2);
                newTable.Columns.Add(dc3);
                newTable.Columns.Add(dc4);
                newTable.Columns.Add(dc5);

                DataRow dr = newTable.NewRow();
                
                // The first box number is "XD", then the two-digit year, month and day (month and
                // day zero-padded to two digits), then the serial "00001": 13 characters in all.
                StringBuilder ydate = new StringBuilder(DateTime.Now.Year.ToString().Remove(0,2));
                if (DateTime.Now.Month >= 10)
                {
                    ydate.Append(DateTime.Now.Month.ToString());
                }
                else
                {
                    ydate.Append("0" + (DateTime.Now.Month.ToString()));
                }
                if (DateTime.Now.Day >= 10)
                {
                    ydate.Append(DateTime.Now.Day.ToString());
                }
                else
                {
                    ydate.Append("0" + (DateTime.Now.Day.ToString()));
                }
                dr["箱单号"] = string.Format("XD{0}00001", ydate.ToString()); 
                // Order and waybill numbers come from the first row of the table behind bsOrder,
                // so an order must be loaded before a box can be added.
                DataView dvOrder = bsOrder.List as DataView;
                dr["订单编号"] = dvOrder.Table.Rows[0]["订单编号"];
                dr["快递单号"] = dvOrder.Table.Rows[0]["快递单号"];
                dr["操作员"] = ZendazoPublic.loginuser;
                dr["操作日期"] = DateTime.Now.ToLongDateString();
                dr["行号"] = 0;
                newTable.Rows.Add(dr);

                // Binding the new table's default view makes this table the one that later rows
                // are added to.
                gControlBox.DataSource = newTable.DefaultView;
                gvBox.FocusedRowHandle = 0;
            }
            else if (gvBox.RowCount > 0)
            {
                // A further box is allowed only once the last box's "行号" has an entry in
                // boxHelper, meaning products have been put into it.
                if (boxHelper.Contains(Convert.ToInt32(gvBox.GetDataRow(gvBox.RowCount - 1)["行号"])))
                {
                    // Later rows go into the table already behind gvBox, which may be one loaded
                    // from the server.
                    DataTable newTable = (gvBox.DataSource as DataView).Table;//从服务器加载的datatable
                    DataRow drModel = gvBox.GetDataRow(gvBox.RowCount - 1);

                    DataRow dr = newTable.NewRow();
                    // The serial is characters 8 to 12 of the last box number, plus one, padded to
                    // five digits; for example, a trailing "00004" becomes "00005". The last box's
                    // 8-character prefix, including its date, is kept.
                    string boxNum = (Convert.ToInt32(drModel["箱单号"].ToString().Substring(8, 5)) + 1).ToString().PadLeft(5, '0');
                    string recoucedBoxNum = drModel["箱单号"].ToString().Substring(0, 8) + boxNum;
                    dr["箱单号"] = recoucedBoxNum;
                    dr["订单编号"] = newTable.Rows[0]["订单编号"];
                    dr["快递单号"] = newTable.Rows[0]["快递单号"];
                    dr["操作员"] = ZendazoPublic.loginuser;
                    dr["操作日期"] = DateTime.Now.ToLongDateString();
                    dr["行号"] = boxHelper.MaxRowNumber + 1;
                    newTable.Rows.Add(dr);
                    sbCancelAddBox.Enabled = false;
                }
                else 
                {
                    if (!cedMsg.Checked) ZendazoPublic.ShowDialogMessage("请为箱单添加产品，否则不允许新加箱单！"); else ErrLog(txtExpressWaybill.Text, "请为箱单添加产品，否则不允许新加箱单！");
                    gvBox.FocusedRowHandle = gvBox.RowCount - 1;
                }
            }
            // This runs after every branch, so focus ends on the last box even when the add was
            // refused.
            gvBox.FocusedRowHandle = gvBox.RowCount - 1;
            this.sbSubOneBox.Enabled = true;
            this.sbClearBox.Enabled = true;
        }   

        /// <summary>
        /// 点击“-”按钮，删除一个箱单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sbSubOneBox_Click(object sender, EventArgs e)
        {
            if(gvBox.FocusedRowHandle>=0)
            {
               // The index from RecoverInvisibleRow is used to remove a boxHelper entry only when
               // it is non-negative.
               int index= RecoverInvisibleRow();
               if (index >= 0)
               {
                   boxHelper.RemoveAt(index);
               }
               // Box numbers are shifted before the row is deleted, so the remaining boxes keep a
               // continuous run of serials.
               ChangeBoxNum(gvBox.FocusedRowHandle);

                gvBox.DeleteSelectedRows();
                // With no boxes left, the buttons return to their starting state, with only adding
                // a box enabled.
                if (gvBox.RowCount == 0)
                {
                    sbAddOneBox.Enabled = true;
                    sbSubOneBox.Enabled = false;
                    sbClearBox.Enabled = false;
                    sbSaveBox.Enabled = false;
                }

                // Both product grids are refreshed so their row filter runs again after the box's
                // entry is gone.
                gvBoxDetail.RefreshData();
                gvBoxProduct.RefreshData();
                
                gvBoxProduct.ExpandAllGroups();
            }
            else
            {
                if (!cedMsg.Checked) ZendazoPublic.ShowDialogMessage("请选择一个箱单！"); else ErrLog(txtExpressWaybill.Text, "请选择一个箱单！");
            }
        }

        /// <summary>
        /// 删除箱单时修改其他箱单编号
        /// </summary>
        /// <param name="p">被删除箱单的行</param>
        private void ChangeBoxNum(int p)
        {
            // Each row from p onward takes the number of the row above it. This leaves the deleted
            // row's number on its successor, and the last row's number falls away. A single
            // remaining row needs no change, and deleting the last row (p = RowCount - 1) changes
            // nothing because no rows follow it.
            if (p == 0)
            {
                if (gvBox.RowCount == 1)
                {
                    return;
                }
                else if (gvBox.RowCount == 2)
                {
                    // With two rows, the second simply takes the first's number.
                    gvBox.GetDataRow(p + 1)["箱单号"] = gvBox.GetDataRow(p)["箱单号"].ToString();
                }
                else if (gvBox.RowCount > 0)
                {
                    // Works from the bottom up so no number is overwritten before it is copied.
                    // Example: with 00001, 00002, 00003 and p = 0, row 2 gets 00002 and row 1 gets
                    // 00001; deleting row 0 leaves 00001 and 00002.
                    for (int i = gvBox.RowCount - 2; i >= p; i--)
                    {
                        gvBox.GetDataRow(i + 1)["箱单号"] = gvBox.GetDataRow(i)["箱单号"];
                    }
                }
            }
            else if (p >= 0 && p < gvBox.RowCount - 1)
            {
                for (int i = gvBox.RowCount - 2; i >= p; i--)
                {
                    gvBox.GetDataRow(i + 1)["箱单号"] = gvBox.GetDataRow(i)["箱单号"];
                }
            }
        }
        /// <summary>
        /// 改变按钮状态
        /// </summary>
        private void SetButtonEnable()
        {
            sbSubOneBox.Enabled = true;
            sbClearBox.Enabled = true;
            sbSaveBox.Enabled = true;

        }


        /// <summary>
        /// 在箱单产品列表中松开鼠标时，记录选中的产品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvBoxProduct_MouseUp(object sender, MouseEventArgs e)
        {
            if (gvBox.RowCount > 0 && gvBoxProduct.SelectedRowsCount > 0)
            {
                string type = null;
                int rowHandleSuit = int.MaxValue;
                int[] selectedRows = gvBoxProduct.GetSelectedRows();
                foreach (int selectRowHandle in selectedRows)
                {
                    // Negative handles in the selection are group rows and are skipped.
                    if (selectRowHandle < 0)
                        continue;
                    // Selected "单品" and "套装" rows are recorded in lstIndex as the type plus the
                    // data source index, which stays stable when filtering changes row handles.
                    // Other types are ignored. lstIndex is not cleared here, so repeated mouse-ups
                    // keep appending until sbAddtoBox_Click takes the list.
                    type = gvBoxProduct.GetDataRow(selectRowHandle)["类型"].ToString();
                    if (type == "单品")
                    {
                        lstIndex.Add(new KeyValuePair<string,int>(type,gvBoxProduct.GetDataSourceRowIndex(selectRowHandle)));
                    }
                    else if (type == "套装")
                    {
                        lstIndex.Add(new KeyValuePair<string,int>(type,gvBoxProduct.GetDataSourceRowIndex(selectRowHandle)));
                    }
                }

                if (lstIndex.Count > 0)
                {
                    // For each key of ht, every selected suit row whose "产品明细编号" matches it adds
                    // one to that key's count in nht. A first match starts the count at 1.
                    foreach (string productDetailCode in ht.Keys)
                    {
                        foreach (KeyValuePair<string, int> kvp in lstIndex)
                        {
                            if (kvp.Key == "套装")
                            {
                                // The stored data source index is turned back into the row's
                                // current handle.
                                rowHandleSuit = gvBoxProduct.GetRowHandle(kvp.Value);
                                string productDetailCode1 = gvBoxProduct.GetDataRow(rowHandleSuit)["产品明细编号"].ToString();
                                if (productDetailCode1 == productDetailCode)
                                {
                                    if (!nht.Contains(productDetailCode))
                                    {
                                        nht.Add(productDetailCode, 1);
                                    }
                                    else
                                    {
                                        nht[productDetailCode] = Convert.ToInt32(nht[productDetailCode]) + 1;
                                    }
                                }
                            }
                        }
                    }
                }
                // The add button is enabled only when the focused box has no boxHelper entry yet.
                // Otherwise the user is told the box already has products.
                if (!boxHelper.Contains(Convert.ToInt32(this.gvBox.GetDataRow(gvBox.FocusedRowHandle)["行号"])) && gvBox.RowCount > 0)
                {
                    this.sbAddtoBox.Enabled = true;
                }
                else
                {
                    if (!cedMsg.Checked) ZendazoPublic.ShowDialogMessage("该箱单已加入产品！"); else ErrLog(txtExpressWaybill.Text, "该箱单已加入产品！");
                }
            }
            else if (gvBox.RowCount == 0)
            {
                if (!cedMsg.Checked) ZendazoPublic.ShowDialogMessage("没有箱单，请添加箱单！"); else ErrLog(txtExpressWaybill.Text, "没有箱单，请添加箱单！");
                // With no boxes, focus moves to the box grid so the user can add one.
                this.gvBox.Focus();
                this.gvBox.SelectRow(this.gvBox.FocusedRowHandle);
            }
        }

        /// <summary>
        ///修改箱单产品行样式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvBoxProduct_RowStyle(object sender, RowStyleEventArgs e)
        {
        }

        /// <summary>
        /// 点击“添加”按钮,将选中的产品添加到选中的箱单中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sbAddtoBox_Click(object sender, EventArgs e)
        {
            if (gvBox.FocusedRowHandle >= 0)
            {
                // JudgeSuit gates the add; when it returns false, nothing changes.
                if (JudgeSuit())
                {
                    // The selections are copied before lstIndex is cleared, so boxHelper keeps its
                    // own list and the next mouse selection starts empty.
                    List<KeyValuePair<string, int>> lstTemp = new List<KeyValuePair<string, int>>();
                    lstTemp.AddRange(lstIndex);
                    lstIndex.Clear();

                    int boxNum = Convert.ToInt32(gvBox.GetDataRow(gvBox.FocusedRowHandle)["行号"]);
                    // A box without an entry gets a new one keyed by its "行号". An existing entry
                    // has the new selections appended.
                    if (!boxHelper.Contains(boxNum))
                    {
                        boxHelper.Add(Convert.ToInt32(gvBox.GetDataRow(gvBox.FocusedRowHandle)["行号"]), lstTemp);
                    }
                    //否则，向箱单里装更多的
                    else
                    {
                        boxHelper.AdditionalData(boxNum, lstTemp);
                    }
                    // The hidden rows are recomputed and the data source refreshed, so the custom
                    // row filter drops products that are now in a box.
                    UpdateInvisibleRow();
                    gControlBoxProduct.RefreshDataSource();//刷新数据源表格

                    this.sbAddtoBox.Enabled = false;
                    gvBoxDetail.Focus();

                    // AddRowToBoxDetail binds the detail grid only on first use.
                    AddRowToBoxDetail();
                    gvBoxDetail.RefreshData();
                    //判断箱单产品列表是否还有数据，如果为空，则保存按钮可用，否则不可用
                    if (gvBoxProduct.RowCount == 0)
                    {
                        // When every product row is hidden, saving becomes possible and adding
                        // boxes is turned off; otherwise the reverse applies.
                        sbSaveBox.Enabled = true;
                        sbAddOneBox.Enabled = false;
                    }
                    //否则，允许添加
                    else
                    {
                        sbSaveBox.Enabled = false;
                        sbAddOneBox.Enabled = true;
                    }
                }
            }
            else
            {
                if (!cedMsg.Checked) ZendazoPublic.ShowDialogMessage("请先选中一个要添加的箱单，再添加产品！"); else ErrLog(txtExpressWaybill.Text, "请先选中一个要添加的箱单，再添加产品！");
            }
        }

        /// <summary>
        /// 判断新加箱单的箱单号是否已在gcboxdetail中存在，如果存在返回true，否则返回false
        /// </summary>
        /// <returns></returns>
        private bool IsExistBoxNum()
        {
            //boxNum为当前gvBox焦点行的行号
            int boxNum = Convert.ToInt32(gvBox.GetDataRow(gvBox.FocusedRowHandle)["行号"]);
            // A non-negative index from boxHelper.GetIndex means the focused box's "行号" already
            // has products recorded.
            int index = boxHelper.GetIndex(boxNum);
            if (index >= 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
         
        private void AddRowToBoxDetail()
        {
            // The detail grid is bound once, to a copy of bsProduct's table. DataTable.Copy
            // duplicates the rows, so edits in the detail grid do not change the product table.
            if (gvBoxDetail.DataSource == null)
            {
                DataTable originalTable = bsProduct.DataSource as DataTable;
                DataTable copyTable = originalTable.Copy();
                gControlBoxDetail.DataSource = copyTable.DefaultView;
            }
        }

        //判断行号是否为listInvisibleRows中的值
        private bool IsInvisibleRow(int index)
        {
            // Linear scan of lstInvisibleRow, called once per row whenever gvBoxProduct filters.
            foreach (int p in lstInvisibleRow)
            {
                if (index == p)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion
    }
}
