/*
 * A form that fetches an access token on a background thread and shows progress in its message
 * box. The click handler reads both text boxes on the UI thread and passes them, with the five
 * constructor values, as one string array to a BackgroundWorker. worker_DoWork calls
 * JD_Oauth.GetAccessToken, reports the result, and on success calls VerifyCode_upload. All
 * messages pass through oauth_OnPostMsg, which moves the display update onto the UI thread.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using WFPCSBase;
using System.Security.Cryptography;

namespace bririTra
{
    public partial class JDOauth : Form
    {
        /// <summary>
        /// 应用key
        /// </summary>
        private string appkey;
        /// <summary>
        /// 应用密钥
        /// </summary>
        private string secrets;
        /// <summary>
        /// 店铺
        /// </summary>
        private string shopName;
        /// <summary>
        /// 用户名
        /// </summary>
        private string userName;
        /// <summary>
        /// 数据库开关
        /// </summary>
        private string dbSwitch;

        public JDOauth()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="appkey">appkey</param>
        /// <param name="secrets">secrets</param>
        /// <param name="shopName">店铺名称</param>
        /// <param name="UserName">账号</param>
        /// <param name="DB_Switch">数据库开关</param>
        public JDOauth(string appkey, string secrets, string shopName, string UserName, string DB_Switch)
            : this()
        {
            // With the parameterless constructor these fields stay null and go into the worker's
            // array as null.
            this.appkey = appkey;
            this.secrets = secrets;
            this.shopName = shopName;
            this.userName = UserName;
            this.dbSwitch = DB_Switch;
        }

        private void btn_GetToken_Click(object sender, EventArgs e)
        {
            //开启新的线程去获取
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            // Control text is read here rather than in the worker because the controls belong to
            // the UI thread. The array order must match the indexes worker_DoWork passes to
            // GetAccessToken and VerifyCode_upload.
            string[] paras = new string[] { appkey, secrets, txt_User.Text, txt_Pwd.Text, shopName, userName, dbSwitch };
            worker.RunWorkerAsync(paras);
        }

        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            string[] param = e.Argument as string[];
            JD_Oauth jdToken = new JD_Oauth();
            jdToken.OnPostMsg += new JD_Oauth.PostMsgEventHandler(oauth_OnPostMsg);
            // Captured before the token request in yyyy-MM-dd HH:mm:ss form and stored together
            // with the token.
            string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");//授权时间
            string access_token = jdToken.GetAccessToken(param[0], param[1], param[2], param[3], param[4], param[5], param[6]);
            // An empty reply or one containing "false" counts as failure; anything else is stored as
            // the token as it stands.
            if (string.IsNullOrEmpty(access_token) || access_token.Contains("false"))
            {
                oauth_OnPostMsg("获取AccessToken失败" + access_token);
            }
            else
            {
                oauth_OnPostMsg("AccessToken为:" + access_token);
                //更新token到数据库
                jdToken.VerifyCode_upload(param[4], access_token, time, param[5], param[6]);
            }
        }
        /// <summary>
        /// 自定义一个日志输出事件
        /// </summary>
        private void oauth_OnPostMsg(string msg)
        {
            // When called from the worker thread, Invoke runs this method again on the UI thread
            // and waits for it to finish. On the UI thread each message is appended after a CRLF,
            // so the first message follows an empty line.
            if (this.InvokeRequired)
            {

                JD_Oauth.PostMsgEventHandler d = new JD_Oauth.PostMsgEventHandler(oauth_OnPostMsg);
                this.Invoke(d, new object[] { msg });
            }
            else
            {
                this.rtxt_Msg.Text = rtxt_Msg.Text + "\r\n" + msg;
            }
        }
    }
}
