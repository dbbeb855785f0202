/*
 * Holds several small parts of an order inspection desktop program. Main runs the main form. A
 * read-only, single-instance parameter window fetches parameter rows through a BLL query, copies
 * them into disabled controls, and reports any error text once the window is shown. Thin DAL and
 * BLL classes wrap inherited server queries; the shown BLL classes build a DAL, run its query and
 * copy its err into their own Err. A CSV helper appends one inspection log line per call and reads
 * a log back into a three-column DataTable using the same column layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using MIDETORPublic;
using DevExpress.XtraEditors;

namespace PelnoTix
{
    public partial class OrderInspectionMainForm : Form
    {
        /// <summary>
        /// Each of these holds a string equal to its own field name, the same kind of value the DAL
        /// and BLL methods below take as objname.
        /// </summary>
        private static readonly string WT_USR_T1006_02 = "WT_USR_T1006_02";
        private static readonly string WT_USR_T1006_04 = "WT_USR_T1006_04";
        private static readonly string WT_USR_T1006_06 = "WT_USR_T1006_06";
        private static readonly string WT_USR_T1006_10 = "WT_USR_T1006_10";
        private static readonly string WT_USR_T1006_12 = "WT_USR_T1006_12";
        private static readonly string WT_USR_T1006_14 = "WT_USR_T1006_14";
        private static readonly string SaveExamineGoodsCompleted = "ExamineGoodsCompleted.xml";
        private static readonly string SaveExamineGoodsUnComplete = "ExamineGoodsUnComplete.xml";

        public static bool isshow = false;

        private delegate string GetTxt();
        private delegate void SaveExamineDatatoXmlFile();
        private delegate void myDelegate(string info);
    }
}

namespace PelnoTix.View
{
    /// <summary>
    /// Every control is created disabled in InitializeComponent, and SetData only copies server
    /// values into them, so the window displays the parameters and never edits them.
    /// </summary>
    public class ParameterSetAidForm : Form
    {
        /// <summary>
        /// Lock used by Instance so that only one thread creates the form.
        /// </summary>
        private static readonly object syncObj = new object();
        private static ParameterSetAidForm paraSet = null;

        /// <summary>
        /// 单例
        /// </summary>
        public static ParameterSetAidForm Instance
        {
            get
            {
                // The outer check skips the lock once the form exists. The inner check, made under
                // the lock, stops two threads that both saw null from each creating a form.
                if (paraSet == null)
                {
                    lock (syncObj)
                    {
                        if (paraSet == null)
                        {
                            paraSet = new ParameterSetAidForm();
                        }
                    }
                }
                return paraSet;
            }
        }

        private readonly string paramSetObjname = "WT_USR_T1006_08";
        /// <summary>
        /// Error text from the last GetData call, where empty means success. SetData and the Shown
        /// handler both read it.
        /// </summary>
        public string err = "";

        public ParameterSetAidForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// SetData runs before the window first appears, so the Shown handler already sees any
        /// error it stored.
        /// </summary>
        private void ParameterSetAidForm_Load(object sender, EventArgs e)
        {
            SetData();
        }

        /// <summary>
        /// 获取参数设置
        /// </summary>
        private DataSet GetData()
        {
            PelnoTix.Server.BLL.WT_USR_T1006_08ServerBll bll = new PelnoTix.Server.BLL.WT_USR_T1006_08ServerBll();
            // err is overwritten on every call, so a later successful fetch clears an earlier
            // error.
            DataSet ds = bll.SelectWT_USR_A0676_08(paramSetObjname);
            err = bll.Err;
            if (string.IsNullOrEmpty(bll.Err))
            {
                // Tables[1] holds the parameters. If it is missing or has no rows, or the server
                // reports an error, the caller gets null and the checkboxes keep their current
                // state.
                if (ds != null && ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0)
                {
                    return ds;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 将参数显示在窗口上
        /// </summary>
        public void SetData()
        {
            DataSet ds = GetData();
            if (string.IsNullOrEmpty(err) && ds != null)
            {
                DataTable dt = ds.Tables[1];
                string objname, objjc;
                // Rows are applied in order, so if two rows share an Objname the last one decides
                // the control's state.
                foreach (DataRow dr in dt.Rows)
                {
                    objname = dr["Objname"].ToString();
                    objjc = dr["Objjc"].ToString();
                    // Objname values without a case fall to default and are ignored.
                    // ceMultiWarehouse and ceRefundOrderNoExamine have no case and keep their
                    // designer state.
                    switch (objname)
                    {
                        case "110505005":
                            // Only the exact string "1" checks the box. "0", "true" or a DBNull,
                            // whose ToString is empty, all uncheck it.
                            if (objjc == "1")
                                ceMandatoryInspection.Checked = true;
                            else
                                ceMandatoryInspection.Checked = false;
                            break;
                        case "110505006":
                            if (objjc == "1")
                                ceAutoDelivery.Checked = true;
                            else
                                ceAutoDelivery.Checked = false;
                            break;
                        case "110508006":
                            if (objjc == "1")
                                ceSendMessage.Checked = true;
                            else
                                ceSendMessage.Checked = false;
                            break;
                        case "110501009":
                            // The value is copied as raw text with no numeric check; the disabled
                            // box only displays it.
                            txtArchiveCycle.Text = objjc;
                            break;
                        case "110502015":
                            if (objjc == "1")
                            {
                                checkEdit1.Checked = true;
                                // Unlike the other cases, this one also sets config.isChoiTrial,
                                // so the value loaded here reaches state outside this window.
                                config.isChoiTrial = true;
                            }
                            else
                            {
                                checkEdit1.Checked = false;
                                config.isChoiTrial = false;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        private void ParameterSetAidForm_Shown(object sender, EventArgs e)
        {
            // Shown fires once, after Load, so an error from the first fetch is reported a single
            // time, with this window passed as the owner.
            if (!string.IsNullOrEmpty(err))
            {
                IOctrl.MsgShow(this, err);
            }
        }

        /// <summary>
        /// Closing only hides the form, so the single Instance stays usable. Load fires only on
        /// first show, so SetData does not rerun when the hidden form is shown again. Shown as a
        /// dialog it closes as usual, which only hides it too (Mono leaves the owner disabled
        /// when a dialog hides itself).
        /// </summary>
        private void ParameterSetAidForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.Modal) return;
            e.Cancel = true;
            this.Visible = false;
        }

        private IContainer components = null;

        /// <summary>
        /// InitializeComponent here never assigns components, so it stays null and only the base
        /// disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit on each editor's Properties defers its property processing until the matching
        /// EndInit. SuspendLayout holds layout until ResumeLayout and PerformLayout at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ParameterSetAidForm));
            this.ceMandatoryInspection = new CheckEdit();
            this.ceMultiWarehouse = new CheckEdit();
            this.ceAutoDelivery = new CheckEdit();
            this.ceSendMessage = new CheckEdit();
            this.ceRefundOrderNoExamine = new CheckEdit();
            this.labelControl1 = new LabelControl();
            this.txtArchiveCycle = new TextEdit();
            this.checkEdit1 = new CheckEdit();
            ((ISupportInitialize)(this.ceMandatoryInspection.Properties)).BeginInit();
            ((ISupportInitialize)(this.ceMultiWarehouse.Properties)).BeginInit();
            ((ISupportInitialize)(this.ceAutoDelivery.Properties)).BeginInit();
            ((ISupportInitialize)(this.ceSendMessage.Properties)).BeginInit();
            ((ISupportInitialize)(this.ceRefundOrderNoExamine.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtArchiveCycle.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ceMandatoryInspection
            // 
            this.ceMandatoryInspection.Enabled = false;
            this.ceMandatoryInspection.Location = new Point(25, 10);
            this.ceMandatoryInspection.Name = "ceMandatoryInspection";
            this.ceMandatoryInspection.Properties.Caption = "是否开启强制验货";
            this.ceMandatoryInspection.Size = new Size(125, 19);
            this.ceMandatoryInspection.TabIndex = 0;
            // 
            // ceMultiWarehouse
            // 
            this.ceMultiWarehouse.Enabled = false;
            this.ceMultiWarehouse.Location = new Point(25, 35);
            this.ceMultiWarehouse.Name = "ceMultiWarehouse";
            this.ceMultiWarehouse.Properties.Caption = "关闭多库房验货";
            this.ceMultiWarehouse.Size = new Size(115, 19);
            this.ceMultiWarehouse.TabIndex = 1;
            // 
            // ceAutoDelivery
            // 
            this.ceAutoDelivery.Enabled = false;
            this.ceAutoDelivery.Location = new Point(25, 60);
            this.ceAutoDelivery.Name = "ceAutoDelivery";
            this.ceAutoDelivery.Properties.Caption = "验货时自动发货";
            this.ceAutoDelivery.Size = new Size(115, 19);
            this.ceAutoDelivery.TabIndex = 2;
            // 
            // ceSendMessage
            // 
            this.ceSendMessage.Enabled = false;
            this.ceSendMessage.Location = new Point(25, 85);
            this.ceSendMessage.Name = "ceSendMessage";
            this.ceSendMessage.Properties.Caption = "验货成功发短信";
            this.ceSendMessage.Size = new Size(115, 19);
            this.ceSendMessage.TabIndex = 3;
            // 
            // ceRefundOrderNoExamine
            // 
            this.ceRefundOrderNoExamine.Enabled = false;
            this.ceRefundOrderNoExamine.Location = new Point(25, 110);
            this.ceRefundOrderNoExamine.Name = "ceRefundOrderNoExamine";
            this.ceRefundOrderNoExamine.Properties.Caption = "退款单不能验货";
            this.ceRefundOrderNoExamine.Size = new Size(115, 19);
            this.ceRefundOrderNoExamine.TabIndex = 4;
            // 
            // labelControl1
            // 
            this.labelControl1.Enabled = false;
            this.labelControl1.Location = new Point(25, 172);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(72, 14);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "订单归档周期";
            // 
            // txtArchiveCycle
            // 
            this.txtArchiveCycle.Enabled = false;
            this.txtArchiveCycle.Location = new Point(104, 170);
            this.txtArchiveCycle.Name = "txtArchiveCycle";
            this.txtArchiveCycle.Size = new Size(46, 21);
            this.txtArchiveCycle.TabIndex = 6;
            // 
            // checkEdit1
            // 
            this.checkEdit1.Enabled = false;
            this.checkEdit1.Location = new Point(25, 135);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "是否开启财务审核";
            this.checkEdit1.Size = new Size(125, 19);
            this.checkEdit1.TabIndex = 7;
            // 
            // ParameterSetAidForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(174, 205);
            this.Controls.Add(this.checkEdit1);
            this.Controls.Add(this.txtArchiveCycle);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.ceRefundOrderNoExamine);
            this.Controls.Add(this.ceSendMessage);
            this.Controls.Add(this.ceAutoDelivery);
            this.Controls.Add(this.ceMultiWarehouse);
            this.Controls.Add(this.ceMandatoryInspection);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParameterSetAidForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "查看参数信息";
            this.FormClosing += new FormClosingEventHandler(this.ParameterSetAidForm_FormClosing);
            this.Load += new EventHandler(this.ParameterSetAidForm_Load);
            this.Shown += new EventHandler(this.ParameterSetAidForm_Shown);
            ((ISupportInitialize)(this.ceMandatoryInspection.Properties)).EndInit();
            ((ISupportInitialize)(this.ceMultiWarehouse.Properties)).EndInit();
            ((ISupportInitialize)(this.ceAutoDelivery.Properties)).EndInit();
            ((ISupportInitialize)(this.ceSendMessage.Properties)).EndInit();
            ((ISupportInitialize)(this.ceRefundOrderNoExamine.Properties)).EndInit();
            ((ISupportInitialize)(this.txtArchiveCycle.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private CheckEdit ceMandatoryInspection;
        private CheckEdit ceMultiWarehouse;
        private CheckEdit ceAutoDelivery;
        private CheckEdit ceSendMessage;
        private CheckEdit ceRefundOrderNoExamine;
        private LabelControl labelControl1;
        private TextEdit txtArchiveCycle;
        private CheckEdit checkEdit1;
    }
}

namespace PelnoTix.UserControls
{
    /// <summary>
    /// This user control has no child controls. Its InitializeComponent only creates the components
    /// container and sets font scaling.
    /// </summary>
    public class 项目名称功能名称UserControl : UserControl
    {
        private IContainer components = null;

        public 项目名称功能名称UserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Here components is created, so disposing with true releases that container before the
        /// base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}

namespace PelnoTix.Server.DAL
{
    /// <summary>
    /// Both values go into the inherited parm as named entries before WTSelectDataSet runs the
    /// query named by objname.
    /// </summary>
    internal class WT_USR_T1006_02ServerDal : TALVENO.Server.DAL.DataConnectionServerDAL
    {
        /// <summary>
        /// 根据快递单号获取快递信息
        /// </summary>
        public DataSet GetWT_USR_T1006_02(string objname, string expressWaybill, string currentUser)
        {
            parm.Add("ExpressWaybill", expressWaybill);
            parm.Add("CurrentUser", currentUser);
            return base.WTSelectDataSet(objname);
        }
    }
    /// <summary>
    /// Runs the query for objname without adding any entries to parm.
    /// </summary>
    internal class WT_USR_T1006_08ServerDal : TALVENO.Server.DAL.DataConnectionServerDAL
    {
        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="objname">set 名称</param>
        public DataSet GetWT_USR_A0676_08(string objname)
        {
            return base.WTSelectDataSet(objname);
        }
    }
}

namespace PelnoTix.Helper
{
    /// <summary>
    /// Values must not contain commas: WriteCSVFile writes fields joined by commas with no quoting,
    /// and ReadCSVdt splits every line on each comma.
    /// </summary>
    class CsvOperation
    {
        public static void WriteCSV(string filePathName, string strKddNO, string strYhsj, string strYhr)
        {
            // File.Exists picks the mode. A missing file makes WriteCSVFile's append flag true,
            // which means the header is written first. An existing file gets only the new data
            // line.
            if (File.Exists(filePathName))
            {
                WriteCSVFile(filePathName, false, strKddNO, strYhsj, strYhr);
            }
            else
            {
                WriteCSVFile(filePathName, true, strKddNO, strYhsj, strYhr);
            }
        }

        private static void WriteCSVFile(string filePathName, bool append, string strKddNO, string strYhsj, string strYhr)
        {

            // Stored as strKddNO, strYhr, strYhsj rather than in parameter order, so the fields
            // line up with the three header names in WriteColumn.
            string[] value = new string[] { strKddNO, strYhr, strYhsj };
            List<string[]> values2 = new List<string[]>();

            // When the flag is true, WriteColumn creates or truncates the file with only the
            // header; the data line below is then appended after it.
            if (append) WriteColumn(filePathName);
            values2.Add(value);

            try
            {
                // Opened for appending with the system default code page, the same encoding
                // ReadCSVdt reads with.
                using (StreamWriter writer = new StreamWriter(filePathName, true, Encoding.Default))
                {
                    foreach (var line in values2)
                        writer.WriteLine(string.Join(",", line));
                }
            }
            catch (Exception)
            {
                // If the main file cannot be written, for example while another process holds it,
                // the line is appended to a file named with "1" after the full path, so log.csv
                // becomes log.csv1. An exception here is not caught.
                using (StreamWriter writer = new StreamWriter(filePathName + "1", true, Encoding.Default))
                {
                    foreach (var line in values2)
                        writer.WriteLine(string.Join(",", line));
                }
            }

        }

        /// <summary>
        /// 向创建的.CSV文件写入列名(只在第一次向csv文件写入时)
        /// </summary>
        /// <param name="strFileName">csv绝对路径</param>
        private static void WriteColumn(string strFileName)
        {
            // These are the same strings ReadCSVdt uses as its DataTable column names.
            string[] value = new string[] { "快递单号", "验货人", "验货时间" };

            List<string[]> values2 = new List<string[]>();
            values2.Add(value);
            // Opening with append false truncates any existing file. A failure to open is not
            // caught here; only a failure inside WriteLine shows the warning box.
            using (StreamWriter writer = new StreamWriter(strFileName, false, Encoding.Default))
            {
                foreach (var line in values2)
                {
                    try
                    {
                        writer.WriteLine(string.Join(",", line));
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(string.Format("写入CSV文件:{0}时发生错误:可能文件正在被使用！本次验货日志未保存成功！请手工记录!\n\r{1}",
                                strFileName, ex.Message), "日志保存失败", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                }
            }
        }
        /// <summary>
        /// 读取csv文件
        /// </summary>
        /// <param name="filePathName">csv绝对路径</param>
        /// <returns></returns>
        public static DataTable ReadCSVdt(string filePathName)
        {
            List<string[]> liStr = new List<string[]>();

            using (StreamReader sr = new StreamReader(filePathName, Encoding.Default))
            {
                string st = "";
                // st starts empty so the loop is entered, and ReadLine returns null at the end of
                // the stream, which ends it. Blank lines are skipped.
                while (st != null)
                {
                    st = sr.ReadLine();
                    if (st != null && st.Length > 0)
                    {
                        liStr.Add(st.Split(','));
                    }
                }
            }


            DataTable dt = new DataTable();
            dt.Columns.Add("快递单号");
            dt.Columns.Add("验货人");
            dt.Columns.Add("验货时间");
            try
            {

                // The header line written by WriteColumn is read like any other line, so row 0 of
                // the result holds the column names.
                if (liStr != null || liStr.Count > 0)
                    for (int i = 0; i < liStr.Count; i++)
                    {
                        // A line with fewer than three fields throws IndexOutOfRangeException
                        // here. The empty catch then ends the loop and returns the rows added so
                        // far. Fields after the third are dropped.
                        String[] aa = liStr[i];
                        DataRow dr = dt.NewRow();
                        dr["快递单号"] = aa[0];
                        dr["验货人"] = aa[1];
                        dr["验货时间"] = aa[2];
                        dt.Rows.Add(dr);
                    }
            }
            catch
            {
            }
            return dt;
        }
    }
}

namespace PelnoTix
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {

            // Both calls must come before the first window is created, so they run before the main
            // form is constructed.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Run blocks until the main form closes, and then Main returns.
            Application.Run(new OrderInspectionMainForm());
        }
    }
}

namespace PelnoTix.Server.DAL
{
    internal class WT_USR_T1006_12ServerDal : TALVENO.Server.DAL.DataConnectionServerDAL
    {
        /// <summary>
        /// The given DataSet is stored in the inherited updata and the user is added as the wfpuser
        /// entry before the query named by objname runs.
        /// </summary>
        public DataSet GetWT_USR_T1006_12(string objname, DataSet ds, String LoginUserName)
        {
            updata = ds;
            parm.Add("wfpuser", LoginUserName);
            return base.WTSelectDataSet(objname);

        }
    }
}

namespace PelnoTix.Server.BLL
{
    internal class WT_USR_T1006_04ServerBll
    {
        private string err = "";		//错误属性
        /// <summary>
        /// 错误属性
        /// </summary>
        public string Err
        {
            get
            {
                return err;
            }
            set
            {
                if (err != value)
                    err = value;
            }
        }

        /// <summary>
        /// Each call builds a new DAL, runs its query and replaces err with the DAL's error text,
        /// so Err reflects only the latest call.
        /// </summary>
        public DataSet SelectWT_USR_T1006_04(string objName, DataSet ds, string currentUser)
        {
            PelnoTix.Server.DAL.WT_USR_T1006_04ServerDal WT_USR_T1006_04Dal = new PelnoTix.Server.DAL.WT_USR_T1006_04ServerDal();
            DataSet datafield = WT_USR_T1006_04Dal.GetWT_USR_T1006_04(objName, ds, currentUser);

            err = WT_USR_T1006_04Dal.err;

            return datafield;
        }
    }
}

namespace PelnoTix.Server.BLL
{
    internal class WT_USR_T1006_14ServerBll
    {
        private string err = "";		//错误标志
        public string Err
        {
            get
            {
                return err;
            }
            set
            {
                if (err != value)
                    err = value;
            }
        }

        /// <summary>
        /// 查询用户的角色类型
        /// </summary>
        /// <param name="userNames"></param>
        /// <param name="WorkingTableName">参数化的FROM语句的表名</param>
        /// <returns></returns>
        public DataSet SelectWT_USR_T1006_14(string userNames, string WorkingTableName)
        {
            // userNames and WorkingTableName are passed to the DAL unchanged, and err is replaced
            // by the DAL's error text after each call.
            PelnoTix.Server.DAL.WT_USR_T1006_14ServerDal WT_USR_T1006_14Dal = new PelnoTix.Server.DAL.WT_USR_T1006_14ServerDal();
            DataSet datafield = WT_USR_T1006_14Dal.GetWT_USR_T1006_14(userNames, WorkingTableName);

            err = WT_USR_T1006_14Dal.err;

            return datafield;
        }
    }
}
