using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using midetor.classlibrary;
using DataSource = midetor.Server.WFPWS_DataSource;

namespace midetor
{
    /// <summary>
    /// Log-in: data server address, account (database), user and password, checked by the data
    /// server's MIDETOR_SYS_CheckUser. Only an accepted log-in sets the session that every module
    /// reads: the data-source facade and MIDETORConfig.
    /// </summary>
    public class frmLogin : Form
    {
        public TextBox txtServer = new TextBox();
        public TextBox txtAccount = new TextBox();
        public TextBox txtUser = new TextBox();
        public TextBox txtPassword = new TextBox();
        public Button btnOK = new Button();
        public Label lblMessage = new Label();

        public frmLogin()
        {
            Text = "登录";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(320, 200);
            txtServer.Text = "127.0.0.1:8090";
            txtPassword.UseSystemPasswordChar = true;
            string[] captions = { "服务器", "帐套", "用户名", "密码" };
            TextBox[] boxes = { txtServer, txtAccount, txtUser, txtPassword };
            for (int i = 0; i < boxes.Length; i++)
            {
                Controls.Add(new Label { Text = captions[i], Location = new Point(16, 19 + i * 30), AutoSize = true });
                boxes[i].SetBounds(90, 16 + i * 30, 210, 22);
                Controls.Add(boxes[i]);
            }
            lblMessage.SetBounds(16, 136, 290, 20);
            lblMessage.ForeColor = Color.Red;
            btnOK.Text = "登录";
            btnOK.SetBounds(120, 162, 80, 26);
            btnOK.Click += btnOK_Click;
            Controls.Add(lblMessage);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string err = Login(txtServer.Text.Trim(), txtAccount.Text.Trim(), txtUser.Text.Trim(), txtPassword.Text);
            lblMessage.Text = err;
            if (string.IsNullOrEmpty(err))
            {
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Checks the user with the data server and, when accepted, sets the session. Returns ""
        /// on success, else why the log-in was refused.
        /// </summary>
        public static string Login(string server, string account, string user, string password)
        {
            if (server == "" || account == "" || user == "" || password == "")
                return "请填写服务器、帐套、用户名和密码";
            // The key set the modules' data calls use (as 007's DataConnectionServerDAL sets them).
            DataSource.encryptcode1 = MIDETORPublic.encryptMeg.Encrypt("<SERVER_CODE_1>", "<ENCRYPT_KEY>");
            DataSource.encryptcode2 = MIDETORPublic.encryptMeg.Encrypt("<SERVER_CODE_2>", "<ENCRYPT_KEY>");
            DataSource.EncKey1 = "<ENC_KEY_1>";
            DataSource.EncKey2 = "<ENC_KEY_2>";
            DataSource.EncKey3 = "<ENC_KEY_3>";
            DataTable userRow;
            try
            {
                WFPCSBase.localhost.WFPWS_DataSource proxy = new WFPCSBase.localhost.WFPWS_DataSource();
                proxy.Url = new MIDETORDataSource.MIDETORWebservice { ServerUrl = server }.ServerUrl;
                byte[] reply = proxy.MIDETOR_SYS_CheckUser(user, DataSource.encryptcode1, DataSource.encryptcode2,
                    MIDETORPublic.encryptMeg.Encrypt(password, DataSource.EncKey3), account, "");
                userRow = MIDETORPublic.DataCtrl.UnzipDataset(reply).Tables["User"];
            }
            catch (Exception ex)
            {
                return "登录失败：" + ex.Message;
            }
            DataSource.setServerUrl(server, 0);
            DataSource.DBSwitch = userRow.Rows[0]["DBSwitch"].ToString();
            DataSource.Login_Usr = user;
            MIDETORConfig.Login_Usr = user;
            // The account database as the modules name it ("demo."): they cut the last character
            // to get the account ("demo"), or send it whole as the database prefix.
            MIDETORConfig.setDBname(account + ".");
            MIDETORConfig.WebServiceUrl = server;
            return "";
        }
    }
}
