/*
 * Runs a point-of-sale cart. The line items live in modelt0404.T0408. RefreshShoppingCar
 * recomputes every subtotal and order total from them, appends a synthetic 合计 row as the last item
 * and rebinds the grid, so each action that changes the list (delete, cancel, take order, cell
 * edit) ends by calling it. Toolbar clicks and InVokeMyShortCut lead to the same private actions.
 * The print template pos.repx, kept in the 打印模板 folder under the startup path, is downloaded from
 * or uploaded to the server, loaded for preview and opened in the report designer. Code that
 * changes the list must first drop the trailing sum row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using TALVENO.MODEL;
using PelnoTix.Helper;
using PelnoTix.MODEL;
using PelnoTix.Server.BLL;
using PelnoTix.View;
using TALVENO.Helper;
using midetor.classlibrary;
using DevExpress.XtraReports.UserDesigner;
using DevExpress.XtraReports.UI;
using WFPUSER_T0404Model = TALVENO.MODEL.WFPUSER_T0404Model;
using WFPUSER_T0408Model = PelnoTix.MODEL.WFPUSER_T0408Model;
using WFPCODE_TD0510Model = TALVENO.MODEL.WFPCODE_TD0510Model;
using WFPUSER_T0404LocalhostBLL = PelnoTix.Localhost.BLL.WFPUSER_T0404LocalhostBLL;
using WFPUSER_T0408LocalhostBLL = PelnoTix.Localhost.BLL.WFPUSER_T0408LocalhostBLL;
using WFPUSER_T0422LocalhostBLL = TALVENO.Localhost.BLL.WFPUSER_T0422LocalhostBLL;
using WFPUSER_T0101LocalhostBLL = TALVENO.Localhost.BLL.WFPUSER_T0101LocalhostBLL;

namespace PelnoTix.ZENDAZOUserControl
{
    public partial class PosShoppingCar : UserControl
    {
        /// <summary>
        /// This constructor keeps the empty model created by the modelt0404 field initializer and
        /// skips the template check; InitializeLoad and the Load event make up for both.
        /// </summary>
        public PosShoppingCar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Checks the template, then takes over the caller's model instance, so later changes to
        /// the cart are seen by the caller too.
        /// </summary>
        public PosShoppingCar(WFPUSER_T0404Model _modelt0404)
        {
            InitializeComponent();

            // Runs before the model is stored. A missing pos.repx is fetched with
            // DowndLoadModelData, which shows no message whether or not it succeeds.
            CheckModelData();

            modelt0404 = _modelt0404;
            // Must follow the assignment, because RefreshShoppingCar reads modelt0404 directly
            // rather than taking a parameter.
            RefreshShoppingCar();


        }
        /// <summary>
        /// 校验模板数据。如果没有模板下载
        /// </summary>
        private void CheckModelData()
        {
            // The same StartupPath\打印模板\pos.repx path is built again in every template method, so
            // moving the file means changing each of them.
            string pathStr = System.IO.Path.Combine(Application.StartupPath, "打印模板", "pos.repx");
            if (!System.IO.File.Exists(pathStr))
            {
                DowndLoadModelData();
            }
        }

        /// <summary>
        /// Swaps in a new cart model and rebinds the grid without checking the template file.
        /// </summary>
        public void InitializeLoad(WFPUSER_T0404Model _modelt0404)
        {

            modelt0404 = _modelt0404;
            RefreshShoppingCar();
        }

        private void PosShoppingCar_Load(object sender, EventArgs e)
        {
            PelnoTix.Helper.Chinese toChina = new Chinese();

            string pathStr = System.IO.Path.Combine(Application.StartupPath, "打印模板", "pos.repx");
            // Repeats the constructor's template check so that a control built with the
            // parameterless constructor also gets a template before use.
            if (!CheckFilesByPath(pathStr))
            {
                DowndLoadModelData();
            }
            // Builds the shortcut list shown in the right half of the split container.
            LoadKeySetting();
        }

        private void LoadKeySetting()
        {
            // Chooses between a local XML file and the server query. The relative path is resolved
            // against the process's current directory, not Application.StartupPath.
            DataSet ds = new DataSet();
            //文件是不是存在
            if (!System.IO.File.Exists("../UserData/pos快捷键设置.xml"))
            {
                string err = "";
                // The server result is used only when it has exactly two tables. The second table
                // becomes the shortcut table; any other shape leaves no 快捷键设置 table, so no labels
                // are drawn.
                ds = midetor.Server.WFPWS_DataSource.WTSelectDataSet("WT_USR_T0906_12", "", out err);
                if (ds!=null&&ds.Tables.Count==2)
                {
                    ds.Tables[1].TableName = "快捷键设置";
                }
            }
            else
            {
                // The local XML counts only when it holds exactly one table, which is then given
                // the name the rest of the code looks up.
                ds.ReadXml("../UserData/pos快捷键设置.xml");
                if (ds != null && ds.Tables.Count==1)
                {

                    ds.Tables[0].TableName = "快捷键设置";
                }
                


            }
            // Stored before the table check, so the settings dialog receives this DataSet even
            // when it has no 快捷键设置 table or is null.
            _shortCutSetting = ds;


            if (ds != null && ds.Tables.Contains("快捷键设置"))
            {
                DataTable dataSource = new DataTable();
                dataSource = ds.Tables["快捷键设置"];
                // Clearing first keeps repeated calls from stacking duplicate labels.
                splitContainer1.Panel2.Controls.Clear();

                for (int i = 0; i < dataSource.Rows.Count; i++)
                {

                    Label newLabel = new Label();
                    newLabel.AutoSize = true;
                    // Labels are stacked 25 pixels apart from y=16, so row 0 sits at 16 and row 3
                    // at 91.
                    newLabel.Location = new System.Drawing.Point(20, i * 25 + 16);
                    newLabel.Name = "kjj_key" + i.ToString();
                    newLabel.Size = new System.Drawing.Size(41, 12);
                    newLabel.TabIndex = 3;
                    // Needs columns named 热键 and 功能说明. A missing column makes the DataRow indexer
                    // throw ArgumentException.
                    newLabel.Text = dataSource.Rows[i]["热键"].ToString() + "：   " + dataSource.Rows[i]["功能说明"].ToString();
                    splitContainer1.Panel2.Controls.Add(newLabel);
                }
            }

        }

        #region 文本框个键盘监听事件

        /// <summary>
        /// 搜索按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtKewWord_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
            }
        }
        #endregion

        #region 购物车业务

        /// <summary>
        /// 购物车刷新
        /// </summary>
        public void RefreshShoppingCar()
        {
            decimal DefrightSum = 0;//运费
            decimal decAM0008 = 0;//合计

            // With an empty list no totals are recomputed and no sum row is added. The header
            // keeps its previous totals while the grid binds an empty table.
            if (modelt0404.T0408.Count > 0)
            {
                foreach (WFPUSER_T0408Model ModelParaOne in modelt0404.T0408)
                {
                    // Removes the sum row left by the previous refresh. The loop ends right after
                    // the removal, before the enumerator moves on over the changed collection, and
                    // only the first 合计 row is removed.
                    if (ModelParaOne.TD0502 != null && ModelParaOne.TD0502.ToString() == "合计")
                    {
                        modelt0404.T0408.Remove(ModelParaOne);
                        break;
                    }
                }

                //重新计算小计
                foreach (WFPUSER_T0408Model ModelParaOne in modelt0404.T0408)
                {
                    // Subtotal is quantity times (AM0024 − AM0100). For example, 3 × (12.5 − 2.5)
                    // = 30.
                    ModelParaOne.SumPrice = ModelParaOne.EI0734 * (ModelParaOne.AM0024 - ModelParaOne.AM0100);
                }

                // These aggregates run after the old sum row is gone, so its quantity and price
                // are not counted twice.
                modelt0404.TI0110 = modelt0404.T0408.AllEI0734();//所有数量
                modelt0404.EM0945 = modelt0404.T0408.AllEM0945();
                modelt0404.AM0030 = modelt0404.T0408.AllAM0030();
                WFPUSER_T0422LocalhostBLL usert = new WFPUSER_T0422LocalhostBLL();
                WFPUSER_T0101LocalhostBLL t101 = new WFPUSER_T0101LocalhostBLL();


                TALVENO.Localhost.BLL.WFPCODE_TD0510LocalhostBLL t0510 = new TALVENO.Localhost.BLL.WFPCODE_TD0510LocalhostBLL();
                WFPCODE_TD0510Model Mt0510 = new WFPCODE_TD0510Model();

                // Pay-method info chosen by AD0510. Its TN0030 is used as a rate and its EM0949 as
                // a fixed fee in the charge below.
                Mt0510 = t0510.SelectPayInfoOne(modelt0404.AD0510);


                DefrightSum = usert.CalculateCustomerFreight(modelt0404.AD0005, modelt0404.ED1000, modelt0404.AD0006, modelt0404.T0408.AllAD0001());//运费
                // The SMS fee is added only when AB0008 is true; otherwise it is 0.
                decimal SendMessageMoney = modelt0404.AB0008 == true ? t101.SelectSMSMoney() : 0;
                decAM0008 = modelt0404.T0408.AllAM0008();//订单总价
                // Fee = (AM0030 + freight + AM0008 + SMS) × TN0030 + EM0949. For example, (100 +
                // 10 + 0 + 0) × 0.01 + 1 = 2.1.
                decimal PoundageMoney = ((modelt0404.AM0030) + DefrightSum + (decAM0008) + (SendMessageMoney)) * Mt0510.TN0030+Mt0510.EM0949;//手续费
                // The payable amount is the same base plus the fee; with the numbers above, 110 +
                // 2.1 = 112.1. EM0934 copies it.
                modelt0404.AM0060 = (modelt0404.AM0030) + DefrightSum + (decAM0008) + (SendMessageMoney) + (PoundageMoney);
                modelt0404.EM0934 = modelt0404.AM0060;//应付金额
                modelt0404.TM0034 = modelt0404.T0408.AllTM0034();//供应总价
                modelt0404.AM0008 = decAM0008;//合计
                modelt0404.TM0021 = DefrightSum;//运费
                modelt0404.EM0949 = PoundageMoney;//手续费
                modelt0404.TM0067 = SendMessageMoney;//短信费用

                // The sum row is always appended last. ClearSumRow and SetValuesPrintDetails
                // depend on it being the final item.
                modelt0404.T0408.Add(AddSumRow());//合计
            }

            WFPUSER_T0408LocalhostBLL t408 = new WFPUSER_T0408LocalhostBLL();
            // The grid's DataSource is replaced on every refresh, so values typed into the grid
            // last only until the next refresh unless CellValueChanged has copied them into T0408.
            this.gcShoppingCar.DataSource = t408.PosWFPUSER_T0408CollectionToDataTable(modelt0404.T0408);

            //购物车要可编辑
            EnableEditColumn();

        }

        /// <summary>
        /// 指定列可编辑，去掉行选中效果
        /// </summary>
        private void EnableEditColumn()
        {
            // Turns off the focused-row highlight so that the edit colours set below stay visible.
            gvShoppingCar.OptionsSelection.EnableAppearanceFocusedRow = false;
            DevExpress.XtraGrid.Columns.GridColumn column;
            for (int i = 0; i < gvShoppingCar.Columns.Count; i++)
            {
                column = gvShoppingCar.Columns[i];
                String fieldName = column.FieldName;
                // Only these two columns can be edited and they are painted sky blue.
                // CellValueChanged reads exactly these two back into the model.
                if (fieldName == "成交价格"
                   || fieldName == "订货数量")
                {
                    column.OptionsColumn.AllowEdit = true;
                    column.AppearanceCell.BackColor = System.Drawing.Color.SkyBlue;
                }
                else
                {
                    column.OptionsColumn.AllowEdit = false;
                    column.AppearanceCell.BackColor = Color.White;
                }

            }
        }

        /// <summary>
        /// 添加合计行
        /// </summary>
        protected WFPUSER_T0408Model AddSumRow()
        {
            // Builds the synthetic total row. It carries the order's AM0030 as its subtotal and
            // the item count as its quantity.
            WFPUSER_T0408Model Model = new WFPUSER_T0408Model();

            // This TD0502 text is the marker RefreshShoppingCar searches for when it removes the
            // old total row.
            Model.TD0502 = "合计";
            Model.SumPrice = modelt0404.AM0030;
            Model.EI0734 = int.Parse(modelt0404.TI0110.ToString());
            // With a null TC0013, the sum row never matches an item in CellValueChanged, and
            // DeleteRow finds no detail number for it.
            Model.TC0013 = null;

            return Model;
        }

        /// <summary>
        /// 赋值控件显示
        /// </summary>
        public void SetControlValue()
        {

        }
        #endregion


        public void InVokeMyShortCut(String _tag)
        {
            // A null or empty tag does nothing; an unknown tag falls through to the default branch
            // and is ignored.
            if (!string.IsNullOrEmpty(_tag))
            {
                // Matching is exact. Several tags here use 模版 where the toolbar captions use 模板,
                // so callers must pass these strings character for character.
                switch (_tag)
                {
                    case "挂单"://挂单
                        HandlOrder();
                        break;
                    case "取单"://取单
                        TakeOrder();
                        break;
                    case "删除行"://删除行
                        DeleteRow();
                        break;
                    case "补打小票"://补打小票
                        PrintOrder();
                        break;
                    case "编辑模版"://打印模版设计
                        EditModel();
                        break;
                    case "打印预览"://测试打印
                        PreviewModel();
                        break;
                    case "整单撤销"://整单撤销
                        CancelBill();
                        break;
                    case "快捷键设置":
                        ShortCutSettingNew();
                        break;
                    case "下载模版":
                        DownLoad();
                        break;
                    case "上传模版":
                        UpLoad();
                        break;

                    default:
                        break;

                }
            }
        }


        #region 菜单事件－工具栏
        /// <summary>
        /// 挂单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHandleBill_ItemClick(object sender, ItemClickEventArgs e)
        {

            HandlOrder();

        }
        /// <summary>
        /// 挂单
        /// </summary>
        private void HandlOrder()
        {
            // The count includes the sum row added by RefreshShoppingCar, which also counted the
            // items (TI0110) without it.
            if ((modelt0404.T0408).Count > 0)
            {
                modelt0404.EQ0722 = System.DateTime.Now;
                // A single timestamp is taken so that all the date fields set below carry the same
                // value.
                System.DateTime dt = System.DateTime.Now;
                modelt0404.EQ0722 = dt;
               
                // Fixed status texts: the held order is stored as already confirmed, paid and
                // shipped.
                modelt0404.AD0545 = "已确认，已财务核对";
                modelt0404.TD0423 = "已付款";
                modelt0404.TD0424 = "已发货";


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

                // Both BLL objects are built from the same model, so they see the same header and
                // item list.
                WFPUSER_T0404LocalhostBLL t404 = new WFPUSER_T0404LocalhostBLL(modelt0404);
                WFPUSER_T0408LocalhostBLL bll404 = new WFPUSER_T0408LocalhostBLL(modelt0404);

                // Details are inserted only when the header insert reports no error; if the header
                // fails, no details are written.
                t404.InsertT0404();
                if (t404.Err == null || t404.Err.Length == 0)
                {
                    bll404.InsertT0408();
                    if (bll404.Err == null || bll404.Err.Length == 0)
                    {
                        // On success the cart is emptied and rebound; after the empty refresh the
                        // grid shows no rows.
                        MessageBox.Show("挂单成功。单号：" + modelt0404.AC0018);

                        modelt0404.T0408.Clear();
                        modelt0404.refresh();
                        RefreshShoppingCar();


                    }
                    else
                        MessageBox.Show("挂单失败或操作失误，请重新操作:lblT0408");
                }
                else
                    MessageBox.Show("挂单失败或操作失误，请重新操作。lblT0404");
            }
            else
                MessageBox.Show("购物车为空，不允许挂单。");
        }

        /// <summary>
        /// 取单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGetBill_ItemClick(object sender, ItemClickEventArgs e)
        {
            TakeOrder();
        }
        /// <summary>
        /// 取单
        /// </summary>
        private void TakeOrder()
        {
            // The dialog gets the same model instance. The refresh afterwards picks up whatever it
            // left in T0408.
            PosGetOrder posOrder = new PosGetOrder(modelt0404);
            posOrder.ShowDialog();
            RefreshShoppingCar();
        }

        /// <summary>
        /// 删除行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteRow_ItemClick(object sender, ItemClickEventArgs e)
        {

            DeleteRow();
        }

        /// <summary>
        /// 删除行
        /// </summary>
        private void DeleteRow()
        {
            // RowCount includes the sum row, so one item shows as 2 rows.
            if (gvShoppingCar.RowCount != 0)
            {
                // Drops the trailing sum row first. RefreshShoppingCar then finds no 合计 row and
                // appends a fresh one.
                ClearSumRow();
                if (gvShoppingCar.GetFocusedRowCellValue("产品明细编号") != null)
                {
                    // Passes the focused row's 产品明细编号 text to the collection's Remove. When the
                    // value is null nothing is removed and the refresh just rebuilds the sum row.
                    modelt0404.T0408.Remove(gvShoppingCar.GetFocusedRowCellValue("产品明细编号").ToString());
                }
                RefreshShoppingCar();
            }
            else
            {
                MessageBox.Show("购物车中没有商品。", "提示");
            }
        }
        /// <summary>
        /// 补打小票
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrintMore_ItemClick(object sender, ItemClickEventArgs e)
        {
            PrintOrder();

        }
        /// <summary>
        /// 补打小票
        /// </summary>
        private void PrintOrder()
        {
            // Opens the reprint form modally and maximized. It is given no data from this cart.
            PrintOrder newOrderPrint = new PrintOrder();

            newOrderPrint.WindowState = FormWindowState.Maximized;
            newOrderPrint.ShowDialog();
        }
        /// <summary>
        /// 编辑模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            EditModel();
        }

        private void EditModel()
        {
            DataSet ds = new DataSet();
            string err = "";
            // Fetches order data with the fixed query name and parameter string for the logged-in
            // user, then hands it to the designer, which binds it as the report's data source.
            ds = midetor.Server.WFPWS_DataSource.MIDETOR_SYS_ExeWTSelectSQL("WT_USR_T0906_24", 1, @"[##]'订单编码',''", MIDETORConfig.Login_Usr, out err);
            OpenXtraReport(ds);
        }

        /// <summary>
        /// 打开报表线式设计器
        /// </summary>
        /// <param name="dsModel"></param>
        protected void OpenXtraReport( DataSet dsModel)
        {
            //加载本地模版
           
            XtraReport rpx = new XtraReport();
            string sRpxFileName = System.IO.Path.Combine(Application.StartupPath, "打印模板", "pos.repx");
            try
            {
                // The layout must exist locally. If it is missing the user is told to download it,
                // and the fetched data is discarded.
                if (System.IO.File.Exists(sRpxFileName))
                {
                    rpx.LoadLayout(sRpxFileName);
                }
                else
                {
                    MessageBox.Show("本地模版不存在，请下载模版后重新操作！", "提示");
                    return;
                }
               
            }
            catch (Exception)
            {
                // A layout that fails to load ends the method without any message.
                return;
             
            }



            //注入数据
            if (dsModel != null)
            {
                // Only a three-table result is reshaped. The first table is dropped and the other
                // two are named as detail and header, with the detail table as DataMember. Any
                // other table count is bound as it stands, without a DataMember.
                if (dsModel.Tables.Count == 3)
                {//主表与明细
                    //去除敏感信息
                    dsModel.Tables.RemoveAt(0);

                    dsModel.Tables[0].TableName = "订单明细信息";
                    dsModel.Tables[1].TableName = "订单信息";


                    dsModel.DataSetName = "小票数据";

                    rpx.DataMember = dsModel.Tables[0].TableName;
                }
            }
            else
            {
                // A null result is treated as a network failure and the designer is not opened.
                MessageBox.Show("网络异常，请重新操作。");
                return;
            }
            rpx.DataSource = dsModel;
            XRDesignForm frm = new XRDesignForm();
            rpx.Name = "pos机小票";
            frm.DesignMdiController.OpenReport(rpx);
            XRDesignPanel panel = frm.DesignMdiController.ActiveDesignPanel;
            // Adds the save handler to the active design panel before the modal designer is shown.
            panel.AddCommandHandler(new SaveCommandHandler(panel));
            frm.ShowDialog();

            // Runs after the designer dialog closes, releasing the report from the panel.
            panel.CloseReport();
        }

        /// <summary>
        /// Removes each listed property name from the event's property set, so those properties are
        /// not shown in the designer's property grid for the control being inspected.
        /// </summary>
        private static void OnFilterControlProperties(object sender,
        FilterControlPropertiesEventArgs e)
        {

            e.Properties.Remove("ReportSource");
            e.Properties.Remove("Scripts");
            e.Properties.Remove("Bands");
            e.Properties.Remove("ShowPrintStatusDialog");
            e.Properties.Remove("ShowPrintMarginsWarning");
            e.Properties.Remove("Parameters");
            e.Properties.Remove("RequestParameters");
            e.Properties.Remove("DefaultPrinterSettingsUsing");
            e.Properties.Remove("XmlDataPath");
            e.Properties.Remove("DetailPrintCount");
            e.Properties.Remove("DetailPrintCountOnEmptyDataSource");
            e.Properties.Remove("DrawGrid");
            e.Properties.Remove("SnapGridSize");
            e.Properties.Remove("SnapToGrid");
            e.Properties.Remove("SnappingMode");
            e.Properties.Remove("DisplayName");
            e.Properties.Remove("MeasureUnits");
            e.Properties.Remove("ExportOptions");
            e.Properties.Remove("ScriptLanguage");
            e.Properties.Remove("ScriptReferences");
            e.Properties.Remove("ShowPreviewMarginLines");
            e.Properties.Remove("PrintOnEmptyDataSource");
            e.Properties.Remove("VerticalContentSplitting");
            e.Properties.Remove("StyleSheetPath");
            e.Properties.Remove("StyleSheet");
            e.Properties.Remove("FormattingRuleSheet");
            e.Properties.Remove("FormattingRules");
            e.Properties.Remove("PaperName");
            e.Properties.Remove("Landscape");
            e.Properties.Remove("Bookmark");
            e.Properties.Remove("Name");

            e.Properties.Remove("DataSourceSchema");
            e.Properties.Remove("DesignerOptions");
            e.Properties.Remove("Tag");
            e.Properties.Remove("CalculatedFields");
            e.Properties.Remove("DataMember");
            e.Properties.Remove("DataSource");
            e.Properties.Remove("DataAdapter");
            e.Properties.Remove("Visible");
            e.Properties.Remove("ExportOptions");
            e.Properties.Remove("FilterString");
            e.Properties.Remove("Watermark");

            e.Properties.Remove("XMLDataPath");

        }
        private void HidePanel(XRDesignForm form)
        {
            // Each panel is fetched by type and cast. A panel of another type would make the cast
            // throw InvalidCastException.
            ReportExplorerDockPanel panel = (ReportExplorerDockPanel)form.DesignDockManager[DesignDockPanelType.ReportExplorer];
            panel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            ErrorListDockPanel panelError = (ErrorListDockPanel)form.DesignDockManager[DesignDockPanelType.ErrorList];
            panelError.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            //隐藏参数节点
            FieldListDockPanel panelfield = (FieldListDockPanel)form.DesignDockManager[DesignDockPanelType.FieldList];
            // The field list stays visible, but its parameters node is hidden.
            panelfield.ShowParametersNode = false;
            GroupAndSortDockPanel sort = (GroupAndSortDockPanel)form.DesignDockManager[DesignDockPanelType.GroupAndSort];
            sort.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;

            //隐藏布局工具栏
            form.DesignBarManager.LayoutToolbar.Visible = false;
            // Besides hiding the layout toolbar, this makes the designer's menus expand to their
            // full contents after a short delay.
            form.DesignBarManager.ShowFullMenusAfterDelay = true;
        }

        /// <summary>
        /// 退货
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReturn_ItemClick(object sender, ItemClickEventArgs e)
        {
            MessageBox.Show("业务暂不明确，该模块开发中.....");
        }
        /// <summary>
        /// 打印预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {

            PreviewModel();

        }
        private void PreviewModel()
        {
            XtraReport rpx = new XtraReport();
            string sRpxFileName = System.IO.Path.Combine(Application.StartupPath, "打印模板", "pos.repx");
            // The count includes the sum row, so any refreshed non-empty cart passes this check.
            if (modelt0404.T0408.Count > 0)
            {

                if (CheckFilesByPath(sRpxFileName))
                { 
                    try
                    {
                        rpx.LoadLayout(sRpxFileName); 
                
                        DataTable dt = new DataTable("小票明细");
                        // The preview binds the cart itself, converted by SetValuesPrintDetails,
                        // not the server data that the designer uses.
                        dt = SetValuesPrintDetails(modelt0404);
                        dt.TableName = "小票明细";
                        DataSet dsPrint = new DataSet();
                        dsPrint.Tables.Add(dt);
                        rpx.DataMember = dt.TableName;
                        rpx.DataSource = dsPrint;

                        // Points the report at the system default printer before previewing.
                        rpx.PrinterName = GetDefaultPrinter();

                        rpx.ShowPrintStatusDialog = false;
                        rpx.PrintingSystem.ShowMarginsWarning = false;
                        rpx.ShowPreview();
                    }
                    catch (Exception)
                    {
                        // Any exception while loading or binding is reported with the template
                        // path, even when the file exists.
                        MessageBox.Show("加载模板异常，请查看文件是否存在:" + sRpxFileName);
                    }

                }
                else
                { 
                    MessageBox.Show("本地模版不存在，请重新下载。");
                }
            }
            else
            {
                MessageBox.Show("购物车为空，不能进行打印预览");
            }
        }
        /// <summary>
        /// 获得默认打印机
        /// </summary>
        /// <returns></returns>
        private string GetDefaultPrinter()
        {
            // A new PrintDocument starts with the system default printer, so its name is read from
            // there.
            PrintDocument pd = new PrintDocument();
            string sDefaultPrinter = pd.PrinterSettings.PrinterName;
            return sDefaultPrinter;
           
        }

        /// <summary>
        /// 整单撤销
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancelBill_ItemClick(object sender, ItemClickEventArgs e)
        {
            CancelBill();

        }
        /// <summary>
        /// 整单撤销
        /// </summary>
        private void CancelBill()
        {
            if (modelt0404.T0408.Count > 0)
            {
                DialogResult dr = MessageBox.Show("是否确定整单撤销？", "整单撤销！", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                int flag = (int)dr;
                // 1 is the numeric value of DialogResult.OK, so only OK clears the cart.
                if (flag == 1)
                {
                    modelt0404.T0408.Clear();
                    // The refresh runs on an empty list, so the header totals keep their last
                    // values.
                    RefreshShoppingCar();
                }
                else
                {
                    return;
                }
            }
            else
            {
                MessageBox.Show("购物车为空，不需整单撤销。", "提示");
            }
        }

        /// <summary>
        /// 快捷键设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetKey_ItemClick(object sender, ItemClickEventArgs e)
        {

            ShortCutSettingNew();
        }

        /// <summary>
        /// 快捷键设置
        /// </summary>
        private void ShortCutSettingNew()
        {
            // The dialog receives the same DataSet loaded by LoadKeySetting. The labels are not
            // rebuilt after it closes.
            PosShortCutSetting posShortCutSet = new PosShortCutSetting(_shortCutSetting);

            posShortCutSet.StartPosition = FormStartPosition.CenterScreen;
            posShortCutSet.ShowDialog();
        }
        /// <summary>
        /// 编辑购物车中产品的数量
        /// </summary>
        private void EditShoppingNum()
        {
            if (gvShoppingCar.RowCount != 0)
            {
                // Removes the sum row before the quantities are changed; the refresh adds it back.
                ClearSumRow();
                if (gvShoppingCar.GetFocusedRowCellValue("产品明细编号") != null)
                {
                    string dingmxbh = gvShoppingCar.GetFocusedRowCellValue("产品明细编号").ToString();
                    foreach (WFPUSER_T0408Model m408 in modelt0404.T0408)
                    {
                        // Matches items whose TC0013 is the literal text sProductNum and sets
                        // their quantity to the value last passed through ProductNum (1 by
                        // default).
                        if (m408.TC0013 == "sProductNum")
                        {
                            m408.EI0734 = _productNum;
                        }
                    }
                }
                RefreshShoppingCar();
            }
        }
        #endregion

        #region 下载/上传模板

        /// <summary>
        /// 按钮下载模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDownloadModel_ItemClick(object sender, ItemClickEventArgs e)
        {
            DownLoad();
        }
        /// <summary>
        /// 下载模板
        /// </summary>
        private void DownLoad()
        {
            DataSet dset = new DataSet();
            DialogResult result = MessageBox.Show("是否下载【JALLEVIK】公共模版？", "提示",
                   MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            // The user's choice selects the call: DownLoadSystemModel for the public template,
            // DownLoadPosModel for the user's own.
            WFPUSER_T1818ServerBLL mob = new WFPUSER_T1818ServerBLL();
            string downLoadType = "";
            // Yes downloads the public template, No the user's own.
            if (result == DialogResult.Yes)
            {
                // Remembered only to choose the success message.
                downLoadType = "1";
                dset= mob.DownLoadSystemModel(new DataSet());
            }

            if (result == DialogResult.No)
            {
                dset = mob.DownLoadPosModel(new DataSet());
            }
            // Cancel leaves before any file is touched. A null result or one without two tables
            // also ends without a message.
            if (result == DialogResult.Cancel)
            {
                return;
            }
            else if (dset != null)
            {
                if (dset.Tables.Count == 2)
                {
                    Object obj = null;
                    // The template bytes are taken from the first cell of the first row of the
                    // second table, and the cast requires them to be a byte array.
                    obj = dset.Tables[1].Rows[0][0];
                    if (WriteStream((byte[])obj))
                    {
                        if (downLoadType == "1")
                        {
                            MessageBox.Show("下载【JALLEVIK】公共模板成功！");
                        }
                        else
                        {
                            MessageBox.Show("下载【用户自定义】模板成功！");
                        }
                    }
                    else
                    {
                        MessageBox.Show("下载模板出错,请重新操作！");

                    }

                }
            }


        }

        /// <summary>
        /// 下载默认模板
        /// </summary>
        /// <returns></returns>
        private bool DowndLoadModelData()
        {
            // Silent version used at startup. It always asks for the user's template through
            // DownLoadPosModel and returns true only after the bytes are written.
            bool result = false;
            DataSet dset = new DataSet();
            WFPUSER_T1818ServerBLL mob = new WFPUSER_T1818ServerBLL();
            dset = mob.DownLoadPosModel(new DataSet());
            if (dset != null)
            {
                if (dset.Tables.Count == 2)
                {
                    Object obj = null;
                    obj = dset.Tables[1].Rows[0][0];
                    result = WriteStream((byte[])obj);

                }
            }
            return result;
        }
        /// <summary>
        /// 写入流
        /// </summary>
        /// <param name="btBinary"></param>
        /// <returns></returns>
        protected bool WriteStream(byte[] btBinary)
        {
            bool result = false;
            string pathStr = System.IO.Path.Combine(Application.StartupPath, "打印模板", "pos.repx");
            if (!CheckFilesByPath(pathStr))
            {
                // FileStream cannot create missing folders, so the 打印模板 directory is created
                // first.
                if (!System.IO.Directory.Exists(System.IO.Path.Combine(Application.StartupPath, "打印模板")))
                {
                    System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Application.StartupPath, "打印模板"));
                }
                System.IO.FileStream stream = System.IO.File.Create(pathStr);
                stream.Close();

            }
            // FileMode.Create empties an existing file, so a shorter new template leaves no
            // trailing bytes from the old one.
            System.IO.FileStream fs = new System.IO.FileStream(pathStr, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            if (fs.CanWrite)
            {
                fs.Write(btBinary, 0, btBinary.Length);
                result = true;

            }
            fs.Close();
            return result;
        }

        /// <summary>
        /// 上传模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpload_ItemClick(object sender, ItemClickEventArgs e)
        {
            UpLoad();
        }
        private void UpLoad()
        {
            string pathStr = System.IO.Path.Combine(Application.StartupPath, "打印模板", "pos.repx");
            DialogResult result = MessageBox.Show("确定将本地模版文件覆盖服务器端文件?", "提示",
            MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (result == DialogResult.OK)
            {
                // Uploading needs the local template. Without it the user is told to download one
                // first.
                if (CheckFilesByPath(pathStr))
                {
                    string r = UploadModelFile(pathStr);
                    // UploadModelFile reports success with this exact word and any other string
                    // means an error, so the text is compared literally.
                    if (r == "成功")
                    {
                        MessageBox.Show("上传模板成功");
                    }
                    else
                    {
                        MessageBox.Show("上传模板出错：" + r);
                    }
                }
                else
                {
                    MessageBox.Show("本地模版不存在，请先下载模版。");

                }
            }
            else
            {


            }
        }

        /// <summary>
        /// 检查本地文件是否存在
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private bool CheckFilesByPath(string filePath)
        {
            // Returns exactly what File.Exists reports for the given path.
            bool r = false;
            if (System.IO.File.Exists(filePath))
            {
                r = true;
            }
            return r;
        }


        /// <summary>
        /// 创建小票详细的表结构
        /// </summary>
        private DataTable CreatePrintDetailsTable()
        {

            // Every column is typed as string, so numbers assigned to it are stored as text in the
            // printed table.
            DataTable dt = new DataTable();
            DataColumn ddh = new DataColumn("订单编号", Type.GetType("System.String"));
            dt.Columns.Add(ddh);

            DataColumn PC0108 = new DataColumn("产品名称", Type.GetType("System.String"));
            dt.Columns.Add(PC0108);

            DataColumn PC0013 = new DataColumn("产品明细编号", Type.GetType("System.String"));
            dt.Columns.Add(PC0013);

            DataColumn PC0012 = new DataColumn("产品编号", Type.GetType("System.String"));
            dt.Columns.Add(PC0012);

            DataColumn PC0123 = new DataColumn("规格", Type.GetType("System.String"));
            dt.Columns.Add(PC0123);

            DataColumn PM0030 = new DataColumn("单价", Type.GetType("System.String"));
            dt.Columns.Add(PM0030);

            DataColumn PI0734 = new DataColumn("数量", Type.GetType("System.String"));
            dt.Columns.Add(PI0734);

            DataColumn PC2037 = new DataColumn("条形码", Type.GetType("System.String"));
            dt.Columns.Add(PC2037);

            DataColumn SumPrice = new DataColumn("小计", Type.GetType("System.String"));
            dt.Columns.Add(SumPrice);

            DataColumn loginuser = new DataColumn("操作员", Type.GetType("System.String"));
            dt.Columns.Add(loginuser);

            DataColumn sysData = new DataColumn("打印日期", Type.GetType("System.String"));
            dt.Columns.Add(sysData);

            return dt;

        }

        /// <summary>
        /// 创建小票主表的结构
        /// </summary>
        /// <returns></returns>
        private DataTable CreatePrintCommonInfoTable()
        {
            DataTable dt = new DataTable();
            DataColumn ClientId = new DataColumn("会员编号", Type.GetType("System.String"));

            dt.Columns.Add(ClientId);
            DataColumn SumPrice = new DataColumn("合计", Type.GetType("System.String"));
            dt.Columns.Add(SumPrice);

            DataColumn SumNum = new DataColumn("总数量", Type.GetType("System.String"));
            dt.Columns.Add(SumNum);

            return dt;
        }


        /// <summary>
        /// 设置打印小票详细信息
        /// </summary>
        /// <param name="mModel404"></param>
        private DataTable SetValuesPrintDetails(WFPUSER_T0404Model mModel404)
        {

            // Builds one detail row per item in T0408, the trailing sum row included, in list
            // order.
            DataTable dt = CreatePrintDetailsTable();
            int i = 0;
            DataRow drDetails;
            foreach (WFPUSER_T0408Model gvModel in mModel404.T0408)
            {
                i++;
                drDetails = dt.NewRow();
                drDetails["订单编号"] = gvModel.AC0018;

                drDetails["产品名称"] = gvModel.EC0155;

                drDetails["产品明细编号"] = gvModel.TC0013;

                drDetails["规格"] = gvModel.EC0123;


                drDetails["数量"] = gvModel.EI0734;

                drDetails["条形码"] = gvModel.AC2037;

                drDetails["打印日期"] = System.DateTime.Now.ToShortDateString();

                drDetails["操作员"] = ZendazoPublic.loginuser;
                // The last item is taken to be the sum row. It gets only its SumPrice as 小计 and no
                // unit price, which is correct only after a non-empty refresh has appended that
                // row.
                if (i == mModel404.T0408.Count)
                {
                    drDetails["小计"] = gvModel.SumPrice.ToString();
                }
                else
                {
                    drDetails["单价"] = gvModel.TM0030;//产品单价

                    // Item subtotal here is quantity × TM0030, for example 2 × 15 = 30, not the
                    // grid's SumPrice based on AM0024.
                    drDetails["小计"] = (gvModel.EI0734 * gvModel.TM0030).ToString();
                }

                dt.Rows.Add(drDetails);
            }
            return dt;

        }

        private DataTable SetValuesCommonInfo(WFPUSER_T0404Model model404)
        {

            // Builds a one-row header table with member number, order total AM0030 and total
            // quantity TI0110.
            DataTable dt = CreatePrintCommonInfoTable();
            DataRow commonRow = dt.NewRow();

            commonRow["会员编号"] = model404.EC0151;


            commonRow["合计"] = model404.AM0030;
            commonRow["总数量"] = model404.TI0110;
            dt.Rows.Add(commonRow);
            return dt;
        }


        private static DataTable CreateDataTable()
        {
            DataTable dt = new DataTable();
            // Schema for the upload. The template bytes go into the byte-array column beside fixed
            // text fields.
            DataColumn dcOne = new DataColumn("模板文件", Type.GetType("System.Byte[]"));
            dt.Columns.Add(dcOne);

            DataColumn dcTwo = new DataColumn("模板编号", Type.GetType("System.String"));
            dt.Columns.Add(dcTwo);

            DataColumn dcThree = new DataColumn("模板名称", Type.GetType("System.String"));
            dt.Columns.Add(dcThree);


            DataColumn dcFor = new DataColumn("操作员", Type.GetType("System.String"));
            dt.Columns.Add(dcFor);
            DataColumn dcFive = new DataColumn("TC0366", Type.GetType("System.String"));
            dt.Columns.Add(dcFive);
            return dt;
        }

        /// <summary>
        /// 上传文件方法
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string UploadModelFile( string filePath)
        {
            string fileState="成功";
            // FileMode.Open throws if the file is missing, and UpLoad checks for the file before
            // calling.
            System.IO.FileStream fs = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            if (fs.CanRead)
            {
                // Convert.ToInt32 throws OverflowException for a file larger than Int32.MaxValue
                // bytes.
                int fileLen = System.Convert.ToInt32(fs.Length);
                byte[] btFile = new Byte[fileLen];
                fs.Read(btFile, 0, fileLen);

                DataTable dtOne = new DataTable();
                dtOne = CreateDataTable();
                DataRow dr = dtOne.NewRow();

                // Every upload uses the same fixed template code, name and TC0366 value, so each
                // upload sends the same identifiers.
                dr["模板编号"] = "pos001";
                dr["模板名称"] = "pos模板";
                dr["操作员"] = ZendazoPublic.loginuser;
                dr["TC0366"] = "pos";
                dr["模板文件"] = btFile;
                dtOne.Rows.Add(dr);
                DataSet dsUpload = new DataSet();
                dsUpload.Tables.Add(dtOne);
                WFPUSER_T1818ServerBLL mob = new WFPUSER_T1818ServerBLL();

                mob.UploadPosModel(dsUpload);

                // An empty Err counts as success; otherwise the server's error text is returned to
                // the caller to display.
                if (string.IsNullOrEmpty(mob.Err))
                {
                    fileState= "成功";
                }
                else
                {
                    fileState= mob.Err;
                }
            }
            else
            {
              fileState= "读取文件失败";
            }
            fs.Close();
            return fileState;
        }

        /// <summary>
        /// 清空最后一行数据
        /// </summary>
        protected void ClearSumRow()
        {
            if (modelt0404.T0408.Count > 0)
            {
                // Removes the last item without checking it. This relies on the rule that a
                // non-empty refresh always leaves the 合计 row at the end.
                modelt0404.T0408.RemoveAt(modelt0404.T0408.Count - 1);
            }
        }
        #endregion

        private void gvShoppingCar_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (this.gvShoppingCar.GetDataRow(e.RowHandle) != null)
            {
                // Paints a cell red when its row's 是否异常 value is "1". The bound table must have
                // that column, or the indexer throws.
                if (gvShoppingCar.GetDataRow(e.RowHandle)["是否异常"].ToString() == "1")
                {
                    e.Appearance.BackColor = System.Drawing.Color.Red;
                }
            }
        }

        private void gvShoppingCar_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // The edited grid row is read back through its DataRow. The check below needs all five
            // columns to be present.
            DataRow row = gvShoppingCar.GetDataRow(e.RowHandle);
            if (row != null && row.Table.Columns.Contains("小计") && row.Table.Columns.Contains("成交价格")
               && row.Table.Columns.Contains("订货数量") && row.Table.Columns.Contains("品牌")
               && row.Table.Columns.Contains("产品明细编号"))
            {
                // An edit on the total row is discarded by rebuilding the grid from the model.
                if (row["品牌"] != null && row["品牌"].ToString() == "合计")
                {
                    RefreshShoppingCar();
                }
                else
                {
                    double d = 0;
                    try
                    {
                        // Checks only that the new value is numeric. Text such as "abc" shows a
                        // message and the refresh restores the previous value.
                        d = double.Parse(e.Value.ToString());
                    }
                    catch (Exception E)
                    {
                        MessageBox.Show("请输入数字！", "提示");
                        RefreshShoppingCar();
                        return;
                    }

                    String mxbh = row["产品明细编号"].ToString();
                    foreach (WFPUSER_T0408Model m408 in modelt0404.T0408)
                    {
                        // Finds the matching item by detail number and copies both editable cells
                        // back into it, whichever one changed.
                        if (m408.TC0013 == mxbh)
                        {
                            m408.AM0024 = decimal.Parse(row["成交价格"].ToString());
                            try
                            {
                                // The quantity must be an integer. "2.5" passes the numeric check
                                // above but fails here, so the edit is rolled back by the refresh.
                                m408.EI0734 = int.Parse(row["订货数量"].ToString());
                            }
                            catch (Exception E)
                            {
                                MessageBox.Show("订货数量需为整数，请重新输入！", "提示");
                                RefreshShoppingCar();
                                return;
                            }
                        }
                    }
                    // The refresh recomputes the subtotals and totals from the updated item and
                    // rebinds the grid.
                    RefreshShoppingCar();
                }

            }
            else
            {
                // Reached when the bound table lacks one of the expected columns. No model value
                // is changed.
                MessageBox.Show("请确定购物车是否包含这几列：【小计】【成交价格】【订货数量】", "提示");
            }


        }

        /// <summary>
        /// 参数设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnParameterSetting_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens the parameter settings dialog modally. The cart is not refreshed after it
            // closes.
            PosParameterSetting ps = new PosParameterSetting();
            ps.ShowDialog();
        }




    }
}
