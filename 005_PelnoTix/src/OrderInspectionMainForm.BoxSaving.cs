/*
 * Manages the packing-list (box) step of the inspection form and several product-grid and menu
 * handlers. Product rows are assigned to boxes tracked by boxHelper. lstInvisibleRow holds the
 * data-source indices of rows already taken into boxes, and lstRowStyle holds those of the box
 * focused in gvBox so gvBoxDetail can highlight them. sbSaveBox_Click flattens boxHelper into a
 * DataSet through MakeBoxDataSet and sends it to a server BLL, while sbHangOders_Click sends the
 * inspected quantity of every product row. Error messages go to a dialog, or to ErrLog keyed by
 * the express waybill text when cedMsg is checked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using TALVENO.Helper;
using PelnoTix.Helper;
using System.Diagnostics;
using System.IO;

namespace PelnoTix
{
    public partial class OrderInspectionMainForm : System.Windows.Forms.Form
    {
        #region 内部方法
        /// <summary>
        /// 更新不可见行队列方法
        /// </summary>
        private void UpdateInvisibleRow()
        {
            // GetSelectedRows returns view row handles; negative handles are group rows and are
            // skipped below.
            int[] selectRows = this.gvBoxProduct.GetSelectedRows();
            int selectRow;
            int sourceRowHandle;

            foreach (int rowHandle in selectRows)
            {
                selectRow = rowHandle;
                if (selectRow >= 0)
                {
                    // The handle is turned into a data-source index so the stored value still
                    // points at the same record after the view is sorted, grouped or filtered.
                    sourceRowHandle = this.gvBoxProduct.GetDataSourceRowIndex(selectRow);
                    this.lstInvisibleRow.Add(sourceRowHandle);
                }
            }
        }
        /// <summary>
        /// 判断是否符合套装规定的方法
        /// </summary>
        /// <returns>符合：返回true，不符合：返回false</returns>
        private bool JudgeSuit()
        {
            // Pairs each key of ht with the equal key of nht. It fails on the first shared key
            // whose nht count is positive and smaller than the ht count. Example: ht["A"]=3 and
            // nht["A"]=2 gives false, while nht["A"]=0 skips the key. Both foreach loops cast keys
            // to string, so a non-string key throws.
            foreach (string h_key in this.ht.Keys)
            {
                foreach (string nh_key in this.nht.Keys)
                {
                    if (h_key == nh_key && Convert.ToInt32(this.nht[nh_key]) > 0)
                    {
                        if (Convert.ToInt32(this.ht[h_key]) > Convert.ToInt32(this.nht[nh_key]))
                        {
                            if (!this.cedMsg.Checked)
                                ZendazoPublic.ShowDialogMessage("套装中的产品没有全部选中，不允许一个套装分在不同的箱单中！");
                            else
                                ErrLog(this.txtExpressWaybill.Text, "套装中的产品没有全部选中，不允许一个套装分在不同的箱单中！");
                            // Stops at the first offending key, so only one message is shown or
                            // logged per call.
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        #endregion 内部方法

        #region 界面事件
        private void sbSaveBox_Click(object sender, EventArgs e)
        {
            //保存箱单，箱单保存到单独一张表中
            DataSet saveDataSet = MakeBoxDataSet();
            // The save counts as successful only when the result has at least two tables and the
            // second has exactly one row. A null result, fewer tables, or zero or several rows all
            // report failure. The button states are left unchanged either way.
            PelnoTix.Server.BLL.WT_USR_T1006_10ServerBll serverbll = new PelnoTix.Server.BLL.WT_USR_T1006_10ServerBll();
            DataSet ds = serverbll.SelectWT_USR_T1006_10(WT_USR_T1006_10, saveDataSet);

            if (ds != null && ds.Tables.Count >= 2)
            {
                if (ds.Tables[1].Rows.Count == 1)
                {
                    ZendazoPublic.ShowDialogMessage("箱单数据提交成功！");
                }
                else
                {
                 
                    if (!this.cedMsg.Checked)
                        ZendazoPublic.ShowDialogMessage("箱单数据提交失败！");
                    else
                        ErrLog(this.txtExpressWaybill.Text, "箱单数据提交失败！");
                }
            }
            else
            {
                if (!this.cedMsg.Checked)
                    ZendazoPublic.ShowDialogMessage("箱单数据提交失败！");
                else
                    ErrLog(this.txtExpressWaybill.Text, "箱单数据提交失败！");
            }
        }

        /// <summary>
        /// 生成箱单DataSet
        /// </summary>
        /// <returns></returns>
        private DataSet MakeBoxDataSet()
        {
            // Builds one table with a row per distinct product detail code. Each row carries its
            // box number, the order, waybill and operator data of the matching gvBox row, and the
            // unit price from the product table.
            DataSet ds = new DataSet();
            DataTable csbdt = new DataTable();
            DataColumn colEC0307 = new DataColumn("EC0307", typeof(string));//箱单号
            DataColumn colAC0018 = new DataColumn("AC0018", typeof(string));//订单编号
            DataColumn colEC0317 = new DataColumn("EC0317", typeof(string));//快递单号
            DataColumn colObjname = new DataColumn("Objname", typeof(string));//操作员
            DataColumn colTQ0001 = new DataColumn("TQ0001", typeof(DateTime));//操作日期
            DataColumn colAM0024 = new DataColumn("AM0024", typeof(string));//产品价格
            DataColumn colTC0013 = new DataColumn("TC0013", typeof(string));//产品明细编码
            DataColumn colTC0132 = new DataColumn("TC0132", typeof(string));//包装员
            DataColumn colTQ0027 = new DataColumn("TQ0027", typeof(DateTime));//包装日期
            DataColumn colIdentify = new DataColumn("Identify", typeof(int));//标识号
            csbdt.Columns.Add(colEC0307);
            csbdt.Columns.Add(colAC0018);
            csbdt.Columns.Add(colEC0317);
            csbdt.Columns.Add(colObjname);
            csbdt.Columns.Add(colTQ0001);
            csbdt.Columns.Add(colAM0024);
            csbdt.Columns.Add(colTC0013);
            csbdt.Columns.Add(colTC0132);
            csbdt.Columns.Add(colTQ0027);
            csbdt.Columns.Add(colIdentify);

            // The product rows are read from bsProduct, and boxHelper stores indices into this
            // table.
            DataTable dt = this.bsProduct.DataSource as DataTable;
            string productDetail = null;//记录明细号
            int i = 1;
            string packager = ZendazoPublic.loginuser;

            // Box m is paired with the gvBox row at visible position m, so the order of gvBox rows
            // must match the order of LstBoxNum.
            for (int m = 0; m < this.boxHelper.LstBoxNum.Count; m++) // 遍历所有箱单，并存入临时容器中，以便提交
            {
                DataRow row = gvBox.GetDataRow(gvBox.GetRowHandle(m));
                // Identify restarts at 1 for every box. Example: box 1 with three new products
                // gives 1, 2, 3, and box 2 starts again at 1.
                i = 1;
                for (int n = 0; n < this.boxHelper.LstRowIndex[m].Count; n++)
                {
                    // The pair's Value is a data-source row index into dt.
                    productDetail = dt.Rows[boxHelper.LstRowIndex[m][n].Value]["产品明细编号"].ToString();
                    // A product detail code already written for any earlier box is skipped, so
                    // each code appears once in the whole table, and the first box holding it
                    // wins. Identify only counts rows that are actually added.
                    if (!IsProductDetail(csbdt, productDetail))
                    {
                        DataRow csbrow = csbdt.NewRow();
                        csbrow["EC0307"] = this.boxHelper.LstBoxNum[m];//框确认后自动增长编号
                        csbrow["AC0018"] = row["订单编号"].ToString();//订单编号
                        csbrow["EC0317"] = row["快递单号"].ToString();//快递单号

                        csbrow["Objname"] = row["操作员"].ToString();//操作员
                        // A string is assigned to a DateTime column, and the DataRow converts it
                        // to that column type on assignment.
                        csbrow["TQ0001"] = row["操作日期"].ToString();//操作日期

                        csbrow["AM0024"] = dt.Rows[boxHelper.LstRowIndex[m][n].Value]["销售单价"].ToString();//产品价格

                        csbrow["TC0013"] = productDetail;//产品明细编码
                        csbrow["TC0132"] = packager; //包装员
                        // DateTime.Now is read once per row, so rows in one save may carry
                        // slightly different packing times.
                        csbrow["TQ0027"] = DateTime.Now;//包装日期
                        csbrow["Identify"] = i++;
                        csbdt.Rows.Add(csbrow);
                    }
                }
            }
            ds.Tables.Add(csbdt);
            return ds;
        }
        /// <summary>
        /// 判断这个产品明细编号是否存在于箱单数据集中
        /// </summary>
        /// <param name="dt">箱单数据集</param>
        /// <param name="productDetail">产品明细编号</param>
        /// <returns>若存在返回true，否则返回false</returns>
        private bool IsProductDetail(DataTable dt, String productDetail)
        {
            // A linear scan with ordinal, case-sensitive string equality on TC0013. Called once
            // per candidate row, so building the table costs time quadratic in the row count.
            foreach (DataRow row in dt.Rows)
            {
                if (row["TC0013"].ToString() == productDetail)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 清除按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sbClearBox_Click(object sender, EventArgs e)
        {
            //清空以上两个表的所有记录
            boxHelper.Clear();
            // Resets the box grids and buttons to their state before any box was added.
            gControlBox.DataSource = null;

            gControlBoxDetail.DataSource = null;
            sbAddOneBox.Enabled = true;
            sbSubOneBox.Enabled = false;
            sbSaveBox.Enabled = false;
            // Once the list is emptied, RefreshData makes the product view re-evaluate its rows,
            // and ExpandAllGroups then opens every group again.
            lstInvisibleRow.Clear();
            this.gvBoxProduct.RefreshData();
            this.gvBoxProduct.ExpandAllGroups();
            sbClearBox.Enabled = false;

        }

        /// <summary>
        /// “取消加箱”按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sbCancelAddBox_Click(object sender, EventArgs e)
        {
            // Does nothing when no box exists.
            if (boxHelper.Count > 0)
            {
                // RecoverInvisibleRow returns the position of the focused box in boxHelper, or -1
                // when there is no focused data row or the box has no entry.
                int n = RecoverInvisibleRow();
                //找出当前的箱单号，并将该箱单号从库存中移除
                boxHelper.RemoveAt(n);

                this.gvBoxDetail.RefreshData();
                this.gvBoxProduct.RefreshData();
                // Saving is disabled while product rows are still visible after the box is
                // removed.
                if (this.gvBoxProduct.RowCount > 0)
                {
                    this.sbSaveBox.Enabled = false;
                }
                // Handle -1 is not a data row, so no product row stays focused after the cancel.
                this.gvBoxProduct.FocusedRowHandle = -1;
                this.gvBoxProduct.ExpandAllGroups();
                this.sbCancelAddBox.Enabled = false;
            }
        }
        /// <summary>
        /// 恢复不可见
        /// </summary>
        /// <returns></returns>
        private int RecoverInvisibleRow()
        {
            // A negative focused handle means no data row is focused, and -1 is returned without
            // changing anything.
            if (!(gvBox.FocusedRowHandle < 0))
            {
                // The box row's "行号" value is the key boxHelper uses for the box, and GetIndex
                // gives its position.
                int boxNum = Convert.ToInt32(gvBox.GetDataRow(gvBox.FocusedRowHandle)["行号"]);
                int index = boxHelper.GetIndex(boxNum);
                // Each pair's Value is a data-source row index. Removing it from lstInvisibleRow
                // makes that product row count as unboxed again.
                List<KeyValuePair<string, int>> lstIndex = boxHelper[boxNum];
                if (lstIndex != null)
                {
                    foreach (KeyValuePair<string, int> kp in lstIndex)
                    {
                        // List.Remove deletes only the first occurrence of a value.
                        if (this.lstInvisibleRow.Contains(kp.Value))
                        {
                            this.lstInvisibleRow.Remove(kp.Value);
                        }
                    }
                }
                else
                {
                    // With no list for this box number, -1 is returned whatever GetIndex gave.
                    index = -1;
                }
                return index;
            }
            return -1;
        }


        /// <summary>
        ///  设置每条箱子明细是否在箱准备界面显示标识
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvBoxDetail_CustomRowFilter(object sender, DevExpress.XtraGrid.Views.Base.RowFilterEventArgs e)
        {
            // ListSourceRow is a data-source index, the same kind of index stored in
            // lstInvisibleRow. Rows for which IsInvisibleRow is false are hidden, and Handled
            // stops the view's own filter from showing them again. Other rows go through the
            // normal filter.
            if (!IsInvisibleRow(e.ListSourceRow))
            {
                e.Visible = false;
                e.Handled = true;
            }
        }
        /// <summary>
        /// 判断“加箱”按钮是否可用的方法
        /// </summary>
        /// <param name="isExist"></param>
        /// <returns></returns>
        private bool IsAddEnabled(out bool isExist)
        {
            // Returns whether "加箱" may be used and, through isExist, whether the focused gvBox row
            // is a box already in boxHelper. With no boxes, the result is true and isExist is
            // false.
            if (boxHelper.LstBoxNum.Count > 0)
            {
                // Reads the box number from the focused gvBox row.
                int num = Convert.ToInt32(this.gvBox.GetDataRow(this.gvBox.FocusedRowHandle)["行号"]);
                foreach (int m in boxHelper.LstBoxNum)
                {
                    if (m == num)
                    {
                        isExist = true;
                        // Example: the focused box exists and gvBoxProduct has no rows left, so
                        // the result is false with isExist true. Adding is then off, but
                        // cancelling stays on.
                        if (this.gvBoxProduct.RowCount > 0)
                        {
                            return true;
                        }
                        else if (this.gvBoxProduct.RowCount == 0)
                        {
                            return false;
                        }
                    }
                }
                // A focused row whose number is not in the list may still take products.
                isExist = false;
                return true;
            }
            else
            {
                isExist = false;
                return true;
            }
        }
        /// <summary>
        /// 箱单选中事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvBox_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            bool isExist;
            //提交"减箱"按钮可用
            this.sbSubOneBox.Enabled = true;
            // Both branches set the cancel button from isExist alone, so only the add button
            // depends on the return value.
            if (IsAddEnabled(out isExist))
            {
                this.sbAddtoBox.Enabled = true;
                if (isExist)
                {
                    this.sbCancelAddBox.Enabled = true;
                }
                else
                {
                    this.sbCancelAddBox.Enabled = false;
                }
            }
            else
            {
                this.sbAddtoBox.Enabled = false;
                if (isExist)
                {
                    this.sbCancelAddBox.Enabled = true;
                }
                else
                {
                    this.sbCancelAddBox.Enabled = false;
                }
            }

            //选中行样式改变事件
            AddSourceRowIndexToRowStyleList(Convert.ToInt32(gvBox.GetDataRow(gvBox.FocusedRowHandle)["行号"]));
            // The refresh makes gvBoxDetail repaint and raise RowStyle again against the new
            // contents of lstRowStyle.
            this.gControlBoxDetail.Refresh();
        }

        /// <summary>
        /// 更新选中行样式队列对象中的内容
        /// </summary>
        /// <param name="index"></param>
        private void AddSourceRowIndexToRowStyleList(int index)
        {
            //每次改变都要清空这个对列
            lstRowStyle.Clear();
            // The list is cleared first, so a box number unknown to boxHelper leaves no row
            // highlighted.
            if (boxHelper.Contains(index))
            {
                foreach (KeyValuePair<string, int> kp in boxHelper[index])
                {
                    lstRowStyle.Add(kp.Value);
                }
            }
        }



        /// <summary>
        /// 改变相应箱单内容样式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvBoxDetail_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            // Negative handles are group rows and are never highlighted.
            if (e.RowHandle >= 0)
            {
                // The handle becomes a data-source index to match the values stored in
                // lstRowStyle.
                int num = gvBoxDetail.GetDataSourceRowIndex(e.RowHandle);
                if (lstRowStyle.Contains(num))
                {
                    // Rows of the focused box are painted with a green to green-yellow gradient.
                    e.Appearance.BackColor = System.Drawing.Color.Green;
                    e.Appearance.BackColor2 = System.Drawing.Color.GreenYellow;
                }
            }
        }


        /// <summary>
        /// 初始化表格数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gControlBoxDetail_DataSourceChanged(object sender, EventArgs e)
        {
            #region 箱产品明细单元格信息
            // Automatic column width is turned off so the fixed widths below take effect. The
            // Columns indexer is used directly, so the new data source must contain all twelve
            // field names.
            gvBoxDetail.OptionsView.ColumnAutoWidth = false;
            gvBoxDetail.Columns["订单编号"].Width = 90;
            gvBoxDetail.Columns["类型"].Width = 75;
            gvBoxDetail.Columns["品牌"].Width = 75;
            gvBoxDetail.Columns["产品名称"].Width = 75;
            gvBoxDetail.Columns["产品编号"].Width = 75;
            gvBoxDetail.Columns["相关产品编号"].Width = 75;
            gvBoxDetail.Columns["规格"].Width = 75;
            gvBoxDetail.Columns["条形码"].Width = 75;
            gvBoxDetail.Columns["销售单价"].Width = 75;
            gvBoxDetail.Columns["订货数量"].Width = 75;
            gvBoxDetail.Columns["验货数量"].Width = 75;
            gvBoxDetail.Columns["配货员"].Width = 75;

            // Each listed column has its header centred horizontally and its cells centred both
            // horizontally and vertically.
            gvBoxDetail.Columns["订单编号"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gvBoxDetail.Columns["订单编号"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gvBoxDetail.Columns["订单编号"].AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            gvBoxDetail.Columns["类型"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gvBoxDetail.Columns["类型"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gvBoxDetail.Columns["类型"].AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            gvBoxDetail.Columns["品牌"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gvBoxDetail.Columns["品牌"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gvBoxDetail.Columns["品牌"].AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            gvBoxDetail.Columns["产品名称"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gvBoxDetail.Columns["产品名称"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gvBoxDetail.Columns["产品名称"].AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            gvBoxDetail.Columns["产品编号"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gvBoxDetail.Columns["产品编号"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gvBoxDetail.Columns["产品编号"].AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            gvBoxDetail.Columns["相关产品编号"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gvBoxDetail.Columns["相关产品编号"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gvBoxDetail.Columns["相关产品编号"].AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            gvBoxDetail.Columns["规格"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gvBoxDetail.Columns["规格"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gvBoxDetail.Columns["规格"].AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            gvBoxDetail.Columns["条形码"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gvBoxDetail.Columns["条形码"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gvBoxDetail.Columns["条形码"].AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            gvBoxDetail.Columns["销售单价"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gvBoxDetail.Columns["销售单价"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gvBoxDetail.Columns["销售单价"].AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            gvBoxDetail.Columns["订货数量"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gvBoxDetail.Columns["订货数量"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gvBoxDetail.Columns["订货数量"].AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            gvBoxDetail.Columns["验货数量"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gvBoxDetail.Columns["验货数量"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gvBoxDetail.Columns["验货数量"].AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            gvBoxDetail.Columns["配货员"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gvBoxDetail.Columns["配货员"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gvBoxDetail.Columns["配货员"].AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            #endregion
        }
        #endregion 结束

        #region 验货产品界面事件
        private void SetStrErrText(string info)
        {
            // The text is trimmed, so whitespace-only input leaves the label empty, and
            // lblErrorMsg_TextChanged then hides panel1.
            this.lblErrorMsg.Text = info.Trim();
        }

        private string GettxtPicking()
        {
            return this.txtPickingMember.Text.Trim();
        }

        #region 挂单提交

        private void sbHangOders_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Builds one row per product row, with the order number, a product code and the
                // inspected quantity as text.
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();
                DataColumn colAC0018 = new DataColumn("AC0018", typeof(string));
                DataColumn colTC0013 = new DataColumn("TC0013", typeof(string));
                DataColumn colAI0032 = new DataColumn("AI0032", typeof(string));
                dt.Columns.Add(colAC0018);
                dt.Columns.Add(colTC0013);
                dt.Columns.Add(colAI0032);


                foreach (DataRow row in ((DataTable)this.bsProduct.DataSource).Rows)
                {
                    DataRow newrow = dt.NewRow();
                    newrow["AC0018"] = row["订单编号"].ToString();
                    // Rows of type "单品" send their product detail code, and every other type sends
                    // the related product code.
                    if (row["类型"].ToString().Equals("单品")) newrow["TC0013"] = row["产品明细编号"].ToString();
                    else newrow["TC0013"] = row["相关产品编号"].ToString();
                    newrow["AI0032"] = row["验货数量"].ToString();
                    dt.Rows.Add(newrow);
                }

                // An empty product table means nothing was inspected, so nothing is sent.
                if (dt.Rows.Count == 0)
                {
                    if (!this.cedMsg.Checked)
                        ZendazoPublic.ShowDialogMessage("没有执行验货动作，不需要挂单。");
                    else
                        ErrLog(this.txtExpressWaybill.Text, "没有执行验货动作，不需要挂单。");
                    return;
                }

                ds.Tables.Add(dt);
                PelnoTix.Server.BLL.WT_USR_T1006_12ServerBll serverbll = new PelnoTix.Server.BLL.WT_USR_T1006_12ServerBll();
                // The call passes the current login user along with the table.
                DataSet result = serverbll.SelectWT_USR_T1006_12(WT_USR_T1006_12, ds, midetor.classlibrary.MIDETORConfig.Login_Usr);
                // A non-empty Err from the BLL is reported and ends the handler before the result
                // is checked.
                if (!serverbll.Err.Equals(""))
                {
                    if (!this.cedMsg.Checked)
                        ZendazoPublic.ShowDialogMessage("挂单失败：" + serverbll.Err);
                    else
                        ErrLog(this.txtExpressWaybill.Text, "挂单失败：" + serverbll.Err);
                    return;
                }
                // Success requires a second result table whose first cell is exactly "更新成功". Only
                // then are the inspected quantities cleared.
                if (result != null && result.Tables.Count > 1 && result.Tables[1].Rows.Count > 0 && result.Tables[1].Rows[0][0].ToString().Equals("更新成功"))
                {
                    ClearExamineGoodsQuantity();
                }
                else
                {
                    if (!this.cedMsg.Checked)
                        ZendazoPublic.ShowDialogMessage("挂单失败！");
                    else
                        ErrLog(this.txtExpressWaybill.Text, "挂单失败！");
                }
            }
            catch
            {
                // Any exception in the block, including a failed cast of bsProduct.DataSource or a
                // server error, yields the same generic message with no detail.
                if (!this.cedMsg.Checked)
                    ZendazoPublic.ShowDialogMessage("验货挂单失败！");
                else
                    ErrLog(this.txtExpressWaybill.Text, "验货挂单失败！");

            }
        }
        #endregion

        private void 我的排名ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The ranking window opens only while isshow is false. Show is non-modal, so each such
            // click opens another window.
            if (!isshow)
            {
                ToolStripMenuItem button = sender as ToolStripMenuItem;
                PelnoTix.View.MyRankingList MyRanking = new PelnoTix.View.MyRankingList();

                MyRanking.CurrentUser = midetor.classlibrary.MIDETORConfig.Login_Usr;
                MyRanking.ObjName = WT_USR_T1006_14;
                // TopMost keeps the ranking window above the main form.
                MyRanking.TopMost = true;

                MyRanking.Show();
            }
        }

        private void OrderInspectionMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When an inspection is in progress and not finished, the order is hung automatically
            // before the form closes. Closing is not cancelled if that fails.
            if (!isok && isOperating)
            {
                sbHangOders_Click(sender, e);
            }
            // Both flags are reset after every close attempt.
            isok = false;
            isOperating = false;
        }

        private void gvProduct_KeyUp(object sender, KeyEventArgs e)
        {
            // Key value 13 is Enter. On the "验货数量" column it moves to the same cell of the next
            // row and opens its editor, so quantities can be typed down the column.
            if (e.KeyValue == 13)
            {
                if (ColumnFieldName.Equals("验货数量"))
                {
                    // Nothing happens on the last row.
                    if (SelectRowsNum + 1 < gvProduct.RowCount)
                    {
                        DevExpress.XtraGrid.Columns.GridColumn col = new DevExpress.XtraGrid.Columns.GridColumn();
                        col = gvProduct.Columns["验货数量"];

                        gvProduct.FocusedRowHandle = SelectRowsNum + 1;
                        gvProduct.FocusedColumn = col;
                        gvProduct.SelectCell(SelectRowsNum + 1, col);

                        gvProduct.ShowEditor();
                    }
                }
            }
        }

        private void gvProduct_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Records the focused handle for the Enter and edit handlers. Resetting isSelectCell
            // lets the next edit of the quantity cell run its refocus logic once for this row.
            SelectRowsNum = e.FocusedRowHandle;
            isSelectCell = false;
        }

        #region 验货升级菜单项

        private void 验货升级ToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // Upgrading ends the application, so the user must confirm first.
            DialogResult res = MessageBox.Show("升级操作需要关闭E店宝，确定关闭E店宝吗？", "升级提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (res == DialogResult.Yes)
            {
                try
                {
                    System.Diagnostics.Process Upgrade = new System.Diagnostics.Process();
                    // The relative path resolves against the process's current working directory,
                    // not necessarily the executable's folder.
                    Upgrade.StartInfo.FileName = Path.Combine("..", "手动更新.exe");
                    Upgrade.StartInfo.Arguments = "'paramstr1 paramstr2,paramstr3'";
                    Upgrade.Start();
                    // Environment.Exit ends the process right after the updater starts, without
                    // the normal form close, so FormClosing and its automatic hang do not run.
                    Environment.Exit(0);
                }
                catch (Exception)
                {
                    // Any failure to start the updater, not only a missing file, shows this
                    // message.
                    MessageBox.Show("找不到升级文件“手动更新.exe”");
                }
            }
        }
        #endregion

        private void gvProduct_CustomRowCellEditForEditing(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            if (e.Column.FieldName.Equals("验货数量"))
            {
                // isSelectCell is set before ShowEditor, so when the event is raised again as the
                // editor opens, the refocus is not repeated.
                if (!isSelectCell)
                {
                    DevExpress.XtraGrid.Columns.GridColumn col = new DevExpress.XtraGrid.Columns.GridColumn();
                    col = gvProduct.Columns["验货数量"];

                    gvProduct.FocusedRowHandle = SelectRowsNum;
                    gvProduct.FocusedColumn = col;
                    gvProduct.SelectCell(SelectRowsNum, col);
                    isSelectCell = true;
                    // Multi-select and MouseUp editor mode are switched on here each time the
                    // quantity cell is first edited on a row.
                    gvProduct.OptionsSelection.MultiSelect = true;
                    gvProduct.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
                    gvProduct.ShowEditor();
                    // Selecting the editor text lets a typed quantity replace the old value.
                    gvProduct.ActiveEditor.SelectAll();
                }
            }
        }

        private void checkEdit3_CheckedChanged(object sender, EventArgs e)
        {
            XMLHelper h = new XMLHelper();
            // Saves the state of cedMsg as "True" or "False" under the "验货设置" section of the file
            // at PathConfig, so the message mode survives restarts.
            h.G_WriteXML(PelnoTix.config.PathConfig, "验货设置", "异常不弹窗", cedMsg.Checked.ToString());
        }

        private void 验货错误信息ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PelnoTix.View.ErrLogDataForm ELDForm = new PelnoTix.View.ErrLogDataForm();
            // The error log form is modal and blocks this form until closed.
            ELDForm.ShowDialog();
        }

        private void 重置样式ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("是否重置本地样式？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Deletes the user's saved grid layouts. sFilePath is joined by plain
                // concatenation, so it must end with a separator. File.Delete raises no error when
                // a file does not exist.
                File.Delete(sFilePath+ZendazoPublic.loginuser +"_验货订单样式.xml");
                File.Delete(sFilePath+ZendazoPublic.loginuser +"_验货订单明细样式.xml");
                // Clearing the data source and repopulating rebuilds the default columns. Both
                // grids stay empty until data is loaded again.
                gControlExpressWaybill.DataSource=null;
                gControlExpressWaybill.MainView.PopulateColumns();
                gControlExpressWaybill.Refresh();
                gControlProduct.DataSource = null;
                gControlProduct.MainView.PopulateColumns();
                gControlProduct.Refresh();
            }
        }

        private void lblErrorMsg_TextChanged(object sender, EventArgs e)
        {
            // The error panel is shown only while the label has text.
            if (lblErrorMsg.Text == "") panel1.Visible = false;
            else panel1.Visible = true;
        }
        #endregion 验货产品界面事件
    }
}
