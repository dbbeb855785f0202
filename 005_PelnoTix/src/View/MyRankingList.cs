/*
 * Shows the daily inspection ranking. On load and on each refresh click it queries the ranking
 * business object with CurrentUser and ObjName. Both are read only at that point, so they need to
 * be set before the form is shown. A non-empty Err is shown to the user and stops the update. Only
 * a result with exactly three tables is used. Table 1 supplies the user's own rank text when it
 * has exactly one row, and table 2 fills the grid. OrderInspectionMainForm.isshow is set to true
 * on load and cleared on close.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace PelnoTix.View
{
    /// <summary>
    /// 排名列表窗体类
    /// </summary>
    public partial class MyRankingList : Form
    {
        public MyRankingList()
        {
            InitializeComponent();
        }

        private string objName = "";
        /// <summary>
        /// 查询对象名
        /// </summary>
        public string ObjName
        {
            private get { return objName; }
            set { objName = value; }
        }

        private string currentUser = "";
        /// <summary>
        /// 当前操作用户
        /// </summary>
        public string CurrentUser
        {
            private get { return currentUser; }
            set { currentUser = value; }
        }

        private void MyRankingList_Load(object sender, EventArgs e)
        {
            OrderInspectionMainForm.isshow = true;
            SelectInspectionRanking();
        }

        /// <summary>
        /// 查询验货排名
        /// </summary>
        private void SelectInspectionRanking()
        {
            try
            {
                PelnoTix.Server.BLL.WT_USR_T1006_14ServerBll bll = new PelnoTix.Server.BLL.WT_USR_T1006_14ServerBll();
                DataSet ds = bll.SelectWT_USR_T1006_14(currentUser, objName);
                if (!bll.Err.Equals(""))
                {
                    MIDETORPublic.IOctrl.MsgShow(bll.Err);
                    return;
                }
                if (ds != null && ds.Tables.Count == 3)
                {
                    if (ds.Tables[1].Rows.Count == 1)
                    {
                        // For example, 名次 3, 验货订单数 5 and 验货产品数 12 give the text 排名第3名,今天共验5单
                        // 12个产品.继续加油哦！
                        this.labelControl2.Text = "排名第" + ds.Tables[1].Rows[0]["名次"].ToString() + "名,今天共验"+ds.Tables[1].Rows[0]["验货订单数"].ToString()+"单 "+ds.Tables[1].Rows[0]["验货产品数"].ToString()+"个产品.继续加油哦！";
                    }
                    else
                    {
                        this.labelControl2.Text = "您今天还没验货没有排名,新一天的刚开始 加油！";
                    }
                    // When table 2 is empty the grid is left alone, so it keeps the rows from any
                    // previous refresh.
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        this.gcInspectionRanking.DataSource = null;
                        this.gcInspectionRanking.MainView.PopulateColumns();
                        this.gcInspectionRanking.Refresh();
                        this.gcInspectionRanking.DataSource = ds.Tables[2];
                    }
                }
                else
                {
                    this.labelControl2.Text = "今天还没验货没有排名,新一天的刚开始 加油！";
                }
            }
            catch
            {
                // Any exception, such as a missing column in table 1, ends here with one generic
                // failure message.
                MIDETORPublic.IOctrl.MsgShow("查询排名失败！");
            }
        }

        private void sbRefreshPos_Click(object sender, EventArgs e)
        {
            SelectInspectionRanking();
        }

        private void MyRankingList_FormClosed(object sender, FormClosedEventArgs e)
        {
            OrderInspectionMainForm.isshow = false;
        }

    }
}
