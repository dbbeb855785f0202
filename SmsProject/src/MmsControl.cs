/*
 * Composes a multimedia message as a row of frames, each a tab holding one MmsItemControl with
 * text and an optional image, and either submits it or keeps it as a draft. Send and save-draft
 * both run CheckMmsInfo first and then write every frame into a new folder under
 * UserInfo.mmsInfoPath as "N_1.txt" plus an image copy "N_2.ext". Send then zips that folder
 * through CreateZip and ZipDictory into UserInfo.zipFilesPath and hands the zip path, the title
 * and a schedule string to MmsClass.SaveMms. Save-draft instead records the folder name and file
 * list in UserInfo.mmsDraftPath, which load-draft parses to rebuild the tabs. The fields tab,
 * msmItem, strDirectoryName and tabPageIndex are shared scratch state across the handlers, and
 * ZipDictory reads strDirectoryName, so it must be set before zipping.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using ICSharpCode.SharpZipLib.Zip;

namespace SmsProject
{
    public partial class MmsControl : UserControl
    {

        #region 变量
        /// <summary>
        /// Number used in the title of the next frame CreateTabPage builds; it starts at 1, rises
        /// with each new tab, falls on delete and is reset to 1 whenever all tabs are cleared.
        /// </summary>
        private int tabPageIndex = 1;
        /// <summary>
        /// Scratch values for the image being copied: the file name after the last separator and
        /// its extension including the dot.
        /// </summary>
        private string _fileSuffix = "";
        private string _fileName = "";
        /// <summary>
        /// Receives the string returned by MmsClass.SaveMms on a successful send.
        /// </summary>
        private string OperaterId = "";
        /// <summary>
        /// Name of the frame folder, "&lt;user&gt;_Mms_" followed by year, month, day, hour, minute
        /// and second without zero padding, so a time of 9:05:03 contributes "953"; the zip file
        /// and its top folder entry take the same name.
        /// </summary>
        private string strDirectoryName = "";
        /// <summary>
        /// Schedule string passed to SaveMms; it is overwritten on every send, either from the
        /// three dropdowns or with a fixed value when scheduling is off.
        /// </summary>
        private string OrderTime = System.DateTime.Now.ToString();
        private string strTemp = "";	//用于储存 MessageBox 里的提示信息

        /// <summary>
        /// Scratch reference reused by every loop and handler to walk the tab pages; it holds no
        /// lasting meaning between calls.
        /// </summary>
        TabPage tab = null;

        /// <summary>
        /// Scratch reference to a frame's editor; after CreateTabPage it points at the newest
        /// frame, elsewhere at whatever tab was last visited.
        /// </summary>
        MmsItemControl msmItem = null;
        #endregion

        public MmsControl()
        {
            InitializeComponent();
        }

        #region 加载时执行的事件
        /// <summary>
        /// Builds the first frame and fills the schedule dropdowns, defaulting them to the current
        /// date, hour and minute; any error is shown rather than thrown.
        /// </summary>
        private void MmsControl_Load(object sender, EventArgs e)
        {
            try
            {
                //初始化 Tabpage 界面
                CreateTabPage();

                //获取当前系统日期和时间
                DateTime d = DateTime.Now;

                //初始化 定时发送 区域
                drop_Date.Items.Clear();	//--日期

                // Offers today plus the next 29 days; index 0 is today, which the default
                // selection relies on.
                for (int i = 0; i < 30; i++)
                {
                    // Converting to a short date string and back drops the time of day before
                    // formatting as yyyy-MM-dd.
                    drop_Date.Items.Add(Convert.ToDateTime(d.AddDays(i).ToShortDateString()).ToString("yyyy-MM-dd"));
                }

                //设置日期的默认值为当前日期
                drop_Date.SelectedIndex = 0;

                drop_Hour.Items.Clear();	//--时

                // Item i holds the text of i, so selecting index d.Hour below picks the current
                // hour; minutes work the same way with 0 to 59.
                for (int i = 0; i <= 23; i++)
                {
                    drop_Hour.Items.Add(i.ToString());
                }

                //设置时的默认值为当前的 时
                drop_Hour.SelectedIndex = d.Hour;

                drop_Min.Items.Clear();		//--分

                for (int i = 0; i <= 59; i++)
                {
                    drop_Min.Items.Add(i.ToString());
                }

                //设置分的默认值为当前的 分
                drop_Min.SelectedIndex = d.Minute;

            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "错误信息");
            }
        }
        #endregion

        #region 重新加载 Tabpage 界面
        /// <summary>
        /// Resets the control after a send or a failed draft load: one empty frame numbered 1,
        /// scheduling unticked and the dropdowns rebuilt from the current time, repeating the Load
        /// setup.
        /// </summary>
        private void LoadingPage()
        {
            try
            {
                //清除界面上 Tabpage 组建里的所有 TabPage 
                tabControl1.TabPages.Clear();
                //初始化为及时帧数
                tabPageIndex = 1;
                //初始化 Tabpage 界面
                CreateTabPage();

                // Unticking fires cb_OrderTime_CheckedChanged when the box was ticked, which puts
                // the send button caption back.
                cb_OrderTime.Checked = false;


                //获取当前系统日期和时间
                DateTime d = DateTime.Now;

                //初始化 定时发送 区域
                drop_Date.Items.Clear();	//--日期

                for (int i = 0; i < 30; i++)
                {
                    drop_Date.Items.Add(Convert.ToDateTime(d.AddDays(i).ToShortDateString()).ToString("yyyy-MM-dd"));
                }

                //设置日期的默认值为当前日期
                drop_Date.SelectedIndex = 0;

                drop_Hour.Items.Clear();	//--时

                for (int i = 0; i <= 23; i++)
                {
                    drop_Hour.Items.Add(i.ToString());
                }

                //设置时的默认值为当前的 时
                drop_Hour.SelectedIndex = d.Hour;

                drop_Min.Items.Clear();		//--分

                for (int i = 0; i <= 59; i++)
                {
                    drop_Min.Items.Add(i.ToString());
                }

                //设置分的默认值为当前的 分
                drop_Min.SelectedIndex = d.Minute;

            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "错误信息");
            }
        }
        #endregion

        #region 创建 Tabpage 界面
        /// <summary>
        /// Adds a tab titled with the current frame number, puts a new MmsItemControl in it as the
        /// first control, selects it and advances the counter. Every other method reaches a frame's
        /// editor through Controls[0], so the editor has to stay the first control on its tab.
        /// </summary>
        private void CreateTabPage()
        {
            try
            {
                tab = new TabPage();

                tab.Text = string.Format("第{0}帧", tabPageIndex);

                msmItem = new MmsItemControl();

                tab.Controls.Add(msmItem);

                tabControl1.TabPages.Add(tab);

                tabControl1.SelectedTab = tab;

                tabPageIndex++;

            }
            catch (Exception Err)
            {
                // Rethrown so the calling handler shows the message in its own catch.
                throw Err;
            }
        }
        #endregion

        #region 添加帧数
        /// <summary>
        /// Each click appends one frame after the existing ones and selects it.
        /// </summary>
        private void btn_AddTabPage_Click(object sender, EventArgs e)
        {
            try
            {
                CreateTabPage();
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "错误信息");
            }
        }
        #endregion

        #region 删除帧数
        /// <summary>
        /// Removes the selected frame, but never the last one, then renumbers the remaining titles
        /// so they stay 1 to n with no gaps.
        /// </summary>
        private void btn_DelTabPage_Click(object sender, EventArgs e)
        {
            try
            {
                if (tabControl1.TabPages.Count > 1)
                {
                    tab = tabControl1.TabPages[tabControl1.SelectedIndex];

                    tabControl1.TabPages.Remove(tab);

                    for (int i = 0; i < tabControl1.TabPages.Count; i++)
                    {
                        tab = tabControl1.TabPages[i];

                        tab.Text = string.Format("第{0}帧", (i + 1));
                    }

                    // Keeps the counter at n+1: with three frames the counter is 4, deleting frame
                    // 2 leaves titles 1 and 2 and the counter 3, so the next new frame is titled
                    // 3.
                    tabPageIndex--;
                }
                else
                {
                    MessageBox.Show("至少要有一帧数据！");
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "错误信息");
            }
        }
        #endregion

        #region 编辑图片
        /// <summary>
        /// Opens the picture editor on the selected frame's image path; a frame with no image only
        /// gets a prompt.
        /// </summary>
        private void btn_EditPicture_Click(object sender, EventArgs e)
        {
            try
            {
                tab = tabControl1.TabPages[tabControl1.SelectedIndex];

                if (tab != null)
                {
                    msmItem = (MmsItemControl)tab.Controls[0];

                    if (msmItem != null)
                    {
                        if (msmItem.MmsImageUrl.Trim() != "")
                        {
                            EditPicture editP = new EditPicture();

                            editP.PictureUrl = msmItem.MmsImageUrl.Trim();

                            editP.ShowDialog();

                            // The frame's image path is replaced only when the dialog reports a
                            // non-empty result, so closing the editor without one keeps the old
                            // image.
                            if (editP.RealImageUrl.Trim()!="")
                            {
                                msmItem.MmsImageUrl = editP.RealImageUrl.Trim();
                            }

                        }
                        else
                        {
                            MessageBox.Show("请先选择图片！");
                        }
                    }
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "错误信息");
            }
        }
        #endregion

        #region 发送彩信
        private void btn_MmsSend_Click(object sender, EventArgs e)
        {
            try
            {
                //彩信需要花费的金额
                decimal TotalPay = UserInfo.PhoneTotal * UserInfo.SmsPrice * 3 / 100;

                //计算余额是否足够支付
                decimal TotalFree = TotalPay - UserInfo.SmsBalance;

                // The cost is PhoneTotal * SmsPrice * 3 / 100; with PhoneTotal 200, SmsPrice 5 and
                // balance 20, TotalPay is 30 and TotalFree is 10, so this branch builds the
                // shortfall warning, while a balance of 30 or more takes the plain confirmation.
                if(TotalFree>0)
                {
                    //将发送时需要给用户的警告信息加载到 文本信息字符串
                    strTemp = string.Format("余额不足了：还需【{0}】元！\n\r【{1}】条彩信共需【{2}】元，而当前余额为【{3}】元！\n\r", TotalFree, UserInfo.PhoneTotal, TotalPay, UserInfo.SmsBalance);
                    strTemp += "提醒：余额不足情况下发出的信息将自动丢失，不会保存也不会在充值后重发！\n\r";
                    strTemp += "是否继续？";
                }
                else
                {
                    //获取发送的信息
                    strTemp = string.Format("预计发送【{0}】条彩信，确认发送？", UserInfo.PhoneTotal, (UserInfo.PhoneTotal * UserInfo.SmsPrice * 3 / 100).ToString("0.0000"));
                }

                // Only OK goes on; Cancel returns with the frames and title untouched.
                if (MessageBox.Show(strTemp, "提示信息", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    
                    //检查短信信息
                    CheckMmsInfo();

                    // The busy indicator starts after validation, and both the normal path and the
                    // catch call Busy_Stop, so a validation failure or a missing title still stops
                    // it.
                    MIDETORPublic.IOctrl.busy_Start("正在提交彩信......");

                    if (txt_MmsTitle.Text.Trim() != "")
                    {
                        FileStream file = null;
                        StreamWriter write = null;

                        DateTime Time = DateTime.Now;

                        // Seconds resolution; a second send or draft in the same second reuses the
                        // same folder name.
                        strDirectoryName = UserInfo.MIDETORUser + "_Mms_" + Time.Year.ToString() + Time.Month.ToString() + Time.Day.ToString() + Time.Hour.ToString() + Time.Minute.ToString() + Time.Second.ToString();
                        //建立要压缩的文件夹
                        string fileNamesToZip = Path.Combine(UserInfo.mmsInfoPath, strDirectoryName);

                        if (!Directory.Exists(fileNamesToZip))
                        {
                            Directory.CreateDirectory(fileNamesToZip);
                        }

                        // The file number is the tab position plus one; CheckMmsInfo has already
                        // rejected frames with neither text nor image, so the numbers run 1 to n
                        // without gaps.
                        for (int i = 0; i < tabControl1.TabPages.Count; i++)
                        {
                            tab = tabControl1.TabPages[i];

                            msmItem = (MmsItemControl)tab.Controls[0];

                            if (msmItem != null)
                            {
                                if (msmItem.MmsText.Trim() != "" || msmItem.MmsImageUrl.Trim() != "")
                                {
                                    //名称格式
                                    file = new FileStream(Path.Combine(fileNamesToZip, (i + 1).ToString() + "_1.txt"), FileMode.OpenOrCreate);
                                    // Disposing the writer first flushes the buffered text into
                                    // the file before the stream is released.
                                    write = new StreamWriter(file);
                                    write.Write(msmItem.MmsText.Trim());
                                    write.Dispose();
                                    write.Close();
                                    file.Dispose();
                                    file.Close();

                                    //生成从1开始的连续单跳彩信的文件
                                    if (msmItem.MmsImageUrl.Trim() != "")
                                    {
                                        // The image file name is taken from after the last
                                        // directory separator of the untrimmed path.
                                        _fileName = msmItem.MmsImageUrl.Substring(msmItem.MmsImageUrl.LastIndexOf(Path.DirectorySeparatorChar) + 1);

                                        // The suffix keeps the dot, e.g. ".jpg"; a name with no
                                        // dot makes LastIndexOf return -1, Substring throws, and
                                        // the catch shows the error.
                                        _fileSuffix = _fileName.Substring(_fileName.LastIndexOf("."));

                                        // File.Copy here does not overwrite, so an existing "N_2"
                                        // file of the same name in the folder raises an error.
                                        File.Copy(msmItem.MmsImageUrl.Trim(), Path.Combine(fileNamesToZip, (i + 1).ToString() + "_2" + _fileSuffix));
                                    }
                                }
                            }
                        }
                            //进行文件打包压缩
                            CreateZip(fileNamesToZip, Path.Combine(UserInfo.zipFilesPath, strDirectoryName + ".zip"), 0, "", "");

                        // Produces "yyyy-MM-dd H:m:00" with unpadded hour and minute, so hour 9
                        // and minute 5 give "... 9:5:00".
                        if (cb_OrderTime.Checked)
                        {
                            OrderTime = string.Format("{0} {1}:{2}:00", drop_Date.SelectedItem.ToString(), drop_Hour.SelectedItem.ToString(), drop_Min.SelectedItem.ToString());
                        }
                        else
                        {
                            // Fixed value sent when scheduling is off.
                            OrderTime = "1971-01-01";
                        }
                        //提交保存该压缩文件
                        MmsClass mm = new MmsClass();

                        // The zip path passed here is the same one CreateZip just wrote.
                        OperaterId = mm.SaveMms(txt_MmsTitle.Text.Trim(), OrderTime, Path.Combine(UserInfo.zipFilesPath, strDirectoryName + ".zip"));

                        MessageBox.Show("提交成功！", "提示信息");

                        //加载 Tabpage 界面
                        LoadingPage();
                    }
                    else
                    {
                        MessageBox.Show("必须录入彩信主题！", "提示信息");
                        txt_MmsTitle.Focus();
                    }

                    // Reached after both a successful submit and the missing-title prompt.
                    MIDETORPublic.IOctrl.Busy_Stop();                
                }   
            }
            catch (Exception Err)
            {
                // Stops the busy indicator even when the error came from CheckMmsInfo before it
                // was started.
                MIDETORPublic.IOctrl.Busy_Stop();
                MessageBox.Show(Err.Message, "错误信息");
            }
        }
        #endregion

        #region 创建 Zip 文件（压缩文件）
        /// <summary>

        /// 创建 Zip 文件

        /// </summary>

        /// <param name="fileNamesToZip">要压缩的文件夹路径</param>
        /// <param name="ZipedFileName">生成的zip文件名</param>        
        /// <param name="CompressionLevel">压缩率 0－9,0无压缩率最低 9压缩率最高</param>
        /// <param name="password">压缩密码</param>
        /// <param name="comment">压缩注释</param>
        private void CreateZip(string fileNamesToZip, string ZipedFileName, int CompressionLevel, string password, string comment)
        {
            // The send path calls this with level 0 and empty password and comment, so the archive
            // is stored uncompressed and without encryption.
            try
            {
                // An old zip of the same name goes first, so OpenOrCreate starts an empty file.
                File.Delete(ZipedFileName);

                // OpenOrCreate on a file deleted just before always starts empty.
                ZipOutputStream zipStream = new ZipOutputStream(File.Open(ZipedFileName, FileMode.OpenOrCreate));

                // Password and comment are applied only when non-empty; null and "" both skip
                // them.
                if (password != null && password.Length > 0)
                    zipStream.Password = password;

                if (comment != null && comment.Length > 0)
                    zipStream.SetComment(comment);

                zipStream.SetLevel(CompressionLevel);

                ZipDictory(fileNamesToZip, zipStream);  //压缩文件和文件夹

                // Finish writes the archive's closing directory; Close then releases the file so
                // SaveMms can read it.
                zipStream.Finish();

                zipStream.Close();
            }
            catch (Exception Err)
            {
                throw Err;
            }
        }
        #endregion

        #region 设置 Zip 文件信息
        /// <summary>
        /// Adds one file as an entry at the archive root, named by its file name only, reading the
        /// whole file into memory first.
        /// </summary>
        private void ZipFile(string filePath, ZipOutputStream zipStream)
        {
            try
            {
                FileStream file = File.OpenRead(filePath);

                byte[] buffer = new byte[file.Length];

                file.Read(buffer, 0, buffer.Length);

                ZipEntry entry = new ZipEntry(Path.GetFileName(filePath));

                entry.DateTime = DateTime.Now;
                // The entry size is set from the source length before the data is written.
                entry.Size = file.Length;
                file.Close();

                zipStream.PutNextEntry(entry);

                zipStream.Write(buffer, 0, buffer.Length);
            }
            catch (Exception Err)
            {
                throw Err;
            }
        }
        #endregion

        #region 设置 文件存储路径
        /// <summary>
        /// Writes a folder entry named strDirectoryName + "/", then every item in strFile as
        /// strDirectoryName/&lt;name&gt;, so the archive holds a single top folder. The entry
        /// prefix comes from the field, not from strFile, so the caller must have set
        /// strDirectoryName to the folder's name.
        /// </summary>
        private void ZipDictory(string strFile, ZipOutputStream zipStream)
        {
            try
            {
                ZipEntry entry = new ZipEntry(strDirectoryName + "/");
                zipStream.PutNextEntry(entry);
                zipStream.Flush();

                FileStream file = null;

                // Returns subfolders as well as files; the send path only ever creates files in
                // this folder.
                string[] filesArray = Directory.GetFileSystemEntries(strFile);

                foreach (string file1 in filesArray)
                {
                    file = File.OpenRead(file1);

                    // Each file is read whole into memory before its entry is written.
                    byte[] buffer = new byte[file.Length];

                    file.Read(buffer, 0, buffer.Length);

                    entry = new ZipEntry(strDirectoryName + "/" + Path.GetFileName(file1));
                    entry.DateTime = DateTime.Now;
                    entry.Size = file.Length;

                    file.Close();

                    zipStream.PutNextEntry(entry);

                    zipStream.Flush();

                    zipStream.Write(buffer, 0, buffer.Length);
                }
            }
            catch (Exception Err)
            {
                throw Err;
            }
        }
        #endregion

        //保存彩信内容到草稿箱
        private void btn_SaveDraft_Click(object sender, EventArgs e)
        {
            // Validates the frames, copies them into a new timestamped folder and overwrites the
            // single draft file with that folder's name and file list; only one draft is kept.
            try
            {
                //检查短信信息
                CheckMmsInfo();

                MIDETORPublic.IOctrl.busy_Start("正在保存草稿......");

                DateTime Time = DateTime.Now;

                strDirectoryName = UserInfo.MIDETORUser + "_Mms_" + Time.Year.ToString() + Time.Month.ToString() + Time.Day.ToString() + Time.Hour.ToString() + Time.Minute.ToString() + Time.Second.ToString();
                //建立要压缩的文件夹
                string fileNamesToZip = Path.Combine(UserInfo.mmsInfoPath, strDirectoryName);

                if (!Directory.Exists(fileNamesToZip))
                {
                    Directory.CreateDirectory(fileNamesToZip);
                }

                FileStream fileS = null;
                StreamWriter WriteS = null;

                string strAdress = "";

                // The draft file is opened before the frame loop and truncated to zero, so old
                // content is discarded even if fewer lines are written.
                FileStream file = new FileStream(UserInfo.mmsDraftPath, FileMode.OpenOrCreate);

                file.SetLength(0);

                StreamWriter writer = new StreamWriter(file);

                // First line of the draft: the folder name under UserInfo.mmsInfoPath.
                writer.WriteLine(strDirectoryName);

                for (int i = 0; i < tabControl1.TabPages.Count; i++)
                {
                    tab = tabControl1.TabPages[i];

                    msmItem = (MmsItemControl)tab.Controls[0];

                    if (msmItem != null)
                    {
                        if (msmItem.MmsText.Trim() != "" || msmItem.MmsImageUrl.Trim() != "")
                        {
                            //名称格式
                            fileS = new FileStream(Path.Combine(fileNamesToZip, (i + 1).ToString() + "_1.txt"), FileMode.OpenOrCreate);
                            WriteS = new StreamWriter(fileS);
                            WriteS.Write(msmItem.MmsText.Trim());
                            WriteS.Dispose();
                            WriteS.Close();
                            fileS.Dispose();
                            fileS.Close();

                            // Second line of the draft lists file names, each followed by a
                            // backslash, e.g. "1_1.txt\1_2.png\2_1.txt\"; load-draft splits on
                            // that backslash.
                            strAdress += (i + 1).ToString() + "_1.txt\\";

                            //生成从1开始的连续单跳彩信的文件
                            if (msmItem.MmsImageUrl.Trim() != "")
                            {
                                _fileName = msmItem.MmsImageUrl.Substring(msmItem.MmsImageUrl.LastIndexOf(Path.DirectorySeparatorChar) + 1);

                                _fileSuffix = _fileName.Substring(_fileName.LastIndexOf("."));

                                File.Copy(msmItem.MmsImageUrl.Trim(), Path.Combine(fileNamesToZip, (i + 1).ToString() + "_2" + _fileSuffix));

                                strAdress += (i + 1).ToString() + "_2" + _fileSuffix + "\\";
                            }
                        }
                    }
                }

                // Written last, after every frame file has been created.
                writer.WriteLine(strAdress);

                writer.Dispose();
                writer.Close();
                file.Dispose();
                file.Close();

                MessageBox.Show("保存草稿成功！", "提示信息");
                MIDETORPublic.IOctrl.Busy_Stop();
            }
            catch (Exception Err)
            {
                MIDETORPublic.IOctrl.Busy_Stop();
                MessageBox.Show(Err.Message, "错误信息");
            }
        }

        //加载彩信到界面上
        private void btn_LoadDraft_Click(object sender, EventArgs e)
        {
            // Rebuilds the frames from the draft file: text files create tabs in list order, then
            // image files are attached to the tab named by their numeric prefix.
            try
            {
                MIDETORPublic.IOctrl.busy_Start("正在加载草稿......");

                if (File.Exists(UserInfo.mmsDraftPath))
                {
                    // WriteLine ends each line with the system's line end, so replacing it with '*' and splitting
                    // gives the folder name, the backslash-separated file list and a trailing
                    // empty element. A draft file missing its second line throws at strDft[1], and
                    // the catch then resets to one blank frame.
                    string strDraftList = File.ReadAllText(UserInfo.mmsDraftPath).Replace(Environment.NewLine, "*");

                    // A draft file that is empty or only whitespace reports "draft is empty"
                    // instead of loading.
                    if (strDraftList.Trim() != "")
                    {
                        string[] strDft = strDraftList.Split('*'), strFile = null;

                        if (strDft.Length > 0)
                        {
                            strDirectoryName = strDft[0];

                            // The current frames are cleared only after the user confirms; on
                            // Cancel nothing on screen changes.
                            if (MessageBox.Show(string.Format("加载草稿将清空已经录入的信息，确认继续？"), "提示信息", MessageBoxButtons.OKCancel) == DialogResult.OK)
                            {
                                //清除界面上 Tabpage 组建里的所有 TabPage 
                                tabControl1.TabPages.Clear();
                                //初始化为及时帧数
                                tabPageIndex = 1;

                                StreamReader reader = null;

                                // When the draft folder is gone no tabs are created, yet the
                                // success message still shows.
                                if (Directory.Exists(Path.Combine(UserInfo.mmsInfoPath, strDft[0])))
                                {
                                    //还原文件-----------------------------------------------------
                                    DirectoryInfo dir = new DirectoryInfo(Path.Combine(UserInfo.mmsInfoPath, strDft[0]));

                                    //获取该文件夹下的所有文件
                                    FileInfo[] fileInfos = dir.GetFiles();

                                    // The file list comes from the draft's second line, not from
                                    // the folder contents; the folder listing is only tested for
                                    // being non-empty.
                                    if (fileInfos.Length > 0)
                                    {
                                        //还原文字内容
                                        strFile = strDft[1].Split('\\');

                                        // The list ends with a backslash, so its last element is
                                        // empty and is skipped: "1_1.txt\1_2.png\" splits into
                                        // three parts and the loop visits two.
                                        for (int i = 0; i < strFile.Length - 1; i++)
                                        {
                                            // Text files are turned into tabs in list order;
                                            // save-draft writes one text file for each frame, so
                                            // the k-th text file lands on tab k.
                                            if (strFile[i].Substring(strFile[i].LastIndexOf('.')) == ".txt")
                                            {
                                                //新增一个 Tabpage
                                                CreateTabPage();

                                                // CreateTabPage selects the tab it adds, so
                                                // SelectedTab is the frame just created.
                                                msmItem = (MmsItemControl)tabControl1.SelectedTab.Controls[0];

                                                if (msmItem != null)
                                                {
                                                    reader = new StreamReader(Path.Combine(UserInfo.mmsInfoPath, strDirectoryName, strFile[i]));

                                                    msmItem.MmsText = reader.ReadToEnd().ToString().Trim();

                                                    reader.Dispose();
                                                    reader.Close();
                                                }
                                            }
                                        }

                                        //还原图片内容
                                        for (int i = 0; i < strFile.Length - 1; i++)
                                        {
                                            // Images are attached in a second pass, after all tabs
                                            // exist, so any frame number in the list can be
                                            // selected.
                                            if (strFile[i].Substring(strFile[i].LastIndexOf('.')) != ".txt")
                                            {
                                                // The part before the first underscore is the frame
                                                // number: "2_2.png" gives index 1.
                                                string[] strIndex = strFile[i].Split('_');

                                                tabControl1.SelectedIndex = Convert.ToInt32(strIndex[0]) - 1;

                                                msmItem = (MmsItemControl)tabControl1.SelectedTab.Controls[0];

                                                if (msmItem != null)
                                                {
                                                    // The frame now points at the copy inside the draft
                                                    // folder, not at the image first chosen.
                                                    msmItem.MmsImageUrl = Path.Combine(UserInfo.mmsInfoPath, strDirectoryName, strFile[i]);
                                                }

                                            }
                                        }
                                    }
                                }

                                MessageBox.Show("加载成功！");
                            }

                        }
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

                MIDETORPublic.IOctrl.Busy_Stop();
            }
            catch (Exception Err)
            {
                MIDETORPublic.IOctrl.Busy_Stop();
                MessageBox.Show(Err.Message, "错误信息");

                // Any failure while loading leaves one blank frame and fresh schedule defaults
                // instead of a partial set of tabs.
                LoadingPage();
            }
        }

        #region 检查彩信信息输入
        //检查短信信息
        private void CheckMmsInfo()
        {
            // Sums MmsLength over every frame, rejecting any frame with neither text nor image,
            // then checks the total against UserInfo.MmsLimit; it throws with a user-facing
            // message and changes nothing.
            decimal MsgLen=0;

            try
            {
                for (int i = 0; i < tabControl1.TabPages.Count; i++)
                {
                    tab = tabControl1.TabPages[i];

                    msmItem = (MmsItemControl)tab.Controls[0];

                    if (msmItem != null)
                    {
                        if (msmItem.MmsText.Trim() == "" && msmItem.MmsImageUrl.Trim() == "")
                        {
                            throw (new Exception("彩信信息不能为空，每一帧至少填写文本或选择图片！"));
                        }

                        MsgLen += msmItem.MmsLength;
                    }
                }

                if (MsgLen > UserInfo.MmsLimit)
                {
                    throw (new Exception("彩信大小不能超过50K，请缩减文本或通过编辑图片更改图片大小！"));
                }
            }
            catch (Exception Err)
            {
                // Rethrown so the caller's catch shows the message and stops the busy indicator.
                throw Err;
            }
        }
        #endregion

        #region 定时发送控制
        /// <summary>
        /// Only changes the send button caption; whether the message is scheduled is read from the
        /// checkbox again at send time.
        /// </summary>
        private void cb_OrderTime_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_OrderTime.Checked)
            {
                btn_MmsSend.Text = "确定";
            }
            else
            {
                btn_MmsSend.Text = "发送";
            }
        }
        #endregion
    }
}
