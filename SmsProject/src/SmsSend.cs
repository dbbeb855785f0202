/*
 * Form that a host runs as a custom action. The host sets DBSwitch, UserName and
 * MIDETORWorkTableName, calls Initialize (which builds a UserInfo and the controls), then calls
 * DoAction to show the window modally. On load, the form removes leftover draft files, shows
 * balance, prices and counts from UserInfo's static members, and creates the working folders. It
 * also disables tabs that have nothing to send to, builds help links and starts a thread that
 * refreshes the balance every five seconds. On close, it aborts that thread and runs the server
 * query WT_NOR_SMSSend_02 with UserInfo.TempName.
 */
using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using MIDETORPublic;

namespace SmsProject
{
    public partial class SmsSend : Form , MIDETORPublic.ICustomAction
    {
        /// <summary>
        /// The host sets these through the setters below before Initialize runs; Initialize reads
        /// m_WorkTableName, so MIDETORWorkTableName must be set first.
        /// </summary>
        private MIDETORParameter[] m_WorkTableParameters = null;
        private string m_DbSwitch = null;
        private string m_UserName = null;
        private string m_WorkTableName = null;
        private Form m_MainForm = null;
        private Form m_Owner = null;

        private DataSet ds = new DataSet();
        private SmsClass sms = new SmsClass();
        private string errmsg = "";
        /// <summary>
        /// The balance-refresh thread started in SmsSend_Load and aborted in SmsSend_FormClosed.
        /// </summary>
        private Thread myThread=null;

        /// <summary>
        /// 设置数据库开关（请务必实现此属性）
        /// </summary>
        public string DBSwitch
        {
            set
            {
                m_DbSwitch = value;
                // UserInfo.DBName is what MmsClass sends as dbname and what the balance-warning
                // link uses with its dots removed.
                UserInfo.DBName = value;
            }
        }
        /// <summary>
        /// 执行定制Action功能（请务必实现此方法）
        /// 此方法功能相当于单体应用程序中的Run方法，其Costomer可以在此进行启动窗体，或弹出消息对话框等操作
        /// 使用模态窗体时，DoAction方法返回值为false则表示代表窗体未能醒目显示，如果为true则表示成功
        /// </summary>
        public bool DoAction()
        {
            // ShowDialog blocks until the window closes, and true is returned whatever the
            // outcome.
            ShowDialog();
            return true;
        }
        /// <summary>
        /// 初始化Customer（请务必实现此方法）
        /// workTableParameters参数分4列，格式如下
        /// Parameter1    Parameter2  Parameter3  Parameter4
        /// 经办人        1001        001         管理员
        /// 办理人        1002        002         张三
        /// 操作人        1003        003         李四
        /// 审核人        1004        004         王五
        /// </summary>
        public bool Initialize(params MIDETORPublic.MIDETORParameter[] workTableParameters)
        {
            m_WorkTableParameters = workTableParameters;
            try
            {
                // The busy indicator is stopped on both paths, so a failure while loading UserInfo
                // does not leave it running.
                IOctrl.busy_Start("正在加载页面，并进行相关验证......");

                // Reads m_WorkTableName, which is why that setter must run first. Any exception
                // here is swallowed and the controls are still built.
                UserInfo userInfo = new UserInfo(m_WorkTableName, m_WorkTableParameters);
                
                IOctrl.Busy_Stop();
            }
             catch
             {
                 IOctrl.Busy_Stop();
             }

            // The controls are created here, not in the constructor, so Initialize must run before
            // DoAction shows the form.
            InitializeComponent();
            // Mono scales a user control's own children when it is made, but of its bounds on this
            // form only the location: the three pages' controls get their size scaled here, by the
            // form's factor (its font against the 6x12 it was designed with).
            if (Type.GetType("Mono.Runtime") != null)
            {
                // With a font measuring 7x14, the factor is 7/6 by 14/12, so mmsControl1 goes from
                // 740x518 to 863x604 after truncation.
                SizeF factor = new SizeF(CurrentAutoScaleDimensions.Width / 6F, CurrentAutoScaleDimensions.Height / 12F);
                foreach (Control c in new Control[] { smsControl1, emailControl1, mmsControl1 })
                    c.Size = new Size((int)(c.Width * factor.Width), (int)(c.Height * factor.Height));
            }
            return true;
        }
        /// <summary>
        /// 主界面对象（请务必实现此属性）
        /// </summary>
        public Form MainForm
        {
            set
            {
                m_MainForm = value;
            }
        }
        /// <summary>
        /// 父窗体对象（请务必实现此属性）
        /// </summary>
        public Form Owner
        {
            set
            {
                m_Owner = value;
            }
        }
        /// <summary>
        /// User权限（请务必实现此属性）
        /// </summary>
        public string UserName
        {
            set
            {
                m_UserName = value;
                // Also copied into UserInfo.MIDETORUser, which every server call in this window passes
                // as the user.
                UserInfo.MIDETORUser = value;
            }
        }
        /// <summary>
        /// WorkTable（请务必实现此属性）
        /// </summary>
        public string MIDETORWorkTableName
        {
            set
            {
                m_WorkTableName = value;
            }
        }

        /// <summary>
        /// Builds no controls; they are built in Initialize.
        /// </summary>
        public SmsSend()
        {
        }

        private void SmsSend_Load(object sender, EventArgs e)
        {
            try
            {
                // Runs before the folders and draft files below are created. On a first run the
                // draft read fails inside ClearFile, which swallows the error.
                ClearFile();
                // The balance shows four decimals in 元. The prices show two decimals in 分.
                lb_Balance.Text =UserInfo.SmsBalance.ToString("0.0000")+" 元";
                lb_CustomerTotal.Text = Convert.ToString(UserInfo.CustomerTotal) + " 个";
                // Email price is a third of the SMS price and MMS price three times it; an SMS
                // price of 6 shows 2.00, 18.00 and 6.00 分.
                lb_EmailPrice.Text = (UserInfo.SmsPrice/3).ToString("0.00") + " 分";
                lb_MmsPrice.Text=(UserInfo.SmsPrice*3).ToString("0.00")+" 分";
                lb_SmsPrice.Text=UserInfo.SmsPrice.ToString("0.00") +" 分";
                lb_PhoneTotal.Text =Convert.ToString(UserInfo.PhoneTotal) + " 个";
                lb_EmailTotal.Text = Convert.ToString(UserInfo.EmailTotal) + " 个";
                if (!Directory.Exists(UserInfo.smsFilesPath))
                {
                    Directory.CreateDirectory(UserInfo.smsFilesPath);
                }

                if (!Directory.Exists(UserInfo.emailHtmlPath))
                {
                    Directory.CreateDirectory(UserInfo.emailHtmlPath);
                }
                if (!File.Exists(UserInfo.emailDraftPath))
                {
                    // CreateText makes an empty draft file, and Close releases it at once so
                    // ClearFile and the tab controls can open it.
                    File.CreateText(UserInfo.emailDraftPath).Close();
                }
                if (!Directory.Exists(UserInfo.mmsInfoPath))
                {
                    Directory.CreateDirectory(UserInfo.mmsInfoPath);
                }
                if (!File.Exists(UserInfo.mmsDraftPath))
                {
                    File.CreateText(UserInfo.mmsDraftPath).Close();
                }
                if (!Directory.Exists(UserInfo.zipFilesPath))
                {
                    Directory.CreateDirectory(UserInfo.zipFilesPath);
                }
                if (!Directory.Exists(UserInfo.imagesPath))
                {
                    Directory.CreateDirectory(UserInfo.imagesPath);
                }
                // Controls[0] is the single control each tab page holds. SMS is off without
                // SmsFlag or phones, MMS off without phones, email off without addresses, and all
                // three off when no customer is selected.
                if (UserInfo.SmsFlag == 0)
                {
                    tabPage1.Controls[0].Enabled = false;
                }
                if (UserInfo.PhoneTotal == 0)
                {
                    tabPage1.Controls[0].Enabled = false;
                    tabPage3.Controls[0].Enabled = false;
                }
                if (UserInfo.EmailTotal == 0)
                {
                    tabPage2.Controls[0].Enabled = false;
                }
                if (UserInfo.CustomerTotal <= 0)
                {
                    tabPage1.Controls[0].Enabled = false;
                    tabPage1.Controls[0].Enabled = false;
                    tabPage3.Controls[0].Enabled = false;
                    tabPage2.Controls[0].Enabled = false;
                }
                // i stays 0 and h starts at 5 and grows by 30, so links sit at y 5, 35, 65 and so
                // on.
                Int32 i = 0;
                Int32 h = 5;
                panel1.Visible = false;
                if (UserInfo.HelpInfo != null)
                {
                    
                    // One link per help row, in row order.
                    LinkLabel[] l = new LinkLabel[UserInfo.HelpInfo.Rows.Count];
                    for (int x = 0; x < l.Length; x++)
                    {
                        l[x] = new LinkLabel();
                        
                        l[x].Text = UserInfo.HelpInfo.Rows[x]["HelpTitle"].ToString().Trim();
                        // The link's Name is its row's OrderID, which HelpLink_Click looks up.
                        l[x].Name = UserInfo.HelpInfo.Rows[x]["OrderID"].ToString().Trim();
                        l[x].Location =new Point(i, h);
                        l[x].Click += new EventHandler(HelpLink_Click);
                        panel1.Controls.Add(l[x]);
                        h += 30;
                    }
                }
                // A balance of 500 or less shows a red link. Its Name "BalanceWarning" makes
                // HelpLink_Click open the recharge page instead of looking up a help row.
                if (UserInfo.SmsBalance <= 500)
                {
                    lb_Waring.Text = "您的资金已低于警戒线！点击充值";
                    lb_Waring.Name = "BalanceWarning";
                    lb_Waring.LinkColor=Color.Red;
                    lb_Waring.Click +=new EventHandler(HelpLink_Click);

                }
                else
                {
                    lb_Waring.Visible = false;
                }
                // With the help panel hidden, the warning sits at the panel's top (y 209);
                // linkLabel1_Click moves it between 209 and 361.
                lb_Waring.Location = new Point(5, 209);
                this.Text = "短彩邮--" + UserInfo.ModeName;
                lb_Vision.Text = UserInfo.Vision;
                // The balance and prices shown follow the sends until the window closes.
                myThread = new Thread(ReflushSmsBalance) { IsBackground = true };
                myThread.Start();
            }
            catch (Exception ce)
            {
                MessageBox.Show(ce.Message,"错误信息");
                Close();
            }

        }

        /// <summary>
        /// Does nothing at all when HelpInfo is null, including for the balance warning link.
        /// </summary>
        private void HelpLink_Click(object sender, EventArgs e)
        {
            if (UserInfo.HelpInfo != null)
            {
                LinkLabel lb = (LinkLabel)sender;
                if (lb.Name != "BalanceWarning")
                {
                    // The link's name goes into the filter unquoted; OrderID 12 gives "OrderID =
                    // 12". No match or an empty HelpUrl opens nothing.
                    DataRow[] dr = UserInfo.HelpInfo.Select(String.Format("OrderID = {0}", lb.Name));
                    if (dr.Length > 0)
                    {
                        if (dr[0]["HelpUrl"].ToString().Trim() != "")
                        {
                            MIDETORPublic.IOctrl.OpenIELink(dr[0]["HelpUrl"].ToString());
                        }
                    }
                }
                else
                {
                    // Dots are removed from DBName before it goes into the query string, so "a.b"
                    // is sent as "ab".
                    MIDETORPublic.IOctrl.OpenIELink(string.Format("http://portal.example/order.aspx?wfpusername={0}&paytype=0", UserInfo.DBName.Replace(".","")));
                }

            }
        }

        private void SmsSend_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (myThread != null)
                {
                    // If the thread is sleeping or waiting on the posted label update, the lock is
                    // free and the abort is raised at once.
                    lock (this) myThread.Abort();
                }
                // Sends the session's TempName with quotes doubled. A server error is shown and
                // Close is called again.
                midetor.Server.WFPWS_DataSource.MIDETOR_SYS_ExeWTSelectSQL("WT_NOR_SMSSend_02",0,"[##]'TempName','"+Convert.ToString(UserInfo.TempName).Replace("'","''")+"'",UserInfo.MIDETORUser,out errmsg);
                if (errmsg.Trim() != "")
                {
                    MessageBox.Show(errmsg.Trim());
                    this.Close();
                }


            }
            catch (Exception ce)
            {
                MessageBox.Show(ce.Message,"错误信息");
                Close();
            }
        }


        /// <summary>
        /// Each page is given the tab control's full size on every resize, then the control is
        /// redrawn.
        /// </summary>
        private void tabControl1_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < tabControl1.TabPages.Count; i++)
                {
                    tabControl1.TabPages[i].Height = tabControl1.Height;
                    tabControl1.TabPages[i].Width = tabControl1.Width;

                }
                tabControl1.Refresh();
            }
            catch (Exception ce)
            {
                MessageBox.Show(ce.Message,"错误信息");
            }
        }

        /// <summary>
        /// Loops until aborted at close. Each pass builds a UserInfo, reloads the balance, then
        /// posts the label updates using the same formulas as SmsSend_Load.
        /// </summary>
        private void ReflushSmsBalance()
        {
            while (true)
            {
                UserInfo userInfo = new UserInfo();
                // The close's abort waits for a request under way: one cut off keeps its connection busy.
                lock (this) userInfo.GetSmsBalance();
                // The labels are set on the window's thread (Mono's X11 driver is not thread-safe).
                BeginInvoke((MethodInvoker)delegate
                {
                lb_Balance.Text =UserInfo.SmsBalance.ToString("0.0000")+" 元";
                lb_Balance.Refresh();
                lb_EmailPrice.Text = (UserInfo.SmsPrice / 3).ToString("0.00") + " 分";
                lb_EmailPrice.Refresh();
                lb_MmsPrice.Text=(UserInfo.SmsPrice*3).ToString("0.00")+" 分";
                lb_MmsPrice.Refresh();
                lb_SmsPrice.Text=UserInfo.SmsPrice.ToString("0.00") +" 分";
                lb_SmsPrice.Refresh();
                });
                // 5000 ms between passes, about twelve refreshes a minute.
                Thread.Sleep(5000);
                
            }
        }

        /// <summary>
        /// Shows or hides the help panel and moves the warning link below or onto it.
        /// </summary>
        private void linkLabel1_Click(object sender, EventArgs e)
        {
            if (!panel1.Visible)
            {
                panel1.Visible = true;
                lb_Waring.Location = new Point(5, 361);
            }
            else
            {
                panel1.Visible = false;
                lb_Waring.Location = new Point(5, 209);
            }
        }
        /// <summary>
        /// 清除文件目录下的临时文件。使用在窗体load事件。
        /// </summary>
        private void ClearFile()
        {
            // Any failure ends the whole cleanup silently, including the zip folder step at the
            // end.
            try
            {
                FileInfo[] fis = null;
                string fileName = "";
                string filepath="";
                string dirPath = "";
                //delete邮件临时文件及文件夹
                filepath=File.ReadAllText(UserInfo.emailDraftPath).Replace(Environment.NewLine,"");
                if (filepath.Trim() != "")
                {
                    // With no dot in the name, LastIndexOf gives -1 and Substring throws, so the
                    // rest of the cleanup is skipped.
                    filepath = filepath.Substring(0, filepath.LastIndexOf('.'));
                }
                DirectoryInfo dirHTML = new DirectoryInfo(UserInfo.emailHtmlPath);
                DirectoryInfo[] dirsHTML = dirHTML.GetDirectories();
                for (int i = 0; i < dirsHTML.Length; i++)
                {
                    // An email folder is kept only if its name contains the draft name. An empty
                    // draft name matches every folder, so none are deleted.
                    if (!(dirsHTML[i].Name.IndexOf(filepath) != -1))
                    {
                        fis = dirsHTML[i].GetFiles();
                        for (int j = 0; j < fis.Length; j++)
                        {
                            File.Delete(fis[j].FullName);
                        }
                        // Directory.Delete is not recursive; a nested folder makes it throw and
                        // stops the cleanup.
                        Directory.Delete(dirsHTML[i].FullName);
                    }
                }
                fis = dirHTML.GetFiles("*.html");
                for (int i = 0; i < fis.Length; i++)
                {
                    // Takes the text after the last path separator, then drops the extension, so a
                    // path ending in "abc.html" gives "abc".
                    fileName = fis[i].FullName.Substring(fis[i].FullName.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                    fileName = fileName.Substring(0,fileName.LastIndexOf('.'));
                    if (filepath != fileName)
                    {
                        File.Delete(fis[i].FullName);
                    }
                }

                //delete彩信临时文件
                filepath = File.ReadAllText(UserInfo.mmsDraftPath).Replace(Environment.NewLine, "");
                if (filepath.Trim() != "")
                {
                    filepath = filepath.Substring(0, filepath.LastIndexOf('.'));
                }
                DirectoryInfo dirMMs = new DirectoryInfo(UserInfo.mmsInfoPath);
                DirectoryInfo[] dirsMMS = dirMMs.GetDirectories();
                for (int i = 0; i < dirsMMS.Length; i++)
                {
                    // The test is the reverse of the email one: a folder is kept if its name
                    // appears inside the draft name. An empty draft name keeps no folder.
                    if (!(filepath.IndexOf(dirsMMS[i].Name) != -1))
                    {
                        fis = dirsMMS[i].GetFiles();
                        for (int j = 0; j < fis.Length; j++)
                        {
                            File.Delete(fis[j].FullName);
                        }
                        Directory.Delete(dirsMMS[i].FullName);
                    }
                }
                // Every file in the zip folder is deleted regardless of the drafts.
                dirMMs = new DirectoryInfo(UserInfo.zipFilesPath);
                fis = dirMMs.GetFiles();
                for (int i = 0; i < fis.Length; i++)
                {
                    File.Delete(fis[i].FullName);
                }

            }
            catch
            {
            }
        }
    }
}
