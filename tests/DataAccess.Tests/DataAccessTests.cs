/*
 * Tests that drive the static facade against a data server run in-process on loopback. The
 * constructor builds a temporary data folder holding two work-table scripts, starts the server on
 * a web port and a remoting port, and creates the Note table. It then sets the facade's static
 * keys, account switch, login user and server URL, and Dispose stops the server. P builds the
 * facade's parameter strings and Notes reads rows back through the select section. Most tests
 * write through one facade call and check the result through another.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using MIDETORPublic;
using MIDETORPublic.BytesQuery;
using Xunit;
using Facade = midetor.Server.WFPWS_DataSource;

namespace Enterprise.Tests
{
    /// <summary>
    /// D1–D3: calls through 016's facade midetor.Server.WFPWS_DataSource reach the data-server
    /// stand-in (started in-process on a free loopback port) and come back with data computed from
    /// the request. One class: the facade is static, so the tests run one after another.
    /// </summary>
    public class DataAccessTests : IDisposable
    {
        const string User = "admin";
        // A work table of the tests' own, in the data folder: notes of the calling user.
        const string NoteTable = @"--@select
SELECT Id, Title, Body, @AGT_TRAD AS Account FROM Note WHERE Owner=@WFPUSER AND (@Title IS NULL OR Title=@Title) ORDER BY Id;
--@insert
INSERT INTO Note (Owner, Title, Body) VALUES (@WFPUSER, @Title, @Body);
--@update
UPDATE Note SET Body=@Body WHERE Owner=@WFPUSER AND Title=@Title;
--@delete
DELETE FROM Note WHERE Owner=@WFPUSER AND Title=@Title;
--@out
SELECT n.Title, n.Body, s.Qty FROM Note n JOIN Stock s ON s.Title=n.Title WHERE n.Owner=@WFPUSER ORDER BY n.Title;
--@rs
SELECT Title, length(Body) AS Len, @Suffix AS Suffix FROM Note WHERE Owner=@WFPUSER AND Title=@Title;
";

        readonly string data = Repo.TempDir();
        readonly WFPServer.DataServer server;
        /// <summary>
        /// Two ports because the server listens for the web transport and for remoting; only the
        /// remoting test uses the second one.
        /// </summary>
        readonly int port = Repo.FreePort(), remotingPort = Repo.FreePort();

        public DataAccessTests()
        {
            Directory.CreateDirectory(Path.Combine(data, "worktables"));
            File.WriteAllText(Path.Combine(data, "worktables", "WT_TEST_NOTE.sql"), NoteTable);
            // An existing but empty script, so a work table that is found but has no select
            // section can be told apart from one that is absent.
            File.WriteAllText(Path.Combine(data, "worktables", "WT_TEST_EMPTY.sql"), "");
            server = new WFPServer.DataServer(data);
            server.Start(port, remotingPort);
            // Only Note is created here. The Stock table joined by the out section comes from the
            // DataSet uploaded in D1_SelectWithDataSetJoinsTheUploadedTable.
            Sql("CREATE TABLE Note (Id INTEGER PRIMARY KEY, Owner TEXT, Title TEXT, Body TEXT)");
            UseKeys("<SERVER_CODE_1>", "<SERVER_CODE_2>");
            // ParameterValuesKeepQuotesAndCommasAndTheAccountIsSent expects the @AGT_TRAD column
            // to read demo, the second quoted item of this switch.
            Facade.DBSwitch = "'AGT_TRAD.','demo'";
            Facade.Login_Usr = User;
            Facade.setServerUrl("127.0.0.1:" + port, 0);
        }

        public void Dispose()
        {
            server.Stop();
        }


        // The key set of 007's DataConnectionServerDAL.
        static void UseKeys(string code1, string code2)
        {
            // The two codes are stored encrypted. LogInRefusesAWrongUserOrKey swaps the second one
            // to show the server refuses a mismatch; the next test's constructor sets these keys
            // again.
            Facade.encryptcode1 = encryptMeg.Encrypt(code1, "<ENCRYPT_KEY>");
            Facade.encryptcode2 = encryptMeg.Encrypt(code2, "<ENCRYPT_KEY>");
            Facade.EncKey1 = "<ENC_KEY_1>";
            Facade.EncKey2 = "<ENC_KEY_2>";
            Facade.EncKey3 = "<ENC_KEY_3>";
        }

        void Sql(string sql)
        {
            // Each statement opens its own connection on the data folder the server uses, and the
            // using blocks close it at once.
            using (var con = new WFPServer.Store(data).Open())
            using (var cmd = new System.Data.SQLite.SQLiteCommand(sql, con))
                cmd.ExecuteNonQuery();
        }

        static string P(string title, string body = null)
        {
            // Each parameter is [##] followed by a quoted name and a quoted value; P("a", "first")
            // gives [##]'Title','a'[##]'Body','first'. Body is left out when null, so select and
            // delete send only Title. Values are not escaped, which
            // ParameterValuesKeepQuotesAndCommasAndTheAccountIsSent checks.
            return string.Format("[##]'Title','{0}'", title) + (body == null ? "" : string.Format("[##]'Body','{0}'", body));
        }

        DataTable Notes(string title = null)
        {
            string err;
            // With no title an empty parameter string is sent, so @Title IS NULL holds and every
            // note of the user comes back.
            DataTable t = Facade.WTSelectDataTable("WT_TEST_NOTE", 0, title == null ? "" : P(title), User, out err);
            Assert.Equal("", err);
            return t;
        }

        [Fact]
        public void D1_WorkTableSelectInsertUpdateDelete()
        {
            string err;
            DataTable head = Facade.WTInsertDataTable("WT_TEST_NOTE", P("a", "first"), out err);
            Assert.Equal("", err);
            // The insert's result table reports the affected row count in its Changes column.
            Assert.Equal(1, head.Rows[0]["Changes"]);
            Facade.WTInsertDataTable("WT_TEST_NOTE", P("b", "second"), out err);
            Facade.WTUpdateDataTable("WT_TEST_NOTE", P("a", "changed"), out err);
            Assert.Equal("", err);

            DataTable a = Notes("a");
            Assert.Equal(new object[] { "a", "changed" }, new[] { a.Rows[0]["Title"], a.Rows[0]["Body"] });

            Facade.WTDeleteDataTable("WT_TEST_NOTE", P("a"), out err);
            Assert.Equal("", err);
            DataTable all = Notes();
            Assert.Equal(1, all.Rows.Count);
            Assert.Equal("second", all.Rows[0]["Body"]);
        }

        [Fact]
        public void D1_SelectWithDataSetJoinsTheUploadedTable()
        {
            string err;
            Facade.WTInsertDataTable("WT_TEST_NOTE", P("a", "x"), out err);
            Facade.WTInsertDataTable("WT_TEST_NOTE", P("b", "y"), out err);
            var up = new DataSet();
            DataTable stock = up.Tables.Add("Stock");
            stock.Columns.Add("Title");
            stock.Columns.Add("Qty", typeof(int));
            stock.Rows.Add("b", 7);

            // The uploaded set's Stock table has a row only for b, so the join yields one row. Its
            // Qty comes back as 7L because the database returns integers as Int64.
            DataSet ds = Facade.MIDETOR_SYS_ExeWTSelectSQLOut("WT_TEST_NOTE", 0, "", User, up, out err);

            Assert.Equal("", err);
            Assert.Equal(1, ds.Tables[1].Rows.Count);
            Assert.Equal(new object[] { "b", "y", 7L }, ds.Tables[1].Rows[0].ItemArray);
        }

        [Fact]
        public void D1_RemotingTransportReachesTheSameWorkTable()
        {
            string err;
            Facade.WTInsertDataTable("WT_TEST_NOTE", P("r", "over web"), out err);
            // The facade is static, so the finally block restores the web transport for the tests
            // that follow. Notes inside the try also goes over remoting.
            Facade.setServerUrl("tcp://127.0.0.1:" + remotingPort, 1);
            try
            {
                Facade.WTUpdateDataTable("WT_TEST_NOTE", P("r", "over remoting"), out err);
                Assert.Equal("", err);
                Assert.Equal("over remoting", Notes("r").Rows[0]["Body"]);
            }
            finally
            {
                Facade.setServerUrl("127.0.0.1:" + port, 0);
            }
        }

        [Fact]
        public void D2_UploadDownloadAndBlobRoundTrip()
        {
            string err;
            // The GUID makes the content differ on every run, and the non-ASCII text checks that
            // the bytes survive both ways.
            byte[] content = Encoding.UTF8.GetBytes("模板内容 " + Guid.NewGuid());

            string zipped = Facade.MIDETOR_SYS_Upload(DataCtrl.ZipByte(content), "tpl", "repx", out err);
            Assert.Equal("", err);
            // The returned name joins the given name and extension.
            Assert.Equal("tpl.repx", zipped);
            Assert.Equal(content, Facade.MIDETOR_SYS_Download(zipped, out err));
            string plain = Facade.MIDETOR_SYS_UploadNZ(content, "", "bin", out err);
            Assert.Equal(content, Facade.MIDETOR_SYS_DownloadNZ(plain, out err));
            // A missing file gives null without an error text.
            Assert.Null(Facade.MIDETOR_SYS_Download("missing.xls", out err));
            Assert.Equal("", err);

            Facade.MIDETOR_SYS_FileToDBStream(plain, "WFPSYS_File", "FileData", 42, User, out err);
            Assert.Equal("", err);
            string back = Facade.MIDETOR_SYS_DBStreamToFile("WFPSYS_File", "FileData", "copy.bin", 42, User, DataCtrl.ZipDataset(new DataSet()), out err);
            Assert.Equal("", err);
            Assert.Equal(content, Facade.MIDETOR_SYS_Download(back, out err));
        }

        [Fact]
        public void D3_BinarySqlCall()
        {
            string err;
            Facade.WTInsertDataTable("WT_TEST_NOTE", P("bin", "12345"), out err);
            var list = new ParaList();
            list.AddParameter("Title", "bin");
            list.AddParameter("Suffix", "-ok");

            // RunSqlType.rs runs the --@rs section; the body "12345" has length 5, returned as 5L.
            DataSet ds = Facade.MIDETOR_SYS_ExeWTSQL(RunSqlType.rs, "WT_TEST_NOTE", 0, list, User, out err);

            Assert.Equal("", err);
            Assert.Equal(new object[] { "bin", 5L, "-ok" }, ds.Tables[1].Rows[0].ItemArray);
        }

        [Fact]
        public void ParameterValuesKeepQuotesAndCommasAndTheAccountIsSent()
        {
            string err;
            // The body holds quotes, a comma and brackets, the same characters the parameter
            // string uses.
            Facade.WTInsertDataTable("WT_TEST_NOTE", P("q", "O'Neil, 'x'[y]"), out err);
            DataRow row = Notes("q").Rows[0];
            Assert.Equal("O'Neil, 'x'[y]", row["Body"]);
            Assert.Equal("demo", row["Account"]);
        }

        [Fact]
        public void UnknownOrEmptyWorkTableGivesAnError()
        {
            string err;
            Assert.Null(Facade.WTSelectDataSet("WT_NO_SUCH", 0, "", User, out err));
            Assert.Contains("工作表不存在", err);
            Assert.Null(Facade.WTSelectDataSet("WT_TEST_EMPTY", 0, "", User, out err));
            Assert.Contains("没有 select 语句", err);
        }

        static byte[] CheckUser(int port, string user, string password, string account)
        {
            // Calls the web service directly, bypassing the facade, with the facade's encrypted
            // codes and the password encrypted under EncKey3. It returns a zipped DataSet.
            var proxy = new WFPCSBase.localhost.WFPWS_DataSource { Url = "http://127.0.0.1:" + port + "/WFPWS_DataSource.asmx" };
            return proxy.MIDETOR_SYS_CheckUser(user, Facade.encryptcode1, Facade.encryptcode2,
                encryptMeg.Encrypt(password, Facade.EncKey3), account, "");
        }

        [Fact]
        public void LogInRefusesAWrongUserOrKey()
        {
            DataTable user = DataCtrl.UnzipDataset(CheckUser(port, "admin", "admin123", "demo")).Tables["User"];
            Assert.Equal("'AGT_TRAD.','demo'", user.Rows[0]["DBSwitch"]);

            // An unknown user makes the service call throw, and its message carries the server's
            // error.
            var refused = Assert.ThrowsAny<Exception>(() => CheckUser(port, "nobody", "admin123", "demo"));
            Assert.Contains("用户名或密码错误", refused.Message);
            UseKeys("<SERVER_CODE_1>", "<OTHER_CODE>");
            refused = Assert.ThrowsAny<Exception>(() => CheckUser(port, "admin", "admin123", "demo"));
            Assert.Contains("密钥错误", refused.Message);
        }
    }
}
