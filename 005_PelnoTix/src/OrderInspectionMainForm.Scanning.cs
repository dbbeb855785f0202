/*
 * Decides whether a looked-up order may be inspected, counts how many product units it needs, and
 * turns each scanned barcode into an increase of the inspected quantity on the product rows.
 * HandleOrder gates the order on its shipping, print, inspection, processing and payment status.
 * CalcProductQuantity fills the counters productQuantity and singleProductPastQuantity.
 * ScanBarcode later compares those two counters. On Enter in the barcode box, ScanBarcodeType
 * classifies the text into a ScanRowInfo, and ScanBarcode dispatches it to the picker,
 * forced-inspection, suit or single-item handler. When the counters meet, SubmitDataToServer sends
 * completion on the UI thread or a background thread, which marshals UI work back with Invoke and
 * can save the data as local XML when the upload fails.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using System.Data;
using PelnoTix.Server.BLL;
using PelnoTix.Helper;
using TALVENO.Helper;

namespace PelnoTix
{
    public partial class OrderInspectionMainForm : Form
    {
        //订单状态的判断！
        private bool HandleOrder(DataTable dtOrder)
        {
            // ItemResult becomes true only in the final else, so every rejected, empty or
            // duplicate lookup returns false.
            bool ItemResult = false;
            // More than one matching row is rejected with the same text the user sees for missing
            // data.
            if (dtOrder.Rows.Count > 1) //存在多个相同Id的订单。
            {
                SetReExamineGoodsUnEnable();
                // Throughout this file, a checked cedMsg sends the message to lblErrorMsg or the
                // error log instead of a modal dialog.
                if (!cedMsg.Checked)
                { ZendazoPublic.ShowDialogMessage("此快递单号或订单号没有数据！"); }
                else
                {
                    this.lblErrorMsg.Text = "此快递单号或订单号没有数据！";
                    ErrLog(txtExpressWaybill.Text, this.lblErrorMsg.Text);
                }
            }
            else if (dtOrder.Rows.Count == 1)//查询到订单！
            {
                // The checks run in a fixed order and the first failing one decides the message; a
                // shipped order is reported as shipped even if it is also unpaid. Each failing
                // branch still binds both grids so the order stays visible, then disables
                // inspection and logs the reason.
                if (dtOrder.Rows[0]["发货状态"].ToString().Equals("已发货"))
                {
                    this.gControlExpressWaybill.DataSource = this.bsOrder;
                    this.gControlProduct.DataSource = this.bsProduct;
                    SetReExamineGoodsUnEnable();
                    this.lblErrorMsg.Text = "此订单已发货，不可验货！";
                    ErrLog(txtExpressWaybill.Text, this.lblErrorMsg.Text);

                }
                else if (dtOrder.Rows[0]["发货状态"].ToString() != "未发货")
                {
                    this.gControlExpressWaybill.DataSource = this.bsOrder;
                    this.gControlProduct.DataSource = this.bsProduct;
                    SetReExamineGoodsUnEnable();
                    this.lblErrorMsg.Text = "此订单为不可验货状态！";
                    ErrLog(txtExpressWaybill.Text, this.lblErrorMsg.Text);

                }
                else if (dtOrder.Rows[0]["打印状态"].ToString() != "1")
                {
                    this.gControlExpressWaybill.DataSource = this.bsOrder;
                    this.gControlProduct.DataSource = this.bsProduct;
                    SetReExamineGoodsUnEnable();
                    this.lblErrorMsg.Text = "此订单未打印，无法验货。";
                    ErrLog(txtExpressWaybill.Text, this.lblErrorMsg.Text);

                }
                else if (dtOrder.Rows[0]["验货状态"].ToString().Split('|')[0].Trim() == "已验货" || dtOrder.Rows[0]["验货状态"].ToString().Split('|')[0].Trim() == "部分验货")
                {
                    this.gControlExpressWaybill.DataSource = this.bsOrder;
                    this.gControlProduct.DataSource = this.bsProduct;
                    SetReExamineGoodsUnEnable();
                    this.lblErrorMsg.Text = "此订单已验货完成！";
                    ErrLog(txtExpressWaybill.Text, this.lblErrorMsg.Text);

                }
                else if (dtOrder.Rows[0]["处理状态"].ToString() != "已确认" && !config.isChoiTrial)
                {
                    this.gControlExpressWaybill.DataSource = this.bsOrder;
                    this.gControlProduct.DataSource = this.bsProduct;
                    SetReExamineGoodsUnEnable();
                    this.lblErrorMsg.Text = "未确认订单！无法验货。";
                    ErrLog(txtExpressWaybill.Text, this.lblErrorMsg.Text);

                }
                else if (dtOrder.Rows[0]["处理状态"].ToString() != "已财务审核" && config.isChoiTrial)
                {
                    this.gControlExpressWaybill.DataSource = this.bsOrder;
                    this.gControlProduct.DataSource = this.bsProduct;
                    SetReExamineGoodsUnEnable();
                    this.lblErrorMsg.Text = "不是【已财务审核】订单！无法验货。";
                    ErrLog(txtExpressWaybill.Text, this.lblErrorMsg.Text);

                }
                else if (dtOrder.Rows[0]["付款状态"].ToString() != "已付款"
                    && dtOrder.Rows[0]["付款状态"].ToString() != "待退款部分退款"
                    && dtOrder.Rows[0]["付款状态"].ToString() != "待退款全部退款"
                    && dtOrder.Rows[0]["是否货到付款"].ToString().ToLower() != "true")
                {
                    this.gControlExpressWaybill.DataSource = this.bsOrder;
                    this.gControlProduct.DataSource = this.bsProduct;
                    SetReExamineGoodsUnEnable();
                    this.lblErrorMsg.Text = "不是货到付款订单、已付款、待退款部分退款或待退款全部退款订单！";
                    ErrLog(txtExpressWaybill.Text, this.lblErrorMsg.Text);

                }
                else
                {
                    // Passing every check only enables the reset button; the inspect button and
                    // barcode box are not switched on here.
                    SetReExamineGoodsEnable();
                    ItemResult = true;
                }
            }
            else if (dtOrder.Rows.Count == 0)
            {
                // No rows disables the controls without showing any message.
                SetReExamineGoodsUnEnable();
            }

            return ItemResult;
        }

        /// <summary>
        /// 计算订单中产品的总数和各产品子项的数量。
        /// </summary>
        private void CalcProductQuantity(DataSet ds)
        {
            // The counters are reset before the early return, so a null dataset leaves them at
            // zero.
            productQuantity = 0;
            AlreadyProductQuantity = 0;
            productWithSuitsQuantity = 0;
            // Product lines are read from the third table (index 2); a dataset with exactly two
            // tables returns with all counters at zero.
            if (ds == null || ds.Tables.Count ==2)
            { return; }
            else
            {
                if (ds.Tables[2] != null && ds.Tables[2].Rows.Count > 0)
                {
                    DataTable dt = ds.Tables[2];
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Single products count toward all three totals.
                        if (dr["类型"].ToString() == "单品")
                        {
                            productQuantity += Convert.ToInt32(dr["订货数量"]);
                            AlreadyProductQuantity += Convert.ToInt32(dr["验货数量"]);
                            productWithSuitsQuantity += Convert.ToInt32(dr["订货数量"]);

                        }
                        else
                        {
                            // A suit header row, whose detail code equals its related code, counts
                            // only toward productWithSuitsQuantity. Component rows count toward
                            // the scan totals. Example: a single item ordered 2, plus a suit
                            // header ordered 1 with two components ordered 1 each, gives
                            // productQuantity 4 and productWithSuitsQuantity 3.
                            if ( dr["产品明细编号"].ToString() == dr["相关产品编号"].ToString())
                            {
                                productWithSuitsQuantity += Convert.ToInt32(dr["订货数量"]);
                            }
                            else
                            {
                                // Each component's detail code is recorded once in
                                // lstProductDetail, and the same check keeps a second entry under
                                // that code from being added alongside it.
                                if (!lstProductDetail.Contains(dr["产品明细编号"].ToString()))
                                {
                                    lstProductDetail.Add(dr["产品明细编号"].ToString());
                                    ht.Add(dr["产品明细编号"].ToString(), 0);
                                }

                                productQuantity += Convert.ToInt32(dr["订货数量"]);
                                AlreadyProductQuantity += Convert.ToInt32(dr["验货数量"]);

                            }
                        }
                    }

                    // A second pass adds one to the entry of each suit component row's detail
                    // code. A suit with three component lines therefore gets three increments.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (dt.Rows[i]["类型"].ToString()=="套装" && dt.Rows[i]["产品明细编号"].ToString() != dt.Rows[i]["相关产品编号"].ToString())
                        {
                            foreach (string masterDetailCode in ht.Keys)
                            {
                                if (dt.Rows[i]["产品明细编号"].ToString() == masterDetailCode)
                                {
                                    ht[masterDetailCode] = Convert.ToInt32(ht[masterDetailCode]) + 1;
                                    break;
                                }
                            }
                        }
                    }
                }
                // Scanning resumes from the count already inspected on the server, so a partly
                // inspected order needs only the remaining units before ScanBarcode submits it.
                singleProductPastQuantity = AlreadyProductQuantity;
                this.lblExaminedGoodsQuantity.Text = singleProductPastQuantity.ToString();
            }
        }

        /// <summary>
        /// 装产品的表格里，设置某些列是否能编辑.
        /// </summary>
        private void SetProductGridColumnReadOnly()
        {
            // These ten columns are locked. The inspected-quantity column is not in this list; its
            // read-only state is set in SetReExamineGoodsUnEnable.
            gvProduct.Columns["订单编号"].OptionsColumn.ReadOnly = true;
            gvProduct.Columns["品牌"].OptionsColumn.ReadOnly = true;
            gvProduct.Columns["产品名称"].OptionsColumn.ReadOnly = true;
            gvProduct.Columns["产品编号"].OptionsColumn.ReadOnly = true;
            gvProduct.Columns["相关产品编号"].OptionsColumn.ReadOnly = true;
            gvProduct.Columns["规格"].OptionsColumn.ReadOnly = true;
            gvProduct.Columns["条形码"].OptionsColumn.ReadOnly = true;
            gvProduct.Columns["销售单价"].OptionsColumn.ReadOnly = true;
            gvProduct.Columns["订货数量"].OptionsColumn.ReadOnly = true;
            gvProduct.Columns["配货员"].OptionsColumn.ReadOnly = true;
        }

        /// <summary>
        /// 当鼠标进入输入快递单框后，全选框中的内容，并设置焦点到此.
        /// </summary>
        private void txtExpressWaybill_MouseEnter(object sender, EventArgs e)
        {
            // This runs only when the box is not already focused, so hovering while typing does
            // not reselect the text. SelectAll selects the whole text, so the inspect button ends
            // up enabled exactly when the box is non-empty.
            if (!this.txtExpressWaybill.Focused)
            {
                this.txtExpressWaybill.Focus();
                this.txtExpressWaybill.SelectAll();
                if (this.txtExpressWaybill.SelectedText.Length > 0)
                {
                    this.sbExamineGoods.Enabled = true;
                }
                else
                {
                    this.sbExamineGoods.Enabled = false;
                }
            }
        }

        /// <summary>
        /// 设置重置验货不可用。
        /// </summary>
        private void SetReExamineGoodsUnEnable()
        {
            // Locks the whole inspection area: buttons, picker box, menu and box tab. The barcode
            // box is locked both through Enabled and through Properties.ReadOnly.
            this.sbExamineGoods.Enabled = false;
            this.sbReexamineGoods.Enabled = false;
            this.txtProductBarcode.Enabled = false;
            // The column is touched only if it exists, because the grid may not have its columns
            // yet.
            if (this.gvProduct.Columns["验货数量"] != null)
                this.gvProduct.Columns["验货数量"].OptionsColumn.ReadOnly = true;
            this.txtPickingMember.Enabled = false;
            this.sbHangOders.Enabled = false;
            this.sbAddOneBox.Enabled = false;
            this.msMenu.Enabled = false;
            this.xtraTabPageBox.PageEnabled = false;
            this.txtProductBarcode.Properties.ReadOnly = true;
        }

        /// <summary>
        /// 设置重置验货可用。
        /// </summary>
        private void SetReExamineGoodsEnable()
        {
            // Only the reset button is turned on; every other control keeps its current state.
            this.sbReexamineGoods.Enabled = true;
        }

        /// <summary>
        /// 设置已装箱产品表格的样式
        /// </summary>
        private void SetBoxProduct()
        {
            // Regrouping happens between BeginSort and EndSort, and the finally block makes sure
            // EndSort runs even if setting the group index throws.
            gvBoxProduct.BeginSort();
            try
            {
                gvBoxProduct.ClearGrouping();
                this.gvBoxProduct.Columns["类型"].GroupIndex = 0;
            }
            finally
            {
                gvBoxProduct.EndSort();
            }
            // Groups by 类型 are expanded after the update so every boxed line is visible.
            gvBoxProduct.ExpandAllGroups();
            gvBoxProduct.Columns["订单编号"].Width = 75;
        }
        /// <summary>
        /// 重置验货。
        /// </summary>
        private void sbReexamineGoods_Click(object sender, EventArgs e)
        {
            try
            {
                // The reset runs only on Yes. Any exception thrown inside ReexamineGoods lands in
                // the catch below as a generic failure, without its details.
                if (MIDETORPublic.IOctrl.MessageBoxYesNo("您确定要重置么？") == DialogResult.Yes)
                {
                    ReexamineGoods();
                }
            }
            catch
            {
                if (!cedMsg.Checked)
                { ZendazoPublic.ShowDialogMessage("重置验货失败！"); }
                else
                {
                    ErrLog(txtExpressWaybill.Text, "重置验货失败！");
                }
            }
        }

        /// <summary>
        /// 重置验货的实现方法。
        /// </summary>
        private void ReexamineGoods()
        {
            this.lblErrorMsg.Text = "";//错误代码默认为空
            // The total-examined label is saved before ClearExamineGoodsQuantity and restored
            // afterwards, so the clear leaves that total unchanged.
            string quantity = lblTotalExaminedGoodsQuantity.Text;
            //清空客户端验货的数量
            this.ClearExamineGoodsQuantity();
            lblTotalExaminedGoodsQuantity.Text = quantity;

            // The order number comes from the first loaded order row. With no order loaded, an
            // empty string is still sent to the server.
            string OrderNumber = "";
            if (bsOrder.DataSource != null && ((DataTable)bsOrder.DataSource).Rows.Count > 0)
            {
                OrderNumber = ((DataTable)bsOrder.DataSource).Rows[0]["订单编号"].ToString();
            }

            WT_USR_T1006_06ServerBll reExamine = new WT_USR_T1006_06ServerBll();
            DataSet dataSetIds = reExamine.SelectWT_USR_T1006_06(WT_USR_T1006_06, OrderNumber, ZendazoPublic.loginuser);

            // A null result or one with at most one table counts as failure, and reExamine.Err is
            // appended to the message. A result with more than two tables matches no branch, so
            // nothing is shown.
            if (dataSetIds == null || dataSetIds.Tables.Count <= 1)
            {
                if (!cedMsg.Checked)
                { ZendazoPublic.ShowDialogMessage("重置验货失败!" + "\r\n" + reExamine.Err); }
                else
                {
                    ErrLog(txtExpressWaybill.Text, "重置验货失败!" + "\r\n" + reExamine.Err);
                }
            }
            else if (dataSetIds.Tables.Count == 2)
            {
                // The second table must hold exactly one row; zero rows or several rows both count
                // as failure.
                if (dataSetIds.Tables[1].Rows.Count == 0 || dataSetIds.Tables[1].Rows.Count > 1)
                {
                    if (!cedMsg.Checked)
                    { ZendazoPublic.ShowDialogMessage("重置验货失败"); }
                    else
                    {
                        ErrLog(txtExpressWaybill.Text, "重置验货失败");
                    }
                }
                else if (dataSetIds.Tables[1].Rows.Count == 1)
                {
                    // Only the exact message "重置成功" is success. The local inspected data is then
                    // purged and a dialog is shown even when cedMsg is checked. Any other message
                    // is shown as the server sent it.
                    if (dataSetIds.Tables[1].Rows[0]["Message"].ToString() == "重置成功")
                    {
                        PurgeExamineGoodsData();
                        ZendazoPublic.ShowDialogMessage("重置验货成功!");
                    }
                    else
                    {
                        if (!cedMsg.Checked)
                        { ZendazoPublic.ShowDialogMessage(dataSetIds.Tables[1].Rows[0]["Message"].ToString()); }
                        else
                        {
                            ErrLog(txtExpressWaybill.Text, dataSetIds.Tables[1].Rows[0]["Message"].ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 清空验货的数据。
        /// </summary>
        private void PurgeExamineGoodsData()
        {
            ((DataRowView)bsOrder.List[0])["验货状态"] = "未验货";
            // The first order row is set back to 未验货, so an order row must be loaded. Each product
            // row is then set to 0 inspected with an empty picker.
            for (int i = 0; i < bsProduct.List.Count; i++)
            {
                ((DataRowView)bsProduct.List[i])["验货数量"] = "0";
                ((DataRowView)bsProduct.List[i])["配货员"] = "";
            }
        }

        /// <summary>
        /// 如果快递单或订单号输入框为空时，设置功能键不可用.
        /// </summary>
        private void txtExpressWaybill_TextChanged(object sender, EventArgs e)
        {
            // Empty text disables inspect, reset and the box tab. Any text enables both buttons
            // again, whatever HandleOrder decided, but it leaves the box tab untouched.
            if (txtExpressWaybill.Text.Length == 0)
            {
                sbExamineGoods.Enabled = false;
                sbReexamineGoods.Enabled = false;
                xtraTabPageBox.PageEnabled = false;
            }
            else
            {
                sbExamineGoods.Enabled = true;
                sbReexamineGoods.Enabled = true;
            }
        }

        /// <summary>
        /// 在验货内容输入框里按下回车键。
        /// </summary>
        private void txtProductBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            // Key value 13 is Enter. The scan is trimmed and upper-cased before it is classified.
            if (e.KeyValue == 13)
            {
                try
                {
                    string scanText = txtProductBarcode.Text.Trim().ToUpper();
                    ScanRowInfo sri = ScanBarcodeType(scanText);
                    ScanBarcode(scanText, sri);
                }
                catch (Exception ex)
                {
                    if (!cedMsg.Checked)
                    { ZendazoPublic.ShowDialogMessage("扫描条形码异常：" + ex.ToString()); }
                    else
                    {
                        ErrLog(txtExpressWaybill.Text, "扫描条形码异常：" + ex.ToString());
                    }
                }
                finally
                {
                    // The text is selected after every scan, even a failed one, so the next scan
                    // overwrites it.
                    txtProductBarcode.SelectAll();
                }
            }
        }

         /// <summary>
         /// Classifies a scan in this order: picker code, forced-inspection code, suit barcode,
         /// product barcode, then backup barcode. The first two return at once. The last one
         /// collects a result, and "Find" or "NoFind" is returned when nothing usable matched.
         /// RowIndex points into bsProduct, except for backup matches, where it points into
         /// bsBackupBarcode.
         /// </summary>
         private ScanRowInfo ScanBarcodeType(string barCode)
        {
            #region 根据条形码的类型进行。
            // isFind records that the barcode matched a product or backup row even if no result
            // was produced. This separates "too many scanned" from "not found".
            bool isFind = false;
            //扫描配货人员的条形码。
            if (barCode.ToLower().Contains("zendazo_ph"))
            {
                return new ScanRowInfo("zendazo_ph", false, BarcodeType.配货员, -1);
            }

            //扫描强制验货的条形码。
            else if (barCode.ToLower().Equals("zendazo_qzyhtg"))
            {
                return new ScanRowInfo("zendazo_qzyhtg", false, BarcodeType.强制验货, -1);
            }
            //判断是是单品的条形码还是套装的条形码。
            else 
            {
                //对套装的条形码进行判断.
                for (int i = 0; i < bsSetCode.List.Count; i++)
                {
                    // A suit barcode from bsSetCode resolves to the first product row with the
                    // same detail code. If no product row has that code, the search continues with
                    // the remaining rows.
                    DataRowView dr = (DataRowView)bsSetCode.List[i];
                    if (barCode.Trim() == dr["条形码"].ToString().Trim().ToString())
                    {
                        // RowIndex is the suit's line in the product list.
                        for (int j = 0; j < bsProduct.List.Count; j++)
                        {
                            if (((DataRowView)bsProduct.List[j])["产品明细编号"].ToString() == dr["产品明细编号"].ToString())
                                return new ScanRowInfo("suit", false, BarcodeType.套装, j);
                        }
                    }
                }

                //对套装里的单品或产品的条形码进行判断.
                for (int i = 0; i < bsProduct.List.Count; i++)
                {
                    DataRowView dr = (DataRowView)bsProduct.List[i];
                    // A product row is used only while its inspected count is below its ordered
                    // count. A full row is skipped, and a later row with the same barcode can
                    // still match.
                    if (barCode.Trim() == dr["条形码"].ToString().Trim().ToString())                     
                    {
                        
                        isFind = true;
                        if (Convert.ToInt32(dr["验货数量"].ToString()) < Convert.ToInt32(dr["订货数量"].ToString()))
                        {
                            // Suit rows become 套装 when they are the header and 套装单品 when they are
                            // a component; all other rows are 单品.
                            if (dr["类型"].ToString() == "套装")
                            {
                                if (dr["产品明细编号"].ToString() == dr["相关产品编号"].ToString())
                                {
                                    return new ScanRowInfo("suit", false, BarcodeType.套装, i);
                                }
                                else if (Convert.ToInt32(dr["订货数量"]) != Convert.ToInt32(dr["验货数量"]))
                                    return new ScanRowInfo("suit-single", false,BarcodeType.套装单品,i);

                            }
                            else
                            {
                                return new ScanRowInfo("product", false, BarcodeType.单品, i);
                            }
                        }
                    }
                }

                //对单品或套装的备用条形码进行判断.
                ScanRowInfo suit_product = null;
                // Each backup-barcode row at index i is paired with the product row of the same
                // detail and related product codes.
                for (int i = 0; i < bsBackupBarcode.List.Count; i++)
                {
                    // The loop does not stop at the first match, so the last product row with the
                    // same detail and related codes is the one used.
                    DataRowView drBackup = (DataRowView)bsBackupBarcode.List[i];
                    DataRowView drProduct = null;
                    foreach (DataRowView dr in bsProduct.List)
                    {
                        if (dr["产品明细编号"].ToString() == drBackup["产品明细编号"].ToString() && dr["相关产品编号"].ToString() == drBackup["相关产品编号"].ToString())
                            drProduct = dr;
                    }

                    // Backup barcodes are upper-cased to match the upper-cased scan. Unlike
                    // product rows, no quantity check happens here; the last matching backup row
                    // wins, and the result is flagged as a backup match.
                    if (barCode.Trim() == drBackup["备用条形码"].ToString().ToUpper())                                         
                    {
                        isFind = true;
                        // The type comes from the paired product row. Without a paired row, the
                        // barcode is treated as a single product.
                        if (drProduct != null && drProduct["类型"].ToString() == "套装")
                        {
                            if (drBackup["产品明细编号"].ToString() == drBackup["相关产品编号"].ToString())
                            {
                                suit_product = new ScanRowInfo("suit", true, BarcodeType.套装, i);
                            }
                            else 
                            {
                                suit_product = new ScanRowInfo("suit-single", true, BarcodeType.套装单品, i);
                            }
                        }
                        else
                        {
                            suit_product = new ScanRowInfo("product", true, BarcodeType.单品, i);
                        }
                    }
                }
                // Example: a barcode matches only a product row whose inspected count already
                // equals its ordered count. isFind is true with no result, so "Find" is returned
                // and later reported as too many scanned.
                if (isFind && suit_product == null)
                {
                    suit_product = new ScanRowInfo("Find", false, BarcodeType.无, -1);
                }
                else if (suit_product == null)
                {
                    suit_product = new ScanRowInfo("NoFind", false, BarcodeType.无, -1);
                }
                return suit_product;
            }
                #endregion
        }

        private void ScanBarcode(string barCode, ScanRowInfo scanRowInfo)
        {
            if (string.IsNullOrEmpty(barCode))
            {
                if (!cedMsg.Checked)
                { ZendazoPublic.ShowDialogMessage("条形码为空！"); }
                else
                {
                    ErrLog(txtExpressWaybill.Text, "条形码为空！");
                }
                return;
            }
            else
            {
                #region 针对记录的状态进行处理。
                // ScanSuit and ScanSingle fill these through ref. For every other case both stay
                // 0, which later suppresses the pass sound.
                int orderNum = 0, examineNum = 0;
                switch (scanRowInfo.ScanString)
                {
                    case "zendazo_ph":
                        ScanPickingMember(barCode);
                        break;
                    case "zendazo_qzyhtg":
                        MandatoryExamineGoods();
                        break;
                    case "suit":
                        ScanSuit(scanRowInfo, ref orderNum, ref examineNum);
                        break;
                    case "suit-single":
                        ScanSingle(barCode, scanRowInfo, ref orderNum, ref examineNum);
                        break;
                    case "product":
                        ScanSingle(barCode, scanRowInfo, ref orderNum, ref examineNum);
                        break;
                    case "Find":
                        if (!cedMsg.Checked)
                        {
                            ZendazoPublic.ShowDialogMessage("验货数量过多！");
                        }
                        else
                        {
                            ErrLog(txtExpressWaybill.Text, "验货数量过多！");
                        }
                        break;
                    case "NoFind":
                        if (!cedMsg.Checked)
                        {
                            ZendazoPublic.ShowDialogMessage("没有找到匹配的条形码！");
                        }
                        else
                        {
                            ErrLog(txtExpressWaybill.Text, "没有找到匹配的条形码！");
                        }
                        break;
                    default: break;
                }
                #endregion

                // The row named by RowIndex is redrawn so the new inspected count shows.
                gvProduct.RefreshRow(gvProduct.GetRowHandle(scanRowInfo.RowIndex));
                isOperating = true;

                // The completion check runs after every scan, including rejected ones. Example:
                // with productQuantity 4, the fourth counted unit brings singleProductPastQuantity
                // to 4. The order is then submitted, and each waybill row's status has 未验货
                // replaced by 已验货, or is set to 已验货 if it was empty.
                if (singleProductPastQuantity == productQuantity)
                {
                    SubmitDataToServer();
                    for (int i = 0; i < gvExpressWaybill.RowCount; i++)
                    {
                        if (!gvExpressWaybill.GetRowCellValue(i, "验货状态").ToString().Equals(""))
                            gvExpressWaybill.SetRowCellValue(i, "验货状态", gvExpressWaybill.GetRowCellValue(i, "验货状态").ToString().Replace("未验货", "已验货"));
                        else
                            gvExpressWaybill.SetRowCellValue(i, "验货状态", "已验货");
                    }

                    txtExpressWaybill.Focus();
                }
                else if (orderNum == examineNum || examineNum < orderNum)
                {
                    if (orderNum != 0)
                        PlaySound(PlaySoundType.单品通过, false);
                }
            }
        }

        #region 扫描条形码进行处理的方法。

        /// <summary>
        /// 扫描配货员的条形码.
        /// </summary>
        /// <param name="barCode"></param>
        private void ScanPickingMember(string barCode)
        {
            // While forced inspection is active, picker scans are refused.
            if (!isMandatoryExamineGoods)
            {
                // The "zendazo_ph" prefix of the picker barcode is dropped and the rest is used as
                // the picker number on every product row.
                string pickingNumber = barCode.Substring("zendazo_ph".Length);

                // The picker box is made read-only once it has been filled from a scan.
                txtPickingMember.Properties.ReadOnly = true;
                txtPickingMember.Text = pickingNumber;

                for (int i = 0; i < bsProduct.List.Count; i++)
                {
                    ((DataRowView)bsProduct[i])["配货员"] = pickingNumber;
                }
            }
            else
            {
                if (!cedMsg.Checked)
                { ZendazoPublic.ShowDialogMessage("已开启强制验货，不能扫描配货员！"); }
                else
                {
                    ErrLog(txtExpressWaybill.Text, "已开启强制验货，不能扫描配货员！");
                }
            }

        }

        /// <summary>
        /// 强制验货。
        /// </summary>
        private void MandatoryExamineGoods()
        {
            // Every row's inspected count is set to its ordered count, and the order is submitted
            // at once. singleProductPastQuantity and its label are not changed here.
            for (int i = 0; i < bsProduct.List.Count; i++)
            {
                ((DataRowView)bsProduct[i])["验货数量"] = ((DataRowView)bsProduct[i])["订货数量"];
            }

            txtExpressWaybill.Focus();
            SubmitDataToServer();
        }

        /// <summary>
        /// 扫描套装条形码.
        /// </summary>
        /// <param name="sri"></param>
        /// <param name="orderNum"></param>
        /// <param name="examineNum"></param>
        private void ScanSuit(ScanRowInfo sri, ref int orderNum, ref int examineNum)
        {
            //matchedSetWholeIndex的含义是一个产品的信息表中最后一个的下标.
            int matchedSetWholeIndex = -1;
            // For a backup barcode, the suit is located as the first product row with the backup's
            // detail code whose related code differs, which is a component row of that suit. A
            // plain suit scan uses RowIndex as it is.
            if (sri.IsBackupBarcode)//当扫描的是备用条形码时.
            {
                //在产品的信息表找出套装的索引。
                string proDetailCode = ((DataRowView)bsBackupBarcode.List[sri.RowIndex])["产品明细编号"].ToString();//备用条码对应的记录中的产品明细编号
                int i = -1;
                foreach (DataRowView dr in bsProduct.List)
                {
                    i++;
                    if (dr["产品明细编号"].ToString() == proDetailCode && proDetailCode != dr["相关产品编号"].ToString())
                    {
                        matchedSetWholeIndex = i;
                        break;
                    }
                }
            }
            else//不是备用条形码时.
            {
                matchedSetWholeIndex = sri.RowIndex;
            }

            // The suit is the one of the matched line in the product list.
            DataRowView drMatchedSet = (DataRowView)bsProduct.List[matchedSetWholeIndex];//当前的记录
            // Every product row sharing the suit's detail code is visited. Each one gains the
            // 套装包含数量 of the bsSuitNum row with the same related code. Example: a suit of component
            // A ×2 and B ×1 adds 2 to A's row, 1 to B's row and 3 to singleProductPastQuantity.
            String matchedProduct = drMatchedSet["产品明细编号"].ToString() ;//套装对应的套装明细编号
            foreach (DataRowView drMatchedProduct in bsProduct.List)
            {
                if (matchedProduct == drMatchedProduct["产品明细编号"].ToString())
                {
                    //查询匹配产品信息中最后一个套装的明细。
                    DataRow[] drIDS = ((DataTable)bsSuitNum.DataSource).Select("产品明细编号='" + matchedProduct.Replace("'", "''") + "'");//当前套装明细编号对应的记录

                    if (drIDS == null || drIDS.Length == 0)
                    {
                        // This message always uses a MessageBox, whatever cedMsg says. With no
                        // matching rows, the loop below then does nothing.
                        MessageBox.Show("没有查询到套装内的产品信息。");
                    }
                    foreach (DataRow drIDsRow in drIDS)
                    {
                        if (drIDsRow["相关产品编号"].ToString() == drMatchedProduct["相关产品编号"].ToString())
                        {
                            if (Convert.ToInt32(drMatchedProduct["验货数量"]) < Convert.ToInt32(drMatchedProduct["订货数量"]))
                            {
                                drMatchedProduct["验货数量"] = Convert.ToInt32(drMatchedProduct["验货数量"]) + Convert.ToInt32(drIDsRow["套装包含数量"]);
                                singleProductPastQuantity += Convert.ToInt32(drIDsRow["套装包含数量"]);
                                this.lblExaminedGoodsQuantity.Text = singleProductPastQuantity.ToString();
                                // orderNum and examineNum accumulate over every row updated during
                                // this scan.
                                orderNum = orderNum + Convert.ToInt32(drMatchedProduct["订货数量"]);
                                examineNum = examineNum + Convert.ToInt32(drMatchedProduct["验货数量"]);
                            }
                            else
                            {
                                if (!cedMsg.Checked)
                                { ZendazoPublic.ShowDialogMessage("验货数量过多！");  }
                                else
                                {
                                    ErrLog(txtExpressWaybill.Text, "验货数量过多！");
                                }
                                // A row that is already full stops the whole scan, and rows
                                // updated earlier in this pass keep their increments.
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 扫描单品，或是套装中的单品
        /// </summary>
        /// <param name="scanBarcode"></param>
        /// <param name="sri"></param>
        /// <param name="orderNum"></param>
        /// <param name="examineNum"></param>
        private void ScanSingle(string scanBarcode, ScanRowInfo sri, ref int orderNum, ref int examineNum)
        {
            //matchedSetWholeIndex的含义是一个产品的信息表中最后一个的下标.
            int matchedSetWholeIndex = -1;
            try
            {
                bool isOk = false;
                // For a backup barcode, product rows are matched on related code only. The first
                // one with remaining quantity is used; when none has any left, "too many scanned"
                // is reported.
                if (sri.IsBackupBarcode)//当扫描的是备用条形码时.
                {
                    string relevantProductCode = ((DataRowView)bsBackupBarcode.List[sri.RowIndex])["相关产品编号"].ToString();
                    int curr = -1;
                    for (int i = 0; i < bsProduct.List.Count; i++)
                    {
                        DataRowView drRow = (DataRowView)bsProduct.List[i];
                        curr++;
                        if (relevantProductCode == drRow["相关产品编号"].ToString())
                        {
                            if (Convert.ToInt32(drRow["订货数量"]) > Convert.ToInt32(drRow["验货数量"]))
                            {
                                isOk = true;
                                matchedSetWholeIndex = curr;
                                break;
                            }
                        }
                    }
                }
                else//当扫描的是对应套装明细编号里的单品时.
                {
                    // For a direct scan, RowIndex already points to the product row found by
                    // ScanBarcodeType.
                    matchedSetWholeIndex = sri.RowIndex;
                }

                if (!isOk && sri.IsBackupBarcode)
                {
                    if (!cedMsg.Checked)
                    { ZendazoPublic.ShowDialogMessage("验货数量过多！"); }
                    else
                    {
                        ErrLog(txtExpressWaybill.Text, "验货数量过多！");
                    }
                    return;
                }

                if (matchedSetWholeIndex == -1)
                    matchedSetWholeIndex = sri.RowIndex;

                DataRowView dr = (DataRowView)bsProduct.List[matchedSetWholeIndex];
                // These are overwritten rather than accumulated, and they hold the values from
                // before the increment. Example: ordered 3 and inspected 1 gives orderNum 3 and
                // examineNum 1, and the row becomes 2.
                orderNum = Convert.ToInt32(dr["订货数量"]);
                examineNum = Convert.ToInt32(dr["验货数量"]);

                if (examineNum < orderNum)
                {
                    // The increment is written to the data table row at the same index, so the
                    // binding list and the table must list rows in the same order.
                    DataRow drTemp = ((DataTable)bsProduct.DataSource).Rows[matchedSetWholeIndex];
                    drTemp["验货数量"] = Convert.ToInt32(drTemp["验货数量"]) + 1;
                    singleProductPastQuantity += 1;
                    this.lblExaminedGoodsQuantity.Text = singleProductPastQuantity.ToString();
                }
                else
                {
                    if (!cedMsg.Checked)
                    { ZendazoPublic.ShowDialogMessage("验货数量过多！"); }
                    else
                    {
                        ErrLog(txtExpressWaybill.Text, "验货数量过多！");
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                // A failure before the increment leaves the counts unchanged; the exception text
                // is shown or logged.
                if (!cedMsg.Checked)
                { ZendazoPublic.ShowDialogMessage("扫描单品（或者套装中单品）异常：" + ex.ToString()); }
                else
                {
                    ErrLog(txtExpressWaybill.Text, "扫描单品（或者套装中单品）异常：" + ex.ToString());
                }
            }
        }
        #endregion

        /// <summary>
        /// 提交验货完成的方法结果并开启线程调用.
        /// </summary>
        private void SubmitDataToServer()
        {
            // When checkEdit2 is checked, the upload runs on the UI thread. Otherwise it runs on a
            // background thread, which does not keep the process alive on exit. The completion
            // method reaches the controls only through Invoke, so it works on either thread.
            if (checkEdit2.Checked)
            {
                ExamineGoodssdCompleted();
            }
            else
            {
                Thread thread = new Thread(new ThreadStart(ExamineGoodssdCompleted));
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// 提交验货完成标志。
        /// </summary>
        private void ExamineGoodssdCompleted()
        {
            // The loop repeats only through continue, when the user asks to upload again after a
            // failure. Every other path reaches the break.
            while (true)
            {
                try
                {
                    PlaySound(PlaySoundType.单品通过, true);
                    PlaySound(PlaySoundType.验货完成, true);
                    bool OK = false;
                    string err = "";
                    //获取配货员
                    getTxt = new GetTxt(GettxtPicking);
                    string ph = (string)(this.Invoke(getTxt));

                    OK = SubmitExamineGoodsData(WT_USR_T1006_04, OrderNumber, ph, midetor.classlibrary.MIDETORConfig.Login_Usr, ref err);
                    mydelegate = new myDelegate(SetStrErrText);
                    // The error text is posted with BeginInvoke, so the upload thread does not
                    // wait for the label to update.
                    this.BeginInvoke(mydelegate, err.Trim());
                    isok = OK;
                    if (!OK)
                    {
                        // The grid and the question are the UI thread's.
                        DialogResult dr = DialogResult.No;
                        // On failure, the waybill statuses go back from 已验货 to 未验货 and the
                        // question is asked on the UI thread. The answer is copied out through the
                        // captured dr.
                        this.Invoke((MethodInvoker)delegate
                        {
                            for (int i = 0; i < gvExpressWaybill.RowCount; i++)
                            {
                                gvExpressWaybill.SetRowCellValue(i, "验货状态", gvExpressWaybill.GetRowCellValue(i, "验货状态").ToString().Replace("已验货", "未验货"));
                            }
                            dr = MIDETORPublic.IOctrl.MessageBoxYesNo("是否再次上传");
                        });
                        if (dr == DialogResult.Yes)
                        {
                                continue;
                        }
                        // Declining a retry saves the inspection data locally, and any exception
                        // from that save is ignored.
                        try
                        {
                            this.Invoke(new SaveExamineDatatoXmlFile(SaveXmlDataToLocal));//把当前的验货数据保存到本地。
                        }
                        catch
                        {}
                    }
                }
                catch
                {
                    // Any other exception marks the upload as failed and ends the loop without a
                    // retry.
                    isok = false;
                }
                break;
            }
            
        }
        /// <summary>
        /// 把所有的结果（bsOrder,bsProduct,bsBackupBarcode）全部写到本地。
        /// </summary>
        private void SaveXmlDataToLocal()
        {
            // Copies are added because a DataTable can belong to only one DataSet at a time.
            DataSet ds = new DataSet();
            DataTable dtOrder = ((DataTable)bsOrder.DataSource).Copy();
            DataTable dtProduct = ((DataTable)bsProduct.DataSource).Copy();
            ds.Tables.Add(dtOrder);
            ds.Tables.Add(dtProduct);

            if (bsBackupBarcode.DataSource != null)
            {
                DataTable dtBackBar = ((DataTable)bsBackupBarcode.DataSource).Copy();
                ds.Tables.Add(dtBackBar);
            }

            // Only the order and product tables are renamed. The optional backup-barcode table
            // keeps the name it had when copied.
            ds.Tables[0].TableName = "Order";
            ds.Tables[1].TableName = "Product";
            String path = System.IO.Path.Combine(Application.StartupPath, SaveExamineGoodsCompleted);
            XmlDocHelper.SaveExamineGoodsCompletedData(path, ds);
            // After the save, the menu item for re-uploading the order is shown.
            this.重新上传订单RToolStripMenuItem.Visible = true;
        }
    }
}
