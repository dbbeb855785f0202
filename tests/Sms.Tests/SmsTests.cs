/*
 * Tests the SMS window against a data server started on a free port. Each test logs in as admin on
 * the demo account and points the static UserInfo file paths under a temporary directory, so
 * drafts, zips and images land in per-test folders. Open builds SmsSend through its ICustomAction
 * interface, the way the main program does, and shows it non-modally. A Dialogs instance answers
 * message boxes and runs per-type actions on other windows from a timer. It must exist before a
 * click that opens a modal window, or that click blocks. Results are read from the server's SQLite
 * files through Store, often after the window is closed.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using MIDETORPublic;
using SmsProject;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// M1-M6: the SMS window (012) as the main program hosts it, against the data-server stand-in:
    /// its buttons clicked, its message boxes and dialogs answered from a timer on the test's thread.
    /// </summary>
    public class SmsTests : IDisposable
    {
        /// <summary>
        /// data holds the server's database and its files folder; files holds the UserInfo paths
        /// and the generated images.
        /// </summary>
        readonly string data = Repo.TempDir(), files = Repo.TempDir();
        readonly WFPServer.DataServer server;
        readonly WFPServer.Store store;

        public SmsTests()
        {
            server = new WFPServer.DataServer(data);
            int port = Repo.FreePort();
            server.Start(port);
            // A Store over the same directory gives Sql direct SQLite access to what the server
            // writes.
            store = new WFPServer.Store(data);
            // The window reads the session this login creates, so a failed login fails the
            // constructor.
            Assert.Equal("", midetor.frmLogin.Login("127.0.0.1:" + port, "demo", "admin", "admin123"));
            // These UserInfo paths are static, so every test sets them again. Each path is built
            // under smsFilesPath.
            UserInfo.smsFilesPath = Path.Combine(files, "SmsFiles");
            UserInfo.emailHtmlPath = Path.Combine(UserInfo.smsFilesPath, "EmailHtml");
            UserInfo.emailDraftPath = Path.Combine(UserInfo.emailHtmlPath, "EmailDraft.txt");
            UserInfo.mmsInfoPath = Path.Combine(UserInfo.smsFilesPath, "MmsInfo");
            UserInfo.mmsDraftPath = Path.Combine(UserInfo.mmsInfoPath, "MmsDraft.txt");
            UserInfo.zipFilesPath = Path.Combine(UserInfo.smsFilesPath, "ZipFiles");
            UserInfo.imagesPath = Path.Combine(UserInfo.smsFilesPath, "Images");
        }

        public void Dispose()
        {
            server.Stop();
        }

        /// <summary>
        /// Opens a new connection per call and returns the first column of the first row. It is
        /// also used for UPDATEs, whose result is null.
        /// </summary>
        object Sql(string sql)
        {
            using (SQLiteConnection con = store.Open())
            using (SQLiteCommand cmd = new SQLiteCommand(sql, con))
                return cmd.ExecuteScalar();
        }

        /// <summary>The account's buyers with a phone: the SMS and MMS recipients.</summary>
        long Phones()
        {
            // IFNULL makes NULL and '' phones both count as none. The cost assertions multiply
            // this count, e.g. 6 per SMS recipient and 18 per MMS recipient.
            return (long)Sql("SELECT COUNT(DISTINCT 买家) FROM 订单 o JOIN 店铺 d ON d.店铺编号 = o.店铺编号 WHERE d.主帐号 = 'demo' AND IFNULL(联系电话, '') <> ''");
        }

        /// <summary>Opens the window as the main program's 短信彩信 entry does, shown without waiting.</summary>
        static SmsSend Open(string user)
        {
            SmsSend sms = new SmsSend();
            ICustomAction action = sms;
            // The four members are set through the interface before Initialize, which must return
            // true for the window to be usable.
            action.DBSwitch = midetor.classlibrary.MIDETORConfig.getDBname();
            action.UserName = user;
            action.MIDETORWorkTableName = "WT_NOR_SMSCustomer_01";
            Assert.True(action.Initialize(new MIDETORParameter { Name = "ModeName", Value = "订单客户" }));
            // Show returns at once, unlike a modal dialog. DoEvents lets the load handlers run
            // before the test reads controls.
            sms.Show();
            Application.DoEvents();
            return sms;
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // The search is recursive through child controls. [0] takes the first match and throws
            // when none is found.
            return (T)parent.Controls.Find(name, true)[0];
        }

        static string Image(string dir, int size, bool noise)
        {
            // Random is seeded with size, so a noise image is the same on every run. Noise barely
            // compresses, so a 160-pixel noise PNG is large, while a single-colour one stays
            // small.
            string path = Path.Combine(dir, (noise ? "noise" : "plain") + size + ".png");
            Random random = new Random(size);
            using (Bitmap b = new Bitmap(size, size))
            {
                for (int x = 0; x < size; x++)
                    for (int y = 0; y < size; y++)
                        b.SetPixel(x, y, noise ? Color.FromArgb(random.Next(256), random.Next(256), random.Next(256)) : Color.SteelBlue);
                b.Save(path, ImageFormat.Png);
            }
            return path;
        }

        static List<string> ZipEntries(string path)
        {
            // Lists every entry name, including directory entries, which end in '/'.
            using (ZipFile zip = new ZipFile(path))
                return zip.Cast<ZipEntry>().Select(e => e.Name).ToList();
        }

        /// <summary>
        /// Answers the modal windows that a handler opens: message boxes with OK (their texts kept),
        /// other windows through the action given for their type.
        /// </summary>
        class Dialogs : IDisposable
        {
            /// <summary>
            /// Message box texts, in the order the boxes were answered.
            /// </summary>
            public readonly List<string> Messages = new List<string>();
            public readonly Dictionary<Type, Action<Form>> Act = new Dictionary<Type, Action<Form>>();
            /// <summary>
            /// A form stays open for several ticks after it is handled. seen keeps each form from
            /// being answered or acted on twice.
            /// </summary>
            readonly HashSet<Form> seen = new HashSet<Form>();
            readonly Timer timer = new Timer { Interval = 50 };

            public Dialogs()
            {
                timer.Tick += delegate
                {
                    // ToArray takes a copy, because answering or acting may close or open forms
                    // while the list is walked.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        // Hidden forms are skipped, as are visible forms with no action for their
                        // type, such as the main window.
                        if (!f.Visible || seen.Contains(f)) continue;
                        Action<Form> act;
                        if (f.GetType().Name == "MessageBoxForm")
                        {
                            seen.Add(f);
                            // The text is read from the private msgbox_text field. Setting
                            // DialogResult closes the modal box with OK.
                            Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                            f.DialogResult = DialogResult.OK;
                        }
                        else if (Act.TryGetValue(f.GetType(), out act))
                        {
                            // After this tick: the timer does not tick again until it returns, and the act may open a message box.
                            seen.Add(f);
                            f.BeginInvoke(act, f);
                        }
                    }
                };
                timer.Start();
            }

            public void Dispose()
            {
                // Stopping the timer ends the answering; a modal window opened after this would
                // block the test.
                timer.Dispose();
            }
        }

        [Fact]
        public void MainProgramOpensTheWindowFromItsWorkTable()
        {
            // The main window's menu opens SmsSend itself. The action copies what the test needs
            // into locals and closes the form, because the form is gone once the click returns.
            midetor.frmMain main = new midetor.frmMain();
            main.Show();
            string balance = null, customers = null, phones = null, emails = null, warning = null, title = null;
            bool smsTab = false;
            using (Dialogs dialogs = new Dialogs())
            {
                dialogs.Act[typeof(SmsSend)] = f =>
                {
                    balance = Find<Label>(f, "lb_Balance").Text;
                    customers = Find<Label>(f, "lb_CustomerTotal").Text;
                    phones = Find<Label>(f, "lb_PhoneTotal").Text;
                    emails = Find<Label>(f, "lb_EmailTotal").Text;
                    warning = Find<LinkLabel>(f, "BalanceWarning").Text;
                    smsTab = Find<Control>(f, "smsControl1").Enabled;
                    title = f.Text;
                    f.Close();
                };
                // Single throws unless exactly one menu item has this text.
                main.menuModules.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "短信彩信").PerformClick();
            }
            main.Close();
            // All buyers of the account, with or without a phone, unlike Phones().
            long buyers = (long)Sql("SELECT COUNT(DISTINCT 买家) FROM 订单 o JOIN 店铺 d ON d.店铺编号 = o.店铺编号 WHERE d.主帐号 = 'demo'");
            Assert.Equal("300.0000 元", balance);
            Assert.Equal(buyers + " 个", customers);
            Assert.Equal(Phones() + " 个", phones);
            Assert.Equal("1 个", emails);
            Assert.Equal("您的资金已低于警戒线！点击充值", warning);
            Assert.True(smsTab);
            Assert.Equal("短彩邮--订单客户", title);
            // Closing the window drops its send list.
            Assert.Equal(0L, (long)Sql("SELECT COUNT(*) FROM SMS_SESSION"));
        }

        [Fact]
        public void SmsIsSentAtOnceAndScheduled()
        {
            SmsSend sms = Open("admin");
            TextBox text = Find<TextBox>(sms, "txt_SmsText");
            Button send = Find<Button>(sms, "btn_SmsSend");
            using (Dialogs dialogs = new Dialogs())
            {
                Assert.Equal("亲，您的订单已发货，请注意查收。", text.Text);
                // The first send goes out at once. The second, below, is scheduled after the date,
                // hour and minute indexes are set.
                send.PerformClick();
                text.Text = "周末特卖";
                Find<CheckBox>(sms, "cb_OrderTime").Checked = true;
                // Index 2 gives two days ahead, hour index 9 and minute index 5 give the stored
                // time "9:5:00", without zero padding.
                Find<ComboBox>(sms, "drop_Date").SelectedIndex = 2;
                Find<ComboBox>(sms, "drop_Hour").SelectedIndex = 9;
                Find<ComboBox>(sms, "drop_Min").SelectedIndex = 5;
                send.PerformClick();
                Assert.Equal(new[] { "提交成功！", "提交成功！" }, dialogs.Messages.Where(m => m.StartsWith("提交")));
            }
            long phones = Phones();
            // The balance shown follows the sends (refreshed every 5 seconds while the window is open).
            string balance = ((30000 - 2 * phones * 6) / 100m).ToString("0.0000") + " 元";
            // Polls for up to 15 seconds, pumping messages so the window's refresh can run.
            for (DateTime end = DateTime.Now.AddSeconds(15); Find<Label>(sms, "lb_Balance").Text != balance && DateTime.Now < end; System.Threading.Thread.Sleep(100))
                Application.DoEvents();
            Assert.Equal(balance, Find<Label>(sms, "lb_Balance").Text);
            sms.Close();
            // The immediate send is stored with OrderTime 1971-01-01, and the shop name in 【】 is
            // appended to its content.
            Assert.Equal("亲，您的订单已发货，请注意查收。【演示淘宝店】|1971-01-01|" + phones * 6, Sql("SELECT Content || '|' || OrderTime || '|' || CAST(Cost AS INT) FROM SMS_OUTBOX WHERE ID = 1"));
            Assert.Equal("周末特卖【演示淘宝店】|" + DateTime.Now.AddDays(2).ToString("yyyy-MM-dd") + " 9:5:00", Sql("SELECT Content || '|' || OrderTime FROM SMS_OUTBOX WHERE ID = 2"));
            Assert.Equal(phones, (long)Sql("SELECT COUNT(DISTINCT Recipient) FROM SMS_OUTBOX_TO WHERE OutboxID = 2 AND Recipient LIKE '138%'"));
            Assert.Equal(30000 - 2 * phones * 6, Convert.ToInt64(Sql("SELECT Balance FROM SMS_ACCOUNT")));
        }

        [Fact]
        public void TemplatesAreAddedModifiedAndDeleted()
        {
            SmsSend sms = Open("admin");
            ComboBox templates = Find<ComboBox>(sms, "comboBox1");
            Button edit = Find<Button>(sms, "button1"), delete = Find<Button>(sms, "button2");
            using (Dialogs dialogs = new Dialogs())
            {
                string name = "到货提醒", text = "您关注的商品已到货";
                dialogs.Act[typeof(SmsTemplate)] = f =>
                {
                    Find<TextBox>(f, "txt_TemplateName").Text = name;
                    Find<TextBox>(f, "txt_TemplateText").Text = text;
                    Find<CheckBox>(f, "cb_DefaultFlag").Checked = true;
                    Find<Button>(f, "btn_Save").PerformClick();
                };
                // -2 puts the button into add mode, and an existing objid puts it into edit mode,
                // as the text checks show.
                templates.SelectedValue = -2;
                Assert.Equal("新增模版", edit.Text);
                edit.PerformClick();
                // Ordered by objid, the added template is the third row and the only one with
                // DefaultFlag 1.
                Assert.Equal("0|0|1", Sql("SELECT group_concat(DefaultFlag, '|') FROM (SELECT DefaultFlag FROM SMS_TEMPLATE ORDER BY objid)"));

                templates.SelectedValue = 3;
                Assert.Equal("修改模版", edit.Text);
                // The action captures name and text as variables, so reassigning them changes what
                // the next dialog is filled with.
                name = "到货通知";
                text = "您关注的商品已到货，欢迎选购";
                edit.PerformClick();
                Assert.Equal("到货通知|您关注的商品已到货，欢迎选购", Sql("SELECT TemplateName || '|' || TemplateText FROM SMS_TEMPLATE WHERE objid = 3"));

                templates.SelectedValue = 2;
                delete.PerformClick();
                Assert.Contains("删除成功！", dialogs.Messages);
            }
            sms.Close();
            // Template 2 was deleted, leaving objid 1 and 3 in order.
            Assert.Equal("1,3", Sql("SELECT group_concat(objid) FROM (SELECT objid FROM SMS_TEMPLATE ORDER BY objid)"));
        }

        [Fact]
        public void EmailWithAnImageIsZippedUploadedAndKept()
        {
            SmsSend sms = Open("admin");
            // Index 1 is the e-mail tab. DoEvents lets the tab switch take effect before fields
            // are filled.
            Find<TabControl>(sms, "tabControl1").SelectedIndex = 1;
            Application.DoEvents();
            string picture = Image(files, 40, false);
            Find<TextBox>(sms, "txt_Title").Text = "新品上市";
            // The image is referenced by its absolute local path. The assertions below show it
            // renamed into the zip's folder.
            Find<WinHtmlControl.Editor>(sms, "editor1").DocumentText = "<html><body><p>新品</p><img src=\"" + picture + "\"></body></html>";
            using (Dialogs dialogs = new Dialogs())
            {
                Find<Button>(sms, "btn_EmialSend").PerformClick();
                Assert.Contains("提交成功！", dialogs.Messages);
            }
            sms.Close();
            Assert.Equal("新品上市|演示淘宝店|admin@example.com|buyer_a@example.com", Sql("SELECT Title || '|' || SendName || '|' || FromAddress || '|' || Recipient FROM SMS_OUTBOX JOIN SMS_OUTBOX_TO ON OutboxID = ID WHERE Kind = 'EMAIL'"));
            // The uploaded zip lands under data/files, named by the outbox row's FileName.
            string zip = Path.Combine(data, "files", (string)Sql("SELECT FileName FROM SMS_OUTBOX WHERE Kind = 'EMAIL'"));
            List<string> entries = ZipEntries(zip);
            // The image folder is the HTML name with .html replaced by "_Files/", e.g. mail.html
            // gives mail_Files/, and the img src is rewritten to that folder.
            string html = entries.Single(e => e.EndsWith(".html")), folder = html.Replace(".html", "_Files/");
            Assert.Contains(folder + "admin_1.png", entries);
            using (ZipFile z = new ZipFile(zip))
            using (StreamReader r = new StreamReader(z.GetInputStream(z.GetEntry(html))))
                Assert.Contains("<img src=\"" + folder + "admin_1.png\">", r.ReadToEnd());
        }

        [Fact]
        public void MmsOfTwoFramesOver50KIsRefusedUntilItsPictureIsEdited()
        {
            SmsSend sms = Open("admin");
            Find<TabControl>(sms, "tabControl1").SelectedIndex = 2;
            Application.DoEvents();
            Find<TextBox>(sms, "txt_MmsTitle").Text = "周末彩信";
            // Adds a second frame, so the frame tab control holds two pages.
            Find<Button>(sms, "btn_AddTabPage").PerformClick();
            TabControl frames = Find<Control>(sms, "mmsControl1").Controls.OfType<TabControl>().Single();
            MmsItemControl first = (MmsItemControl)frames.TabPages[0].Controls[0], second = (MmsItemControl)frames.TabPages[1].Controls[0];
            first.MmsText = "第一帧";
            first.MmsImageUrl = Image(files, 160, true);
            second.MmsText = "第二帧";
            second.MmsImageUrl = Image(files, 30, false);
            // 51200 bytes is the 50K limit. The noise picture alone puts the first frame over it.
            Assert.True(first.MmsLength > 51200);
            using (Dialogs dialogs = new Dialogs())
            {
                Find<Button>(sms, "btn_MmsSend").PerformClick();
                Assert.Contains("彩信大小不能超过50K，请缩减文本或通过编辑图片更改图片大小！", dialogs.Messages);
                Assert.Equal(0L, (long)Sql("SELECT COUNT(*) FROM SMS_OUTBOX"));

                // The picture editor is shrunk to width 80 and saved, which makes the frame small
                // enough.
                dialogs.Act[typeof(EditPicture)] = f =>
                {
                    Find<NumericUpDown>(f, "num_Width").Value = 80;
                    Find<Button>(f, "btn_Save").PerformClick();
                };
                frames.SelectedIndex = 0;
                Find<Button>(sms, "btn_EditPicture").PerformClick();
                // The edited picture is saved under imagesPath, replacing the frame's original
                // path.
                Assert.StartsWith(UserInfo.imagesPath, first.MmsImageUrl);
                Find<Button>(sms, "btn_MmsSend").PerformClick();
                Assert.Contains("提交成功！", dialogs.Messages);
            }
            sms.Close();
            // Cost is 18 per recipient with a phone.
            Assert.Equal("周末彩信|" + Phones() * 18, Sql("SELECT Title || '|' || CAST(Cost AS INT) FROM SMS_OUTBOX WHERE Kind = 'MMS'"));
            List<string> entries = ZipEntries(Path.Combine(data, "files", (string)Sql("SELECT FileName FROM SMS_OUTBOX WHERE Kind = 'MMS'")));
            // Directory entries are dropped and the leading folder is cut. Each frame gives
            // frame_index files: text first, then the picture, .jpg for the edited one and .png
            // for the untouched one.
            Assert.Equal(new[] { "1_1.txt", "1_2.jpg", "2_1.txt", "2_2.png" }, entries.Where(e => !e.EndsWith("/")).Select(e => e.Substring(e.IndexOf('/') + 1)).OrderBy(e => e));
        }

        [Fact]
        public void DraftsAreSavedAndLoadedBack()
        {
            SmsSend sms = Open("admin");
            TabControl pages = Find<TabControl>(sms, "tabControl1");
            Control email = Find<Control>(sms, "emailControl1"), mms = Find<Control>(sms, "mmsControl1");
            WinHtmlControl.Editor editor = Find<WinHtmlControl.Editor>(sms, "editor1");
            string picture = Image(files, 20, false);
            using (Dialogs dialogs = new Dialogs())
            {
                pages.SelectedIndex = 1;
                editor.DocumentText = "<html><body><img src=\"" + picture + "\"></body></html>";
                // Saving the draft copies the picture under emailHtmlPath, so the reloaded HTML
                // points there.
                Find<Button>(email, "btn_SaveDraft").PerformClick();
                editor.Clear();
                Find<Button>(email, "btn_LoadDraft").PerformClick();
                Assert.Contains("<img src=\"" + UserInfo.emailHtmlPath + Path.DirectorySeparatorChar, editor.DocumentText);

                pages.SelectedIndex = 2;
                Find<Button>(mms, "btn_AddTabPage").PerformClick();
                TabControl frames = mms.Controls.OfType<TabControl>().Single();
                ((MmsItemControl)frames.TabPages[0].Controls[0]).MmsText = "第一帧";
                ((MmsItemControl)frames.TabPages[1].Controls[0]).MmsImageUrl = picture;
                Find<Button>(mms, "btn_SaveDraft").PerformClick();
                // A frame is deleted before loading, so the restored count of 2 comes from the
                // draft.
                Find<Button>(mms, "btn_DelTabPage").PerformClick();
                Find<Button>(mms, "btn_LoadDraft").PerformClick();
                Assert.Equal(2, frames.TabPages.Count);
                Assert.Equal("第一帧", ((MmsItemControl)frames.TabPages[0].Controls[0]).MmsText);
                Assert.StartsWith(UserInfo.mmsInfoPath, ((MmsItemControl)frames.TabPages[1].Controls[0]).MmsImageUrl);
                // Saves and loads report these four success texts, in this order.
                Assert.Equal(new[] { "保存成功！", "加载成功！", "保存草稿成功！", "加载成功！" }, dialogs.Messages.Where(m => m.Contains("成功")));
            }
            sms.Close();
        }

        [Fact]
        public void HelpAndTopUpLinksGoToTheBrowserCommand()
        {
            string bin = Repo.TempDir(), log = Path.Combine(bin, "opened.txt");
            // A script named xdg-open appends its first argument to the log. chmod makes it
            // executable so it can be run from PATH.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" >> " + log + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // The script's folder is put first on PATH so it is found before any other xdg-open.
            // The old PATH is restored in finally.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                SmsSend sms = Open("admin");
                MethodInfo click = typeof(SmsSend).GetMethod("HelpLink_Click", BindingFlags.NonPublic | BindingFlags.Instance);
                // Both links go through the same handler, called with each link as sender.
                click.Invoke(sms, new object[] { Find<LinkLabel>(sms, "1"), EventArgs.Empty });
                click.Invoke(sms, new object[] { Find<LinkLabel>(sms, "BalanceWarning"), EventArgs.Empty });
                sms.Close();
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
            Assert.True(Repo.WaitForFile(log));
            // The launches run in separate processes, so this waits up to 5 seconds for both
            // lines. The sort below removes their order.
            for (int i = 0; i < 50 && File.ReadAllLines(log).Length < 2; i++) System.Threading.Thread.Sleep(100);
            Assert.Equal(new[] { "http://portal.example/help/sms.aspx", "http://portal.example/order.aspx?wfpusername=demo&paytype=0" }, File.ReadAllLines(log).OrderBy(l => l));
        }

        [Fact]
        public void EmptyMessageOrNoRecipientSendsNothing()
        {
            SmsSend sms = Open("admin");
            // Text of spaces only counts as empty: one prompt appears and nothing is stored.
            Find<TextBox>(sms, "txt_SmsText").Text = "  ";
            using (Dialogs dialogs = new Dialogs())
            {
                Find<Button>(sms, "btn_SmsSend").PerformClick();
                Assert.Equal(new[] { "请填写短信内容！" }, dialogs.Messages);
            }
            sms.Close();
            Assert.Equal(0L, (long)Sql("SELECT COUNT(*) FROM SMS_OUTBOX"));

            // No phone: SMS and MMS are closed, e-mail stays; a user without SmsFlag has no SMS.
            Sql("UPDATE 订单 SET 联系电话 = NULL");
            sms = Open("admin");
            Assert.Equal(new[] { false, true, false }, new[] { "smsControl1", "emailControl1", "mmsControl1" }.Select(n => Find<Control>(sms, n).Enabled));
            sms.Close();
            Sql("UPDATE 订单 SET 联系电话 = '13800000009'");
            sms = Open("clerk");
            Assert.Equal(new[] { false, true, true }, new[] { "smsControl1", "emailControl1", "mmsControl1" }.Select(n => Find<Control>(sms, n).Enabled));
            sms.Close();
        }

        [Fact]
        public void TooLowABalanceIsWarnedAndTheSendLost()
        {
            Sql("UPDATE SMS_ACCOUNT SET Balance = 5");
            SmsSend sms = Open("admin");
            using (Dialogs dialogs = new Dialogs())
            {
                Find<Button>(sms, "btn_SmsSend").PerformClick();
                // The shortfall is recipients × 6 / 100 minus the balance / 100, e.g. 3 phones
                // give 0.18 − 0.05 = 0.13 元.
                Assert.Contains("余额不足了：还需【" + (Phones() * 1 * 6m / 100 - 5m / 100) + "】元！", dialogs.Messages[0]);
                Assert.Equal("发送失败！", dialogs.Messages[1]);
            }
            sms.Close();
            Assert.Equal(0L, (long)Sql("SELECT COUNT(*) FROM SMS_OUTBOX"));
            // A refused send leaves the balance untouched.
            Assert.Equal(5L, Convert.ToInt64(Sql("SELECT Balance FROM SMS_ACCOUNT")));
        }
    }
}
