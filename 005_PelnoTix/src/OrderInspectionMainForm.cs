/*
 * Runs goods inspection for one express waybill or order number at a time. A number entered by
 * Enter or the inspect button goes to WT_USR_T1006_02ServerBll, and the returned DataSet is split
 * by position: table 1 holds order rows, table 2 product rows, and tables 3 to 5 backup barcodes,
 * set codes and suit numbers. These go into BindingSources that feed the grids. Before each
 * lookup, an order still in progress may go to the hang-order handler, and counters and control
 * states are reset. Errors show as dialogs or, when cedMsg is ticked, go to an error log with a
 * sound. Per-user grid column layouts are read from XML on load and written back on close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using TALVENO;
using TALVENO.Helper;
using PelnoTix.Helper;
using PelnoTix.Server.BLL;
using PelnoTix.View;
using MIDETORPublic;
using midetor.classlibrary;

namespace PelnoTix
{
    public partial class OrderInspectionMainForm : Form
    {
        private System.Windows.Forms.MenuStrip msMenu;
        private System.Windows.Forms.ToolStripMenuItem 参数设置PToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 自定义提示音CToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 重新上传订单RToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 帮助HToolStripMenuItem;
        private DevExpress.XtraEditors.SplitContainerControl splitccUpDown;
        private DevExpress.XtraEditors.PanelControl panelExpressWaybill;
        private DevExpress.XtraEditors.PanelControl panelProductAndBox;
        private DevExpress.XtraGrid.GridControl gControlExpressWaybill;
        private DevExpress.XtraGrid.Views.Grid.GridView gvExpressWaybill;
        private DevExpress.XtraEditors.SimpleButton sbReexamineGoods;
        private DevExpress.XtraEditors.SimpleButton sbExamineGoods;
        private DevExpress.XtraEditors.LabelControl lblInputExpressWaybill;
        private DevExpress.XtraEditors.LabelControl lblTotalExaminedGoodsQuantity;
        private DevExpress.XtraEditors.LabelControl lblTotalExaminedGoods;
        private DevExpress.XtraEditors.LabelControl lblExaminedGoodsQuantity;
        private DevExpress.XtraEditors.LabelControl lblExaminedGoods;
        private DevExpress.XtraEditors.TextEdit txtPickingMember;
        private DevExpress.XtraEditors.LabelControl lblPickingMember;
        private DevExpress.XtraEditors.LabelControl lblProductBarcode;
        private DevExpress.XtraTab.XtraTabControl xtraTabProductAndBox;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageProduct;
        private DevExpress.XtraGrid.GridControl gControlProduct;
        private DevExpress.XtraGrid.Views.Grid.GridView gvProduct;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageBox;
        private DevExpress.XtraEditors.SplitContainerControl splitccLeftRight;
        private DevExpress.XtraEditors.PanelControl panelBox;
        private DevExpress.XtraEditors.LabelControl lblbox;
        private DevExpress.XtraEditors.PanelControl panelBoxProduct;
        private DevExpress.XtraEditors.LabelControl lblBoxProduct;
        private DevExpress.XtraEditors.PanelControl panelOperation;
        private DevExpress.XtraEditors.SimpleButton sbSaveBox;
        private DevExpress.XtraEditors.SimpleButton sbSubOneBox;
        private DevExpress.XtraEditors.SimpleButton sbAddOneBox;
        private DevExpress.XtraEditors.SplitContainerControl splitBox;
        private DevExpress.XtraGrid.GridControl gControlBoxDetail;
        private DevExpress.XtraGrid.Views.Grid.GridView gvBoxDetail;
        private DevExpress.XtraEditors.PanelControl panelBoxDetail;
        private DevExpress.XtraEditors.LabelControl lblBoxDetail;
        private DevExpress.XtraGrid.GridControl gControlBox;
        private DevExpress.XtraGrid.Views.Grid.GridView gvBox;
        private DevExpress.XtraGrid.Columns.GridColumn gcBoxNumber;
        private DevExpress.XtraGrid.Columns.GridColumn gcBoxOeder;
        private DevExpress.XtraGrid.Columns.GridColumn gcBoxExpressBill;
        private DevExpress.XtraGrid.Columns.GridColumn gcOperDate;
        private DevExpress.XtraEditors.SimpleButton sbClearBox;
        private DevExpress.XtraEditors.SimpleButton sbCancelAddBox;
        private DevExpress.XtraEditors.SimpleButton sbAddtoBox;
        private DevExpress.XtraGrid.GridControl gControlBoxProduct;
        private DevExpress.XtraGrid.Views.Grid.GridView gvBoxProduct;
        private DevExpress.XtraGrid.Columns.GridColumn gcBoxProductOrder;
        private DevExpress.XtraGrid.Columns.GridColumn gcBoxProductType;
        private DevExpress.XtraGrid.Columns.GridColumn gcBoxProductBrand;
        private DevExpress.XtraGrid.Columns.GridColumn gcBoxProductName;
        private DevExpress.XtraGrid.Columns.GridColumn gcBoxProductNumber;
        private DevExpress.XtraGrid.Columns.GridColumn gcBoxProductDetailNumber;
        private DevExpress.XtraGrid.Columns.GridColumn gcBoxProductSandand;
        private DevExpress.XtraGrid.Columns.GridColumn gcBoxProductBarcode;
        private DevExpress.XtraGrid.Columns.GridColumn gcBoxProductUnitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn gcBoxProductOrderNum;
        private DevExpress.XtraGrid.Columns.GridColumn gcBoxProductExamineNum;
        private DevExpress.XtraGrid.Columns.GridColumn gcBoxProductPickingMember;
        private DevExpress.XtraEditors.LabelControl lblErrorMsg;
        /// <summary>
        /// When ticked, loading an order leaves txtPickingMember unchanged instead of filling it
        /// from the order's 配货员 column.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.SimpleButton sbHangOders;
        private System.Windows.Forms.ToolStripMenuItem 我的排名ToolStripMenuItem;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
        private System.Windows.Forms.ToolStripMenuItem 验货升级ToolStripMenuItem;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.TextEdit txtExpressWaybill;
        private DevExpress.XtraEditors.TextEdit txtProductBarcode;
        /// <summary>
        /// When ticked, errors are written through ErrLog and a sound plays instead of a modal
        /// dialog. Its starting state is read on load from config under 验货设置/异常不弹窗.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit cedMsg;
        private System.Windows.Forms.ToolStripMenuItem 验货错误信息ToolStripMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn gcFreight;
        private DevExpress.XtraGrid.Columns.GridColumn gcOrderAmount;
        private DevExpress.XtraGrid.Columns.GridColumn gcPaymentMode;
        private System.Windows.Forms.ToolStripMenuItem 重置样式ToolStripMenuItem;

        /// <summary>
        /// Reset to false before every lookup, together with isOperating.
        /// </summary>
        public bool isok = false;
        /// <summary>
        /// If this is true and singleProductPastQuantity differs from productQuantity when the next
        /// number is entered, sbHangOders_Click runs before the new order loads. The flag is then
        /// cleared.
        /// </summary>
        public bool isOperating = false;
        /// <summary>
        /// Receives table 1 of the lookup result and is bound to the waybill grid.
        /// </summary>
        private BindingSource bsOrder = new BindingSource();//订单
        /// <summary>
        /// Receives table 2 and is bound to both the product grid and the box-product grid, so both
        /// show the same rows.
        /// </summary>
        private BindingSource bsProduct = new BindingSource();//产品
        /// <summary>
        /// Receives table 3 only when that table exists and has rows, so otherwise it keeps
        /// whatever source it last had.
        /// </summary>
        private BindingSource bsBackupBarcode = new BindingSource();//备用条码
        /// <summary>
        /// Receives table 4 under the same rule as bsBackupBarcode.
        /// </summary>
        private BindingSource bsSetCode = new BindingSource();//关联套装
        /// <summary>
        /// Receives table 5 under the same rule as bsBackupBarcode.
        /// </summary>
        private BindingSource bsSuitNum = new BindingSource();//关联分拣打包编号
        private StringBuilder sbBarcode = new StringBuilder();

        /// <summary>
        /// 如果此变量小于productQuantity,将不能关闭
        /// </summary>
        private int singleProductPastQuantity = 0;
        private int rowIndex = -1;//获取选中的行索引
        /// <summary>
        /// 要验产品数量
        /// </summary>
        private int productWithSuitsQuantity = 0;
        /// <summary>
        /// 要验产品数量
        /// </summary>
        private int productQuantity = 0;
        /// <summary>
        /// 验货成功的产品数量
        /// </summary>
        private int AlreadyProductQuantity = 0;
        //是否强制验货 默认为false
        private bool isMandatoryExamineGoods = false;
        /// <summary>
        /// Emptied on every reset in ClearExamineGoodsQuantity.
        /// </summary>
        private List<string> lstProductDetail=new List<string>();
        //记录产品验货数量
        private Hashtable ht = new Hashtable();
        //记录产品的行索引
        private List<KeyValuePair<string, int>> lstIndex = new List<KeyValuePair<string, int>>();
        //记录每个维护列宽之后的行的样式颜色
        private Hashtable nht = new Hashtable();
        private List<int> lstInvisibleRow = new List<int>();
        //保存行索引，主键是产品名称。
        private List<int> lstRowStyle = new List<int>();
        /// <summary>
        /// Cleared on every reset so box contents from one order do not carry into the next.
        /// </summary>
        private BoxHelper boxHelper = new BoxHelper();
       
        //获取选择的列的名称，比较列的名称
        private string ColumnFieldName = "";
        //获取选中的行
        private int SelectRowsNum = -1;
        private bool isSelectCell = false;
        /// <summary>
        /// Taken from the 订单编号 column of the first order row once an order passes HandleOrder.
        /// </summary>
        private string OrderNumber = "";
        private myDelegate mydelegate = null;
        private GetTxt getTxt = null;

        /// <summary>
        /// Folder for the layout XML files, the config path plus "YH" and a separator. The
        /// constructor and Load both create it, so the files can be written on close even if it was
        /// missing.
        /// </summary>
        string sFilePath = ZendazoPublic.GetConfigPath() + "YH" + Path.DirectorySeparatorChar;
        /// <summary>
        /// Creates the YH folder before any layout file is touched, then calls SetData on a fresh
        /// ParameterSetAidForm.
        /// </summary>
        public OrderInspectionMainForm()
        {
            InitializeComponent();
          
            DirectoryInfo di = null; ;
            di = new DirectoryInfo(ZendazoPublic.GetConfigPath() + "YH");
            if (!di.Exists) di.Create();
            ParameterSetAidForm pm = new ParameterSetAidForm(); 
            pm.SetData();//设置是否开启验重
        }
        #region 窗口初始化及对象赋值——OrderForm_Load
        /// <summary>
        /// Shows the update item when the updater is present and shows the re-upload item only when
        /// the saved-data file exists. It then clears the grids, applies saved per-user layouts,
        /// and restores the cedMsg setting.
        /// </summary>
        private void OrderInspectionMainForm_Load(object sender, EventArgs e)
        {
     
            // The path is relative, so this looks for the updater one level above the process's
            // current directory, not the executable's folder.
            if (File.Exists(Path.Combine("..", "手动更新.exe")))
            {
                ///验货软件
                this.验货升级ToolStripMenuItem.Visible = true;

            }

            // The grids are cleared before saved layouts are applied, so the columns added by
            // SelectColumnFromLocal are not overwritten by data binding.
            // Saved orders that could not be submitted are offered for a new upload.
            this.重新上传订单RToolStripMenuItem.Visible = File.Exists(PelnoTix.View.ManualSubmitDataForm.FileName);
            PurgeGridViewData();//清空表格+重绘GridView
            this.Text = (this.Text + " V:" + Assembly.GetExecutingAssembly().GetName().Version.ToString());
            // The box tab stays disabled until ClearExamineGoodsQuantity re-enables it at the
            // start of a lookup.
            xtraTabPageBox.PageEnabled = false;
            lblErrorMsg.Text="";
            txtExpressWaybill.Focus();

            //隐藏产品表格下拉框
            gvProduct.OptionsBehavior.EditorShowMode = EditorShowMode.MouseUp;

            //创建xml文件保存目录
            DirectoryInfo di = null; ;
            di = new DirectoryInfo(ZendazoPublic.GetConfigPath() + "YH");
            if (!di.Exists) di.Create();
            //快递单样式xml
            string _filePath1 = ZendazoPublic.loginuser + "_验货订单样式.xml";
            string _filePath2 = ZendazoPublic.loginuser + "_验货订单明细样式.xml";
            if (File.Exists(sFilePath + _filePath1))
            {
                ///验货
                SelectColumnFromLocal("验货订单样式", ref gvExpressWaybill, sFilePath + _filePath1);
            }
            if (File.Exists(sFilePath + _filePath2))
            {
                SelectColumnFromLocal("验货订单明细样式", ref gvProduct, sFilePath + _filePath2);
            }
            XMLHelper dd = new XMLHelper();
            // The default "False" applies when the key is missing. Convert.ToBoolean accepts only
            // "true" or "false" (any case) and throws a FormatException on any other stored text.
            this.cedMsg.Checked = Convert.ToBoolean(dd.G_GetXml(config.PathConfig, "验货设置", "异常不弹窗", "False"));
        }

        /// <summary>
        /// 本地存储标记，如果文件不存在则创建，如果存在则更新
        /// </summary>
       
        private void AddorUpdateColumnToLocal(string strModName,GridColumnCollection gccColumn,string _filePath)
        {
            if (gccColumn.Capacity > 0)
            {
                //加载本地XML档
                DataSet ds = new DataSet();
                if (System.IO.File.Exists(_filePath))
                {
                    try
                    {
                        ds.ReadXml(_filePath);
                        System.IO.File.Delete(_filePath);//删除文件
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show("读取xml文件:" + _filePath + "发生错误:" + ex.Message.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning); ;
                    }
                }
                DataTable Dt = new DataTable();
                Dt.Columns.Add(new DataColumn("列名", System.Type.GetType("System.String")));
                Dt.Columns.Add(new DataColumn("是否显示", System.Type.GetType("System.String")));
                Dt.Columns.Add(new DataColumn("显示宽度", System.Type.GetType("System.Int32")));
                Dt.Columns.Add(new DataColumn("显示序号", System.Type.GetType("System.Int32")));
                // The table name is the lookup key, for example "GRW验货订单样式"; SelectColumnFromLocal
                // searches for exactly this name.
                Dt.TableName = "GRW" + strModName;
                DataRow drRow;
                for (int i = 0; i < gccColumn.Count; i++)//保存每个列的名称
                {
                    //将目前的ColumnNo逐一读出
                    drRow = Dt.NewRow();
                    drRow["列名"] = gccColumn[i].FieldName;
                    // Visibility is stored as the strings "True" or "False" and is compared
                    // literally when loaded.
                    drRow["是否显示"] = (gccColumn[i].Visible) ? "True" : "False";
                    drRow["显示宽度"] = gccColumn[i].Width;
                    // DevExpress reports -1 here for hidden columns, so hidden columns are stored
                    // with index -1.
                    drRow["显示序号"] = gccColumn[i].VisibleIndex;
                    Dt.Rows.Add(drRow);
                }
                //删除旧的表再添加新表
                for (int i = 0; i < ds.Tables.Count; i++)
                {
                    if (ds.Tables[i].TableName == "GRW" + strModName)
                    {
                        ds.Tables.RemoveAt(i);
                        break;
                    }
                }
                ds.Tables.Add(Dt);
                ds.DataSetName = "GridViewColumn样式设置";
                try
                {
                    // The declaration is written raw before WriteXml, and the writer is closed to
                    // flush the file. Any failure is shown as a warning and the old layout is
                    // already gone.
                    XmlTextWriter xtw = new XmlTextWriter(_filePath, Encoding.GetEncoding("utf-8"));
                    xtw.WriteRaw("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                    ds.WriteXml(xtw);
                    xtw.Close();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("将GridView表格样式写入本地XML文件时发生错误!请联系软件服务商!错误原因:" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
            #region 从本地磁盘中加载表格列样式
            /// <summary>
            /// 从本地磁盘中加载表格列样式
            /// </summary>
            /// <param name="strModName">模块名称</param>
            /// <param name="GrdwList">选择的表格名</param>
            public void SelectColumnFromLocal(string strModName, ref GridView GrdwList,string _filePath)
            {
                //加载本地XML档
                DataSet ds = new DataSet();
                string sFld = "";
                string sVisible = "";
                int iWid;
                int iVisibleIndex;
                // A missing or unreadable file leaves ds empty, so the loop finds no table and the
                // grid keeps the columns it already has.
                if (File.Exists(_filePath))
                {
                    try
                    {
                        ds.ReadXml(_filePath);
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show("读取xml文件:" + _filePath + "发生错误:" + ex.Message.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning); ;
                    }
                }
                // Only the first table named "GRW" plus the module name is applied, and the method
                // returns straight after it.
                for (int i = 0; i < ds.Tables.Count; i++)
                {
                    if (ds.Tables[i].TableName == "GRW" + strModName)
                    {
                        DataTable dtTmp = ds.Tables[i].Copy();
                        DevExpress.XtraGrid.Columns.GridColumn col;
                        for (int j = 0; j < dtTmp.Rows.Count; j++)
                        {
                            #region 添加列
                            sFld = dtTmp.Rows[j]["列名"].ToString().Trim();
                            sVisible = dtTmp.Rows[j]["是否显示"].ToString().Trim();
                            // int.Parse throws on a blank or non-numeric width or index. That
                            // exception is not caught here and reaches Load.
                            iWid = int.Parse(dtTmp.Rows[j]["显示宽度"].ToString());
                            iVisibleIndex = int.Parse(dtTmp.Rows[j]["显示序号"].ToString());
                            // A column is created for each stored field name and matched to data
                            // by FieldName once a data source is bound later.
                            col = new DevExpress.XtraGrid.Columns.GridColumn();
                                col.Name = sFld;
                                col.FieldName = sFld;
                                col.Caption = sFld;
                                GrdwList.Columns.Add(col);//添加列
                            
                            //使用新列名索引列
                            col = GrdwList.Columns.ColumnByFieldName(sFld);
                            if (col != null)
                            {
                                col.Visible = (sVisible == "True") ? true : false; //false;
                                col.Width = iWid;
                                // Stored index -1 leaves the column hidden; other values set its
                                // position from left to right.
                                col.VisibleIndex = iVisibleIndex;
                            }
                            #endregion
                        }
                        return;
                    }
                }
            }
            #endregion
        #endregion
        /// <summary>
        /// Saves both grid layouts under the same module names and per-user paths that Load reads,
        /// so a column arrangement survives to the next session.
        /// </summary>
        private void OrderInspectionMainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
           
            //表格样式
            if (this.gvExpressWaybill.Columns.Count > 0)//表格列样式
            {
                //添加新列，供以后读取使用                
                AddorUpdateColumnToLocal("验货订单样式", gvExpressWaybill.Columns, sFilePath + ZendazoPublic.loginuser + "_验货订单样式.xml");
            }

            //产品
            if (this.gvProduct.Columns.Count > 0)//表格列样式
            {
                //添加新列，供以后读取使用                
                AddorUpdateColumnToLocal("验货订单明细样式", gvProduct.Columns, sFilePath + ZendazoPublic.loginuser + "_验货订单明细样式.xml");
            }
        }
        
        /// <summary>
        /// 将DataTable转换为BindingSouce并绑定到GridView中
        /// </summary>
        /// <param name="bs">BindingSource</param>
        /// <param name="obj">要转换的Object对象</param>
        /// <returns></returns>
        private void BindingSourceAddDataSource(BindingSource bs, object obj)
        {
            if (bs != null && obj != null)
            {
                if (obj is DataTable)
                {
                    bs.DataSource = obj;
                }
            }
        }

        /// <summary>
        /// 清空数据
        /// </summary>
        private void ClearData()
        {
            // Unbinds only the grids. The BindingSources keep their data until the next lookup
            // reassigns them.
            gControlExpressWaybill.DataSource = null;
            gControlProduct.DataSource = null;
        }

        /// <summary>
        /// 清空表格+重绘GridView
        /// </summary>
        private void PurgeGridViewData()
        {
            // With the data source set to null, PopulateColumns rebuilds each grid's columns from
            // an empty source. The saved layouts in Load are applied after this.
            gControlExpressWaybill.DataSource = null;
            gControlExpressWaybill.MainView.PopulateColumns();//于刷新控件界面
            gControlExpressWaybill.Refresh();

            gControlProduct.DataSource = null;//清空表格数据
            gControlProduct.MainView.PopulateColumns();//于刷新控件界面
            gControlProduct.Refresh();
        }

        #region 为创建条码定义的必要方法
        #region 按回车验货——sbExamineGoods_Click
        /// <summary>
        /// Runs the same sequence as pressing Enter in the waybill box. It may hang an unfinished
        /// order, resets flags and counters, unbinds the grids, and then looks up the entered
        /// number.
        /// </summary>
        private void sbExamineGoods_Click(object sender, EventArgs e)
        {
            try
            {
                lblErrorMsg.Text = "";
                if (singleProductPastQuantity != productQuantity && isOperating)
                {
                    sbHangOders_Click(sender,e);
                }
                isok = false;
                isOperating = false;//设置操作标识，如果验货成功将设置为false
                // Must run before the lookup, because it re-enables controls and zeros the
                // counters that the new order fills.
                ClearExamineGoodsQuantity();
                ClearData();
                // WT_USR_T1006_02 is passed as the object name to query; the trimmed waybill text
                // and the login user identify the order.
                LoadDataWithExamineGoods(WT_USR_T1006_02, txtExpressWaybill.Text.Trim(), MIDETORConfig.Login_Usr);

            }
            catch (Exception ex)
            {
                if (!cedMsg.Checked)
                    ZendazoPublic.ShowDialogMessage("验货异常：" + ex.ToString());
                else
                    ErrLog(txtExpressWaybill.Text, "验货异常：" + ex.ToString());
            }
            finally
            {
                // Runs even after an error, so the next scan replaces the whole text rather than
                // appending to it.
                txtExpressWaybill.SelectAll();
            }
        }
        #endregion
        #region 按回车验货——txtExpressWaybill_KeyDown
        private void txtExpressWaybill_KeyDown(object sender, KeyEventArgs e)
        {
            //单据号KeyDown时间中如果按回车则提交数据
            if (e.KeyValue == 13)
            {
                try
                {
                    lblErrorMsg.Text = "";
                    if (singleProductPastQuantity != productQuantity && isOperating)
                    {
                        // The KeyEventArgs is passed on as the EventArgs for the hang-order
                        // handler.
                        sbHangOders_Click(sender, e);
                    }
                    isok = false;
                    isOperating = false;//设置操作标识，如果验货成功将设置为false
                    ClearExamineGoodsQuantity();
                    ClearData();
                    LoadDataWithExamineGoods(WT_USR_T1006_02, txtExpressWaybill.Text.Trim(), MIDETORConfig.Login_Usr);

                }
                catch (Exception ex)
                {

                    if(!cedMsg.Checked)
                        ZendazoPublic.ShowDialogMessage("验货异常：" + ex.ToString());
                    else
                        ErrLog(txtExpressWaybill.Text, "验货异常：" + ex.ToString());
                }
                finally
                {
                    txtExpressWaybill.SelectAll();
                }
            }
        }
        #endregion
        #region 根据订单或快递单加载数据——LoadDataWithExamineGoods
        /// <summary>
        /// Tries the rejection cases in a fixed order: BLL error text, a message table in slot 1,
        /// an ErrMsg row in slot 2, and no order rows. A valid order then gets its tables bound,
        /// counted and checked by HandleOrder. Mandatory inspection stops before the grids are
        /// bound to their sources.
        /// </summary>
        private void LoadDataWithExamineGoods(string objname, string expressWaybill, string currentUser)
        {
            //如果不为空则继续
            if (!string.IsNullOrEmpty(expressWaybill))
            {


                WT_USR_T1006_02ServerBll getWaybillInfoBll = new WT_USR_T1006_02ServerBll();
                DataSet ds = getWaybillInfoBll.SelectWT_USR_T1006_02(objname, expressWaybill, currentUser);
                // A non-empty Err means the call failed, and the method returns before reading any
                // table.
                if (!getWaybillInfoBll.Err.Equals(""))
                {

                    if (!cedMsg.Checked)
                        ZendazoPublic.ShowDialogMessage(getWaybillInfoBll.Err);
                    else
                    {
                        ErrLog(txtExpressWaybill.Text, getWaybillInfoBll.Err);
                    }

                    return;
                }
                if (ds != null && ds.Tables.Count > 1)
                {
                    // If the first column of table 1 is named Message or ErrMsg, the server sent a
                    // message instead of order rows, and its first cell is shown.
                    if (ds.Tables[1].Columns[0].ColumnName.Equals("Message")||ds.Tables[1].Columns[0].ColumnName.Equals("ErrMsg"))
                    {
                            if (!cedMsg.Checked)
                                ZendazoPublic.ShowDialogMessage(ds.Tables[1].Rows[0][0].ToString());
                            else
                                ErrLog(txtExpressWaybill.Text, ds.Tables[1].Rows[0][0].ToString());
                            return;
                        
                    }
                }
                if (ds != null && ds.Tables.Count >= 3)
                {
                    // A product table with exactly one row and an ErrMsg column is treated as a
                    // server error. The box tab and re-examine controls are disabled.
                    if (ds.Tables[2].Rows.Count == 1&&ds.Tables[2].Columns.Contains("ErrMsg"))
                    {
                        SetReExamineGoodsUnEnable();
                        xtraTabPageBox.PageEnabled = false;
                        if (!cedMsg.Checked)
                            ZendazoPublic.ShowDialogMessage(ds.Tables[2].Rows[0]["ErrMsg"].ToString());
                        else
                            ErrLog(txtExpressWaybill.Text, ds.Tables[2].Rows[0]["ErrMsg"].ToString());
                        return;
                    }
                    else if (ds.Tables[1].Rows.Count == 0)
                    {
                        // No order rows: the same controls are disabled, and the "no data" message
                        // is reported.
                        SetReExamineGoodsUnEnable();
                        xtraTabPageBox.PageEnabled = false;
                        if (!cedMsg.Checked)
                            ZendazoPublic.ShowDialogMessage("此快递单号或订单号没有数据！");
                        else
                            ErrLog(txtExpressWaybill.Text, "此快递单号或订单号没有数据！");

                    }
                    else
                    {
                        // Tables are renamed to Order, Product and BarCode before binding, so the
                        // bound member names stay the same from one order to the next.
                        DataTableToName(ds);
                        BindingSourceAddDataSource(bsOrder, ds.Tables[1]);
                        // An empty product table is neither bound nor counted. bsProduct then
                        // keeps its previous source and the total label stays at 0 from the reset.
                        if (ds.Tables[2].Rows.Count > 0)
                        {
                            BindingSourceAddDataSource(bsProduct, ds.Tables[2]);
                            // The total label is set from productQuantity after
                            // CalcProductQuantity has run on the DataSet.
                            CalcProductQuantity(ds);
                            lblTotalExaminedGoodsQuantity.Text = productQuantity.ToString();
                        }
                        //如果订单不可用则不继续负责逻辑处理
                        if (HandleOrder(ds.Tables[1]))
                        {
                            
                            // The found sound plays only after HandleOrder accepts the order,
                            // without waiting for it to finish.
                            PlaySound(PlaySoundType.找到快递单, false);

                            if (ds.Tables[1].Rows.Count > 0)
                            {
                                try
                                {
                                    //勾选后不清空配货员
                                    if (!checkEdit1.Checked)
                                        txtPickingMember.Text = ds.Tables[1].Rows[0]["配货员"].ToString().Trim();
                                    // A missing 配货员 or 订单编号 column raises an ArgumentException,
                                    // which is reported with the expected column names. Loading
                                    // then continues.
                                    OrderNumber = ds.Tables[1].Rows[0]["订单编号"].ToString().Trim();
                                }
                                catch (Exception e)
                                {
                                    if (!cedMsg.Checked)
                                        ZendazoPublic.ShowDialogMessage("读取配货员和订单编号异常：" + e.ToString() + "\r\n正确列名为：配货员，订单编号。");
                                    else
                                        ErrLog(txtExpressWaybill.Text, "读取配货员和订单编号异常：" + e.ToString() + "\r\n正确列名为：配货员，订单编号。");
                                }
                            }
                            
                            // For mandatory inspection the method returns here, so tables 3 to 5
                            // are not bound and the grids stay unbound to their sources.
                            if (IsMandatoryExamineGoods(ds.Tables[1]))
                            {
                                MandatoryExamineGoods();
                                return;
                            }
                            
                            // 第4张表为单件产品备用条码
                            if (ds.Tables.Count > 3 && ds.Tables[3].Rows.Count > 0)
                            {
                                BindingSourceAddDataSource(bsBackupBarcode, ds.Tables[3]);
                            }
                            if (ds.Tables.Count > 4 && ds.Tables[4].Rows.Count > 0)
                            {
                                BindingSourceAddDataSource(bsSetCode, ds.Tables[4]);
                            }
                            if (ds.Tables.Count > 5 && ds.Tables[5].Rows.Count > 0)
                            {
                                BindingSourceAddDataSource(bsSuitNum, ds.Tables[5]);
                            }
                            // The grids are bound only at this point, after all BindingSources are
                            // filled. SetBoxProduct then works on the bound box-product grid.
                            gControlExpressWaybill.DataSource = bsOrder;
                            gControlProduct.DataSource = bsProduct;
                            gControlBoxProduct.DataSource = bsProduct;
                            SetBoxProduct();

                            txtProductBarcode.Focus();

                            // Sorting is suspended so clearing the grouping and grouping by 类型
                            // cause a single re-sort. EndSort in finally runs even if the 类型
                            // column is missing and the indexer returns null.
                            gvProduct.BeginSort();
                            try
                            {
                                gvProduct.ClearGrouping();

                                // 按列填充
                                gvProduct.Columns["类型"].GroupIndex = 0;
                            }
                            finally
                            {

                                gvProduct.EndSort();
                            }

                            SetProductGridColumnReadOnly();
                            gvProduct.ExpandAllGroups();
                        }

                        // This runs whenever order rows exist, even when HandleOrder rejected the
                        // order.
                        txtProductBarcode.Properties.ReadOnly = false;
                        
                    }
                }
                else
                {
                    // A null result or fewer than three tables clears the grids and reports that
                    // no data was found.
                    PurgeGridViewData();
                    if (ds == null || ds.Tables.Count < 3)
                    {
                        xtraTabPageBox.PageEnabled = false;
                        if (!cedMsg.Checked)
                            ZendazoPublic.ShowDialogMessage("此快递单号或订单号没有数据！");
                        else
                            ErrLog(txtExpressWaybill.Text, "此快递单号或订单号没有数据！");
                    }

                }
                // Selects the barcode text so the next scan overwrites it.
                txtProductBarcode.SelectAll();
            }
            else
            {
                // Empty or whitespace-only input is rejected before any server call.
                if (!cedMsg.Checked)
                    ZendazoPublic.ShowDialogMessage("请输入快递单号或订单号！");
                else
                    ErrLog(txtExpressWaybill.Text, "请输入快递单号或订单号！");
                    
            }
        }
        #endregion

        /// <summary>
        /// 验货时的异常日志记录
        /// </summary>
        /// <param name="numorder"></param>
        /// <param name="err"></param>
        private void ErrLog(string numorder,string err)
        {
            // Builds one tab-separated line, for example "单号：123\t时间：(now)\t错误信息：(text)", and
            // passes it to config.WriteErrLogs.
            string str = string.Format("单号：{0}\t时间：{1}\t错误信息：{2}", numorder, System.DateTime.Now.ToString(),err);
            config.WriteErrLogs(str);
            // The failure sound and the refocus replace the dialog when cedMsg is ticked, so the
            // operator can scan again at once.
            PlaySound(PelnoTix.Helper.PlaySoundType.单品未通过,false);
            txtExpressWaybill.Focus();
            txtExpressWaybill.SelectionStart = 0;
            txtExpressWaybill.SelectionLength = txtExpressWaybill.Text.Length;
        }
        #region 播放声音——PlaySound(PelnoTix.Helper.PlaySoundType type)
        /// <summary>
        /// Creates a new PlaySounder on each call. iswait is passed through to decide whether the
        /// call waits for the sound to finish.
        /// </summary>
        private static void PlaySound(PlaySoundType type,bool iswait)
        {
            PelnoTix.Helper.PlaySounder ps = new PlaySounder();
            ps.PlaySoundBySoundType(type, iswait);
        }
        #endregion
        /// <summary>
        /// 清空验货数量
        /// </summary>
        private void ClearExamineGoodsQuantity()
        {
            // Each column lookup is guarded because the columns exist only after data binding or a
            // saved layout has created them.
            if (gvProduct.Columns["验货数量"] != null)
                gvProduct.Columns["验货数量"].OptionsColumn.ReadOnly = false;
            if (gvProduct.Columns["相关产品数量"] != null)
                gvProduct.Columns["相关产品数量"].OptionsColumn.ReadOnly = true;
            if (gvProduct.Columns["产品明细编号"] != null)
                gvProduct.Columns["产品明细编号"].OptionsColumn.ReadOnly = true;
            //批量条码输入框,配货员
            txtProductBarcode.Enabled = true;
            txtPickingMember.Enabled = true;
            //BarcodeAdd
            sbAddOneBox.Enabled = true;

            msMenu.Enabled = true;
            sbHangOders.Enabled = true;
            // Enables the box tab that Load disabled. Error paths in LoadDataWithExamineGoods
            // disable it again.
            xtraTabPageBox.PageEnabled = true;
            lblErrorMsg.Text = "";
            boxHelper.Clear();
            lstProductDetail.Clear();
            ht.Clear();
            
            //将singleProductPastQuantity设置为初始值0
            singleProductPastQuantity = 0;
            // Clears the count labels so the totals from the previous order do not remain on
            // screen while the new one loads.
            txtProductBarcode.SelectAll();
            lblExaminedGoodsQuantity.Text = "0";
            lblTotalExaminedGoodsQuantity.Text = "0";
        }

        #region 将数据类型重新命名GridView已经绑定数据的命名，防止显示时绑定的数据集出错
        /// <summary>
        /// 将数据类型重新命名GridView已经绑定数据的命名
        /// </summary>
        /// <param name="ds">要命名的数据集</param>
        private void DataTableToName(DataSet ds)
        {
            // Only DataSets with at least order and product tables are renamed. Table 3 holds the
            // backup barcodes whenever it came back.
            if (ds.Tables.Count>=3)
            {
                // Table 0 is left unnamed and unused by the binding code. Only slots 1 to 3 get
                // fixed names.
                ds.Tables[1].TableName = "Order";
                ds.Tables[2].TableName = "Product";
                if (ds.Tables.Count >= 4)
                {
                    ds.Tables[3].TableName = "BarCode";
                }
            }
        }
        #endregion
        
        #region 判断是否是强制验货订单
        private bool IsMandatoryExamineGoods(DataTable dataTable)
        {
            // The caller ensures table 1 has rows, so Rows[0] exists. Only the exact string "1"
            // turns mandatory inspection on, and the result is also stored in
            // isMandatoryExamineGoods.
            if (dataTable.Rows[0]["是否开启强制验货"].ToString() == "1")
            {
                isMandatoryExamineGoods = true;
                return true;
            }
            else
            {
                isMandatoryExamineGoods = false;
                return false;
            }
        }
        #endregion
        #endregion
    }
}
