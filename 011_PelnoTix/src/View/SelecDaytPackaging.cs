/*
 * Shows the operator's consumed packaging materials and, on confirmation, sends them to the
 * business layer to create a delivery order. Callers must set PackagingInfoData and UserName
 * before showing the form, because Load and the button read the fields directly. The server reply
 * is accepted only when it has one status row containing "确认成功". On success the main form's shared
 * packaging table and the UserPackagingData.xml file are reset to empty, so the same materials are
 * not issued twice.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.Text.RegularExpressions;
using PelnoTix.Server.BLL;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;




namespace PelnoTix.View
{
    public partial class SelecDaytPackaging : Form
    {
        #region 成员变量

        //数据表中的数据
        private DataTable packagingInfoData = null;
        //当前操作的员工姓名
        private string userName = null;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public SelecDaytPackaging()
        {
            InitializeComponent();
        }
        #endregion
        
        #region 公有属性

        /// <summary>
        /// 包材表中的数据
        /// </summary>
        public DataTable PackagingInfoData
        {
            // Public callers can only write this property; the form itself reads it.
            set { packagingInfoData = value; }
            private get{ return packagingInfoData; }
        }

        /// <summary>
        /// 当前操作员工姓名
        /// </summary>
        public string UserName
        {
            // Passed to the business layer unchanged; null is not checked here.
            set { userName = value; }
            private get { return userName; }
        }

        #endregion

        #region 事件

        /// <summary>
        /// 初始加载 DataTable数据到GridControl
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelecDaytPackaging_Load(object sender, EventArgs e)
        {
            if (packagingInfoData != null && packagingInfoData.Rows.Count > 0)
            {
                // The grid binds to the table itself. Edits in the quantity column, the only
                // editable one, change the rows that the button sends.
                gcSelecDaytPackaging.DataSource = packagingInfoData;
            }
            else
            {
                MessageBox.Show("没有要出库的包材.");
                this.Close();
            }

        }

        /// <summary>
        /// 处理包材出库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            try
            {
                // If there is no data, the form shows a message and closes instead of calling the
                // server.
                if ( packagingInfoData!=null && packagingInfoData.Rows.Count > 0)
                {
                    WFPUSER_T0426ServerBLL serverBLL = new WFPUSER_T0426ServerBLL();

                    //调用函数处理包材出库                    
                    DataSet ds = serverBLL.AddDeliveryOrderInfo(packagingInfoData,userName);
                    // Any non-blank error text stops the handler before the returned tables are
                    // inspected.
                    string err = serverBLL.Err;
                    if (err != null && !err.Trim().Equals(""))
                    {
                        MessageBox.Show("生成确认出库单失败！错误信息：" + err);
                        return;
                    }

                    if (ds != null && ds.Tables.Count > 0)
                    {
                        // A reply is accepted only if the second and third tables each have
                        // exactly one row. Any other shape returns without a message and leaves
                        // the form open.
                        if (ds.Tables[1].Rows.Count == 1 && ds.Tables[2].Rows.Count == 1)
                        {
                            string valueStr = ds.Tables[2].Rows[0][0] == null ? "" : ds.Tables[2].Rows[0][0].ToString();

                            // The pattern is a plain literal, so this is a substring test on the
                            // status text.
                            Regex r2 = new Regex("确认成功", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                            if (!r2.IsMatch(valueStr))
                            {
                                // On rejection the second table's message and the status are
                                // shown, and the form stays open so the user can retry.
                                MessageBox.Show((ds.Tables[1].Rows[0][0] == null ? "" : ds.Tables[1].Rows[0][0].ToString()) + " " + valueStr);
                                return;
                            }

                            // The table is dropped so that a repeated click takes the "no
                            // materials" branch.
                            packagingInfoData=null;
                            OrderWeightMainForm.PackagingSystem.mytb1.Clear();

                            
                            XmlDocument xmldoc = new XmlDocument();
                            // With a null XmlResolver, no external entities or DTDs are fetched
                            // while loading.
                            xmldoc.XmlResolver = null;
                            // If the file is missing or not well-formed, Load throws and the reset
                            // below is skipped.
                            xmldoc.Load("UserPackagingData.xml");

                            // The template holds one Table1 row with the seven empty grid fields.
                            xmldoc.InnerXml = "<?xml version='1.0' standalone='yes'?><NewDataSet><Table1><产品明细编号></产品明细编号><仓库></仓库><包材条形码></包材条形码><包材名称></包材名称><数量></数量><进货价></进货价><销售价></销售价></Table1></NewDataSet>";
                            xmldoc.Save("UserPackagingData.xml");

                            // The main form's PackagingInfoDt now refers to the same cleared
                            // table.
                            OrderWeightMainForm.PackagingInfoDt = OrderWeightMainForm.PackagingSystem.mytb1;
                            MessageBox.Show(valueStr);
                            this.Close();
                        }
                        else
                        {
                            return;
                        }

                    }

                }
                else
                {
                    MessageBox.Show("没有要出库的包材.");
                    this.Close();
                }
            }
            catch
            {
                // A bare throw keeps the original stack trace.
                throw;
            }
        }
        #endregion
    }
}
