/*
 * Lets a user compose an HTML e-mail, preview it in a browser, keep one draft on disk and submit
 * the e-mail with an optional send time. Submitting checks the estimated cost against the balance.
 * It then writes the page, copies its images into a folder named from a user-and-timestamp prefix,
 * zips the page and folder, and passes the zip path with title, sender, send time and reply
 * address to EmailClass.SaveEmail. The path fields are shared state: ShowHtml rebuilds them from
 * the clock and the zip helpers read them, so ShowHtml must run first. A draft stores only the
 * html file name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Collections.Generic;

using MIDETORPublic;
using WFPCSBase;
using ICSharpCode.SharpZipLib.Zip;
using System.Text.RegularExpressions;
using System.Net;
using System.IO;


namespace SmsProject
{
    /// <summary>
    /// Holds no per-e-mail object. The prefix and path fields describe whichever set of files
    /// ShowHtml or LoadingData produced last, and the preview, send and draft-save handlers work
    /// from them.
    /// </summary>
    public class EmailControl : UserControl
    {
        private Label label1;
        private TextBox txt_Title;
        private Label label2;
        private TextBox txt_ShopName;
        private Button btn_EmailShow;
        private Button btn_EmialSend;
        private Label label3;
        private CheckBox cb_OrderTime;
        private Label label5;
        private Label label7;
        private ComboBox drop_Hour;
        private Label label8;
        private OpenFileDialog openFileDialog1;
        private ComboBox drop_Min;
        private ComboBox drop_Date;
        private IContainer components = null;
        /// <summary>
        /// Filled by CreateFile from each img src in document order, with the file URL head
        /// stripped and slashes turned into the platform separator. ShowHtml numbers the copies by
        /// this order.
        /// </summary>
        private List<string> imageList = new List<string>();//邮件中图片路径集合
        // A file URL less this is the path (file:///C:/a.png gives C:/a.png; file:///tmp/a.png gives /tmp/a.png).
        private string srcTitle = Path.DirectorySeparatorChar == '/' ? "file://" : "file:///";
        private string fileName = "";//上传的文件Html名称
        private string fileDirectoryName = "";//复制的文件夹名称
        /// <summary>
        /// User id plus the current year, month, day, hour, minute and second. Every generated name
        /// below is built from it, so a rebuild within the same second reuses the names and
        /// overwrites the files.
        /// </summary>
        private string filePrefix = "";//文件前缀
        private string emailPath = "";//保存emailhtml路径
        private string imageName = "";//保存imageName
        private string zipPath = "";//压缩文件路径
        /// <summary>
        /// Full path of the generated html page. The preview button opens it, and the send path
        /// puts it first in the zip.
        /// </summary>
        private string filePaht = "";//html文件路径
        /// <summary>
        /// Ends with the directory separator, which is how CreateZip tells it apart from a file.
        /// </summary>
        private string directoryPath = "";//图片文件夹路径
        /// <summary>
        /// SaveEmail on this object returns an id string, and the send handler treats only an empty
        /// string as failure.
        /// </summary>
        private EmailClass emailClass = new EmailClass();
        private string OperaterId = "";
        /// <summary>
        /// Replaced on each send, either with the chosen schedule or with the fixed unscheduled
        /// value, before SaveEmail reads it.
        /// </summary>
        private string OrderTime = DateTime.Now.ToString();
        private Button btn_SaveDraft;
        private Button btn_LoadDraft;
        /// <summary>
        /// Scratch text shared by two handlers: the send confirmation message and the draft html
        /// read on load.
        /// </summary>
        private string strTemp = "";
        private Label label4;
        private TextBox txt_fromAddress;
        private WinHtmlControl.Editor editor1;
        private ComboBox cb_Shopname;
        #region 构造函数
        public EmailControl()
        {
            // Only builds and places controls. Dates, shops and file names are filled when Load
            // fires.
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Designer dispose pattern: child components are released only on an explicit Dispose, not
        /// from the finalizer.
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
        /// Designer layout. Besides placing controls, it wires the five button and check-box
        /// handlers and Load. The shop-name box, the reply-address box and its label are hidden,
        /// yet LoadingData fills them and the send path passes the reply address on.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txt_Title = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_ShopName = new System.Windows.Forms.TextBox();
            this.btn_EmailShow = new System.Windows.Forms.Button();
            this.btn_EmialSend = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.cb_OrderTime = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.drop_Hour = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.drop_Min = new System.Windows.Forms.ComboBox();
            this.drop_Date = new System.Windows.Forms.ComboBox();
            this.btn_SaveDraft = new System.Windows.Forms.Button();
            this.btn_LoadDraft = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_fromAddress = new System.Windows.Forms.TextBox();
            this.editor1 = new WinHtmlControl.Editor();
            this.cb_Shopname = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "邮件标题：";
            // 
            // txt_Title
            // 
            this.txt_Title.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_Title.Location = new System.Drawing.Point(64, 3);
            this.txt_Title.MaxLength = 500;
            this.txt_Title.Name = "txt_Title";
            this.txt_Title.Size = new System.Drawing.Size(654, 21);
            this.txt_Title.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "发 送 者：";
            // 
            // txt_ShopName
            // 
            this.txt_ShopName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_ShopName.Location = new System.Drawing.Point(26, 429);
            this.txt_ShopName.MaxLength = 100;
            this.txt_ShopName.Name = "txt_ShopName";
            this.txt_ShopName.Size = new System.Drawing.Size(129, 21);
            this.txt_ShopName.TabIndex = 3;
            this.txt_ShopName.Visible = false;
            // 
            // btn_EmailShow
            // 
            this.btn_EmailShow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_EmailShow.Location = new System.Drawing.Point(553, 429);
            this.btn_EmailShow.Name = "btn_EmailShow";
            this.btn_EmailShow.Size = new System.Drawing.Size(75, 23);
            this.btn_EmailShow.TabIndex = 11;
            this.btn_EmailShow.Text = "预览";
            this.btn_EmailShow.UseVisualStyleBackColor = true;
            this.btn_EmailShow.Click += new System.EventHandler(this.btn_EmailShow_Click);
            // 
            // btn_EmialSend
            // 
            this.btn_EmialSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_EmialSend.Location = new System.Drawing.Point(647, 429);
            this.btn_EmialSend.Name = "btn_EmialSend";
            this.btn_EmialSend.Size = new System.Drawing.Size(75, 23);
            this.btn_EmialSend.TabIndex = 12;
            this.btn_EmialSend.Text = "发送";
            this.btn_EmialSend.UseVisualStyleBackColor = true;
            this.btn_EmialSend.Click += new System.EventHandler(this.btn_EmialSend_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 13;
            this.label3.Text = "定时发送：";
            // 
            // cb_OrderTime
            // 
            this.cb_OrderTime.AutoSize = true;
            this.cb_OrderTime.Location = new System.Drawing.Point(68, 66);
            this.cb_OrderTime.Name = "cb_OrderTime";
            this.cb_OrderTime.Size = new System.Drawing.Size(15, 14);
            this.cb_OrderTime.TabIndex = 14;
            this.cb_OrderTime.UseVisualStyleBackColor = true;
            this.cb_OrderTime.CheckedChanged += new System.EventHandler(this.cb_OrderTime_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(99, 67);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 15;
            this.label5.Text = "定时日期：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(273, 68);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 17;
            this.label7.Text = "时：";
            // 
            // drop_Hour
            // 
            this.drop_Hour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drop_Hour.FormattingEnabled = true;
            this.drop_Hour.Location = new System.Drawing.Point(296, 63);
            this.drop_Hour.Name = "drop_Hour";
            this.drop_Hour.Size = new System.Drawing.Size(74, 20);
            this.drop_Hour.TabIndex = 18;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(376, 68);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 12);
            this.label8.TabIndex = 19;
            this.label8.Text = "分：";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // drop_Min
            // 
            this.drop_Min.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drop_Min.FormattingEnabled = true;
            this.drop_Min.Location = new System.Drawing.Point(400, 63);
            this.drop_Min.Name = "drop_Min";
            this.drop_Min.Size = new System.Drawing.Size(74, 20);
            this.drop_Min.TabIndex = 20;
            // 
            // drop_Date
            // 
            this.drop_Date.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drop_Date.FormattingEnabled = true;
            this.drop_Date.Location = new System.Drawing.Point(159, 63);
            this.drop_Date.Name = "drop_Date";
            this.drop_Date.Size = new System.Drawing.Size(108, 20);
            this.drop_Date.TabIndex = 16;
            // 
            // btn_SaveDraft
            // 
            this.btn_SaveDraft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_SaveDraft.Location = new System.Drawing.Point(364, 429);
            this.btn_SaveDraft.Name = "btn_SaveDraft";
            this.btn_SaveDraft.Size = new System.Drawing.Size(75, 23);
            this.btn_SaveDraft.TabIndex = 21;
            this.btn_SaveDraft.Text = "保存草稿";
            this.btn_SaveDraft.UseVisualStyleBackColor = true;
            this.btn_SaveDraft.Click += new System.EventHandler(this.btn_SaveDraft_Click);
            // 
            // btn_LoadDraft
            // 
            this.btn_LoadDraft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_LoadDraft.Location = new System.Drawing.Point(458, 429);
            this.btn_LoadDraft.Name = "btn_LoadDraft";
            this.btn_LoadDraft.Size = new System.Drawing.Size(75, 23);
            this.btn_LoadDraft.TabIndex = 22;
            this.btn_LoadDraft.Text = "加载草稿";
            this.btn_LoadDraft.UseVisualStyleBackColor = true;
            this.btn_LoadDraft.Click += new System.EventHandler(this.btn_LoadDraft_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(-2, 154);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 23;
            this.label4.Text = "回复地址：";
            this.label4.Visible = false;
            // 
            // txt_fromAddress
            // 
            this.txt_fromAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_fromAddress.Location = new System.Drawing.Point(5, 117);
            this.txt_fromAddress.MaxLength = 200;
            this.txt_fromAddress.Name = "txt_fromAddress";
            this.txt_fromAddress.Size = new System.Drawing.Size(27, 21);
            this.txt_fromAddress.TabIndex = 24;
            this.txt_fromAddress.Visible = false;
            // 
            // editor1
            // 
            this.editor1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.editor1.BodyHtml = null;
            this.editor1.BodyText = null;
            this.editor1.EditorBackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.editor1.EditorForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.editor1.FontName = null;
            this.editor1.FontSize = WinHtmlControl.FontSize.Seven;
            this.editor1.Location = new System.Drawing.Point(64, 90);
            this.editor1.Name = "editor1";
            this.editor1.Size = new System.Drawing.Size(654, 321);
            this.editor1.TabIndex = 25;
            // 
            // cb_Shopname
            // 
            this.cb_Shopname.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Shopname.FormattingEnabled = true;
            this.cb_Shopname.Location = new System.Drawing.Point(64, 33);
            this.cb_Shopname.Name = "cb_Shopname";
            this.cb_Shopname.Size = new System.Drawing.Size(264, 20);
            this.cb_Shopname.TabIndex = 26;
            // 
            // EmailControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cb_Shopname);
            this.Controls.Add(this.editor1);
            this.Controls.Add(this.txt_fromAddress);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btn_LoadDraft);
            this.Controls.Add(this.btn_SaveDraft);
            this.Controls.Add(this.drop_Min);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.drop_Hour);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.drop_Date);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cb_OrderTime);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btn_EmialSend);
            this.Controls.Add(this.btn_EmailShow);
            this.Controls.Add(this.txt_ShopName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txt_Title);
            this.Controls.Add(this.label1);
            this.Name = "EmailControl";
            this.Size = new System.Drawing.Size(733, 474);
            this.Load += new System.EventHandler(this.EmailControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region 窗体加载事件
        /// <summary>
        /// 窗体加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EmailControl_Load(object sender, EventArgs e)
        {
            // LoadingData rethrows whatever fails, so a failure shows here as a message and the
            // editor gets no focus.
            try
            {
                //初始页面数据
                LoadingData();
                //设置焦点
                editor1.Focus();
            }
            catch (Exception Exception)
            {
                MessageBox.Show(Exception.Message, "错误信息");
            }
        }
        /// <summary>
        /// 初始页面数据
        /// </summary>
        private void LoadingData()
        {
            // Resets the form to a blank e-mail. It runs on load, after a successful send and
            // after a failed draft load. The catch only rethrows.
            try
            {
                txt_Title.Text = "";
                // These two boxes are hidden. The address becomes the reply address later passed
                // to SaveEmail.
                txt_ShopName.Text = UserInfo.MIDETORUserName;
                txt_fromAddress.Text = UserInfo.MIDETORUserEmail;
                DateTime date = DateTime.Now;
                // emailPath and UserInfo.emailHtmlPath name the same folder here, so CreateFile
                // and the html writer agree with filePaht and directoryPath.
                emailPath = UserInfo.emailHtmlPath;
                // Date and time parts are not zero-padded. For example, hour 9, minute 5 and
                // second 7 append "957".
                filePrefix = UserInfo.MIDETORUser
                    + date.Date.Year.ToString()
                    + date.Date.Month.ToString()
                    + date.Date.Day.ToString()
                    + date.Hour.ToString()
                    + date.Minute.ToString()
                    + date.Second.ToString();
                fileName = filePrefix + ".html";
                fileDirectoryName = filePrefix + "_Files";
                zipPath = Path.Combine(UserInfo.zipFilesPath, filePrefix + ".zip");
                filePaht = Path.Combine(UserInfo.emailHtmlPath, fileName);
                directoryPath = Path.Combine(UserInfo.emailHtmlPath, fileDirectoryName) + Path.DirectorySeparatorChar;
                cb_OrderTime.Checked = false;
                editor1.Clear();
                drop_Date.Items.Clear();
                for (int i = 0; i < 30; i++)
                {
                    // Offers today plus the next 29 days. The short-date round trip drops the time
                    // of day before formatting as yyyy-MM-dd.
                    drop_Date.Items.Add(Convert.ToDateTime(date.AddDays(i).ToShortDateString()).ToString("yyyy-MM-dd"));
                }
                drop_Date.SelectedIndex = 0;
                drop_Hour.Items.Clear();
                for (int i = 0; i <= 23; i++)
                {
                    drop_Hour.Items.Add(i.ToString());
                }
                // Works because item i holds the value i. The same holds for minutes below.
                drop_Hour.SelectedIndex = date.Hour;
                drop_Min.Items.Clear();
                for (int i = 0; i <= 59; i++)
                {
                    drop_Min.Items.Add(i.ToString());
                }
                drop_Min.SelectedIndex = date.Minute;

                // Binds the shop list. Display and value both use the shopName member, so
                // cb_Shopname.Text is the sender name submitted with the e-mail.
                cb_Shopname.DataSource = UserInfo.ShopInfo;
                cb_Shopname.DisplayMember = "shopName";
                cb_Shopname.ValueMember = "shopName";
                // Needs at least one shop in UserInfo.ShopInfo. An empty list throws here, and the
                // Load handler shows that as a message.
                cb_Shopname.SelectedIndex = 0;
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
        /// <summary>
        /// 浏览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_EmailShow_Click(object sender, EventArgs e)
        {
            try
            {
                // Each preview rebuilds the prefix from the clock. Unless two clicks fall in the
                // same second, every click writes a new html file and image folder under a new
                // name.
                ShowHtml();
                // Opens the generated html with the system's browser command.
                IOctrl.OpenIELink(filePaht);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "错误信息");
            }
        }
        /// <summary>
        /// 发送邮件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_EmialSend_Click(object sender, EventArgs e)
        {
            try
            {
                // Cost estimate: EmailTotal * SmsPrice / 3 / 100, rounded to four decimals by
                // formatting and parsing back. For example, 300 e-mails at price 5 gives 300 * 5 /
                // 3 / 100 = 5.0000.
                decimal everyFee = Convert.ToDecimal((UserInfo.EmailTotal * UserInfo.SmsPrice / 3 / 100).ToString("0.0000"));
                // A positive value is the shortfall. A zero or negative value means the balance
                // covers the estimate, so an exact match counts as enough.
                decimal abFee = everyFee - UserInfo.SmsBalance;
                if (abFee > 0)
                {
                    // The shortfall is shown first. The user may still go on by pressing OK.
                    strTemp = string.Format("余额不足了：还需【{0}】元！\n\r【{1}】条邮件共需【{2}】元，而当前余额为【{3}】元！\n\r", abFee, UserInfo.EmailTotal, everyFee, UserInfo.SmsBalance);
                    strTemp += "提醒：余额不足情况下发出的信息将自动丢失，不会保存也不会在充值后重发！\n\r";
                    strTemp += "是否继续？";
                }
                else
                {
                    strTemp = string.Format("预计发送【{0}】封邮件，确认发送？", UserInfo.EmailTotal, (UserInfo.EmailTotal * UserInfo.SmsPrice / 3 / 100).ToString("0.0000"));
                }
                // Cancel ends the handler before the busy indicator starts, so no files are
                // written.
                if (MessageBox.Show(strTemp, "提示信息", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    IOctrl.busy_Start("正在提交邮件......");
                    //数据验证//
                    if (this.editor1.BodyText == null && this.editor1.BodyHtml == null)
                    {
                        throw new Exception("邮件内容不能为空!");
                    }
                    // Title and sender are both required. When both are empty, two messages appear
                    // and focus ends on the sender box.
                    if (txt_Title.Text.Trim() != "" && cb_Shopname.Text.Trim() != "")
                    {
                        //生成文件//
                        ShowHtml();
                        //压缩文件//
                        string[] sourcePaths = new string[] { filePaht, directoryPath };
                        // Level 0 stores entries without compression. The empty password and
                        // comment make CreateZip skip those settings.
                        CreateZip(sourcePaths, zipPath, 0, "", "");
                        //加入邮件库数据库//
                        if (cb_OrderTime.Checked)
                        {
                            // Hour and minute items are unpadded, so 9 and 5 give "<date> 9:5:00".
                            OrderTime = string.Format("{0} {1}:{2}:00", drop_Date.SelectedItem.ToString(), drop_Hour.SelectedItem.ToString(), drop_Min.SelectedItem.ToString());
                        }
                        else
                        {
                            // When the box is unchecked, this fixed value is passed in place of a
                            // schedule time.
                            OrderTime = "1971-01-01";
                        }
                        // All text arguments are trimmed. The zip path passed here is the one
                        // ShowHtml just rebuilt, so the stored record points at the archive
                        // CreateZip wrote.
                        OperaterId = emailClass.SaveEmail(txt_Title.Text.Trim(), cb_Shopname.Text.Trim(), OrderTime, zipPath, txt_fromAddress.Text.Trim());
                        // An empty id from SaveEmail counts as failure. On success LoadingData
                        // resets the form and builds a new prefix.
                        if (OperaterId.Trim() != "")
                        {
                            MessageBox.Show("提交成功！", "提示信息");
                            // Clears title, editor and schedule and builds a new prefix for the
                            // next e-mail.
                            LoadingData();
                        }
                        else
                        {
                            // The form keeps its content so the user can retry. The next try
                            // writes its files under a new prefix.
                            MessageBox.Show(string.Format("提交失败！"));
                        }
                    }
                    else
                    {
                        if (txt_Title.Text.Trim() == "")
                        {
                            MessageBox.Show("请填写邮件主题！", "提示信息");
                            txt_Title.Focus();
                        }
                        if (cb_Shopname.Text.Trim() == "")
                        {
                            MessageBox.Show("请填写发送者！", "提示信息");
                            cb_Shopname.Focus();
                        }
                    }
                    // Reached after a submit or after either validation message.
                    IOctrl.Busy_Stop();
                }
            }
            catch (Exception exception)
            {
                // The busy indicator is started before validation, so every throw inside the OK
                // branch must stop it here.
                IOctrl.Busy_Stop();
                MessageBox.Show(exception.Message, "错误信息");
            }
        }
        /// <summary>
        /// Collects the image sources and makes sure the image folder for the current prefix
        /// exists. ShowHtml calls it after setting the path fields.
        /// </summary>
        private void CreateFile()
        {
            try
            {
                WinHtmlControl.HtmlDocument htmlDocument = editor1.Document;
                //预存图片
                imageList.Clear();
                for (int i = 0; i < htmlDocument.Images.Count; i++)
                {
                    imageList.Add(htmlDocument.Images[i].GetAttribute("src").Replace(srcTitle, "").Replace('/', Path.DirectorySeparatorChar));
                }
                //添加文件
                if (!File.Exists(Path.Combine(emailPath, fileDirectoryName)))
                {
                    // CreateDirectory does nothing when the folder already exists.
                    Directory.CreateDirectory(Path.Combine(emailPath, fileDirectoryName));
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
        /// <summary>
        /// 预览Html
        /// </summary>
        private void ShowHtml()
        {
            // Regenerates everything for one e-mail in order: new prefix and paths, the image
            // folder, numbered image copies, then the html with its image references rewritten.
            // Preview, send and draft save all call it.
            try
            {
                DateTime date = DateTime.Now;
                filePrefix = UserInfo.MIDETORUser + date.Date.Year.ToString()
                                            + date.Date.Month.ToString()
                                            + date.Date.Day.ToString()
                                            + date.Hour.ToString()
                                            + date.Minute.ToString()
                                            + date.Second.ToString();
                fileName = filePrefix + ".html";
                fileDirectoryName = filePrefix + "_Files";
                zipPath = Path.Combine(UserInfo.zipFilesPath, filePrefix + ".zip");
                filePaht = Path.Combine(UserInfo.emailHtmlPath, fileName);
                directoryPath = Path.Combine(UserInfo.emailHtmlPath, fileDirectoryName) + Path.DirectorySeparatorChar;
                // The html is captured before any files are copied. Image sources are then patched
                // in this string by plain text replacement.
                string text = editor1.DocumentText;
                CreateFile();
                // Image numbers start at 1 and follow imageList order.
                int j = 1;
                string imageNameChange = "";
                //生成图片
                string fileType = "";
                foreach (var item in imageList)
                {
                    // Images are renamed by their order in the document, as user_1.ext, user_2.ext
                    // and so on, keeping the original extension. A name without a '.' makes
                    // Substring(-1) throw.
                    imageName = item.Substring(item.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                    // For C:\pics\photo.jpg, imageName is photo.jpg and fileType is .jpg, so the
                    // first image is saved as <user>_1.jpg.
                    fileType = imageName.Substring(imageName.LastIndexOf('.'));
                    // The name does not include the prefix. The prefix-named folder is what keeps
                    // different e-mails apart.
                    imageNameChange = UserInfo.MIDETORUser + "_" + j.ToString() + fileType;
                    // File.Copy without overwrite throws when the target exists, so any earlier
                    // copy is removed first.
                    if (File.Exists(Path.Combine(directoryPath, imageNameChange)))
                    {
                        File.Delete(Path.Combine(directoryPath, imageNameChange));
                    }
                    // Only sources containing "http:" or "https:" are downloaded. Every other source is
                    // treated as a local path. The backslashes added when the list was built are
                    // turned back into slashes for the URL.
                    if (item.ToString().IndexOf("http:") != -1 || item.ToString().IndexOf("https:") != -1)
                    {
                        // A new WebClient is used for each remote image. A failed download throws
                        // and ends the whole ShowHtml call.
                        WebClient webClient = new WebClient();
                        webClient.DownloadFile(item.ToString().Replace(@"\", "/"), Path.Combine(directoryPath, imageNameChange));
                    }
                    else
                    {
                        // Copies without overwrite. A missing local file throws, and the error
                        // reaches the calling handler's message box.
                        File.Copy(item.ToString(), Path.Combine(directoryPath, imageNameChange));
                    }
                    // Points the saved html at the renamed copy, relative to the html file's own
                    // folder.
                    text = text.Replace(item.ToString(), Path.Combine(fileDirectoryName, imageNameChange));
                    j++;
                }
                //生成html文件
                FileStream stream = new FileStream(Path.Combine(emailPath, fileName), FileMode.Create);
                StreamWriter sw = new StreamWriter(stream);
                sw.Write(text);
                // Closing the writer flushes it and closes the underlying FileStream.
                sw.Close();
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
        /// <summary> 
        /// 压缩多个文件或文件夹
        /// </summary>
        /// <param name="fileNamesToZip">欲压缩的文件或文件夹集合，使用全路径</param>
        /// <param name="ZipedFileName">压缩后生成的zip文件，使用全路径</param>
        /// <param name="CompressionLevel">压缩质量及压缩速度的比例（1（压缩速度最快）-9（压缩质量最好））</param>
        /// <param name="password">压缩密码</param>
        /// <param name="comment">注释</param>
        /// <returns>无</returns>
        private void CreateZip(string[] fileNamesToZip, string ZipedFileName, int CompressionLevel, string password, string comment)
        {
            try
            {
                // File.Delete does not throw when the zip is absent, so the first archive for a
                // prefix is created normally.
                File.Delete(ZipedFileName);//删除旧的压缩文件
                ZipOutputStream ZipStream = new ZipOutputStream(File.Open(ZipedFileName, FileMode.OpenOrCreate));
                if (password != null && password.Length > 0)//压缩密码 
                    ZipStream.Password = password;
                if (comment != null && comment.Length > 0)//注释 
                    ZipStream.SetComment(comment);
                // The send path passes 0, so entries are stored rather than deflated.
                ZipStream.SetLevel(CompressionLevel);//压缩质量和压缩速度的平衡点 
                // The loop variable shadows the fileName field. Inside the loop it is the full
                // path from the array.
                foreach (string fileName in fileNamesToZip)
                {
                    // A trailing separator is the only thing that marks a path as a folder.
                    if (fileName[fileName.Length - 1] != Path.DirectorySeparatorChar)
                        ZipFile(fileName, ZipStream);
                    else
                        ZipDictory(fileName, ZipStream);
                }
                // Finish writes the archive's central directory. Without it, the zip cannot be
                // read.
                ZipStream.Finish();
                ZipStream.Close();
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
        /// <summary>
        /// Adds one file at the archive root under its bare file name, so the html page sits beside
        /// the image folder entry.
        /// </summary>
        private void ZipFile(string filePath, ZipOutputStream zipStream)
        {
            try
            {
                FileStream StreamToZip = File.OpenRead(filePath);
                // The whole file is read into memory with a single Read call.
                byte[] buffer = new byte[StreamToZip.Length];
                StreamToZip.Read(buffer, 0, buffer.Length);

                ZipEntry ZipEn = new ZipEntry(Path.GetFileName(filePath));
                ZipEn.DateTime = System.DateTime.Now;
                // Size is set before PutNextEntry so the entry header carries the uncompressed
                // length.
                ZipEn.Size = StreamToZip.Length;//压缩前大小
                StreamToZip.Close();

                zipStream.PutNextEntry(ZipEn);

                zipStream.Write(buffer, 0, buffer.Length);
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
        /// <summary>
        /// Adds the image folder as a folder entry and then each top-level file inside it. For a
        /// page &lt;prefix&gt;.html, the archive holds &lt;prefix&gt;.html, &lt;prefix&gt;_Files/
        /// and &lt;prefix&gt;_Files/&lt;user&gt;_1.png and so on.
        /// </summary>
        private void ZipDictory(string strFile, ZipOutputStream zipStream)
        {
            try
            {
                FileStream StreamToZip = null;
                // Only top-level entries are handled. The folder holds only the flat list of
                // copied images.
                string[] fileArray = Directory.GetFileSystemEntries(strFile);
                if (fileArray.Length > 0)
                {
                    // Entries are named from the fileDirectoryName field, not from strFile, so the
                    // folder in the archive always carries the current prefix. An empty folder
                    // adds no entry at all.
                    ZipEntry ZipEn = new ZipEntry(fileDirectoryName + "/");
                    // The folder entry goes first and has no data written for it.
                    zipStream.PutNextEntry(ZipEn);
                    zipStream.Flush();
                    foreach (string filePath in fileArray)
                    {
                        StreamToZip = File.OpenRead(filePath);
                        byte[] buffer = new byte[StreamToZip.Length];
                        StreamToZip.Read(buffer, 0, buffer.Length);

                        // Entry names use a forward slash whatever the platform separator is,
                        // since zip paths use it.
                        ZipEn = new ZipEntry(fileDirectoryName + "/" + Path.GetFileName(filePath));
                        ZipEn.DateTime = System.DateTime.Now;
                        ZipEn.Size = StreamToZip.Length;//压缩前大小
                        StreamToZip.Close();

                        // Each file's header is written before its bytes. The next PutNextEntry or
                        // Finish closes the previous entry.
                        zipStream.PutNextEntry(ZipEn);
                        zipStream.Flush();

                        zipStream.Write(buffer, 0, buffer.Length);
                    }

                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }


        #endregion

        /// <summary>
        /// Regenerates the page and image folder under a new prefix, then records that page's name
        /// as the only draft. A later save replaces the reference.
        /// </summary>
        private void btn_SaveDraft_Click(object sender, EventArgs e)
        {
            try
            {
                IOctrl.busy_Start("正在保存草稿......");
                ////////////重新生成文件///////////
                ShowHtml();
                // OpenOrCreate followed by SetLength(0) empties the draft file, so a shorter name
                // leaves no tail from the last save.
                FileStream fs = new FileStream(UserInfo.emailDraftPath, FileMode.OpenOrCreate);
                fs.SetLength(0);
                StreamWriter sw = new StreamWriter(fs);
                // The draft records only the html file name. The page and its _Files folder stay
                // on disk and are found again by that name.
                sw.WriteLine(fileName);
                sw.Dispose();
                sw.Close();
                fs.Dispose();
                fs.Close();
                // Stopped only here and in the catch. An error anywhere above skips the success
                // message.
                IOctrl.Busy_Stop();
                MessageBox.Show("保存成功！", "提示信息");
            }
            catch (Exception exception)
            {
                IOctrl.Busy_Stop();
                MessageBox.Show(exception.Message, "错误信息");
            }
        }

        private void btn_LoadDraft_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancel leaves the editor as it is.
                if (MessageBox.Show(string.Format("加载草稿将清空已经录入的信息，确认继续？"), "提示信息", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    IOctrl.busy_Start("正在加载草稿......");
                    // Removes the line break added by WriteLine when the draft was saved.
                    string newFilePath = File.ReadAllText(UserInfo.emailDraftPath).Replace(Environment.NewLine, "");

                    // The name is resolved against emailHtmlPath, the folder ShowHtml writes to.
                    if (File.Exists(Path.Combine(UserInfo.emailHtmlPath, newFilePath)))
                    {
                        StreamReader sr = new StreamReader(Path.Combine(UserInfo.emailHtmlPath, newFilePath));
                        strTemp = sr.ReadToEnd();
                        // A whitespace-only page counts as no draft.
                        if (strTemp.Trim() != "")
                        {
                            // Turns the relative "<prefix>_Files" image references written by
                            // ShowHtml back into absolute paths under emailHtmlPath so the editor
                            // can display them. For example, "abc1.html" makes "abc1_Files" become
                            // emailHtmlPath + "\abc1_Files".
                            string temp = strTemp.Replace(newFilePath.Substring(0, newFilePath.LastIndexOf('.')) + "_Files", Path.Combine(UserInfo.emailHtmlPath, newFilePath.Substring(0, newFilePath.LastIndexOf('.')) + "_Files"));

                            // Only the body is restored. Title, sender and schedule keep their
                            // current values.
                            editor1.DocumentText = temp;

                            MessageBox.Show("加载成功！", "提示信息");
                        }
                        else
                        {
                            MessageBox.Show("草稿信息为空！", "提示信息");
                        }
                    }
                    else
                    {
                        MessageBox.Show("草稿信息为空！", "提示信息");
                    }
                    IOctrl.Busy_Stop();
                }

            }
            catch (Exception exception)
            {
                IOctrl.Busy_Stop();
                MessageBox.Show(exception.Message, "错误信息");
                // Any load failure resets the form to a new blank e-mail.
                LoadingData();
            }
        }

        /// <summary>
        /// Changes only the button caption. The send handler reads cb_OrderTime.Checked itself when
        /// it chooses OrderTime.
        /// </summary>
        private void cb_OrderTime_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_OrderTime.Checked)
            {
                // A scheduled send only stores the e-mail, so the button reads "confirm" instead
                // of "send".
                btn_EmialSend.Text = "确定";
            }
            else
            {
                btn_EmialSend.Text = "发送";
            }
        }
    }
}
