/*
 * Requests an OAuth access token with the password grant, turns the response into either a token
 * or a readable error message, and records the token with its expiry through a server update
 * command. GetAccessToken drives the flow: GetParams builds the query string and invokeAPI sends
 * it, while Md5Hex hashes the password first. PhpTimeToWinTime converts the returned timestamp,
 * and VerifyCode_upload stores the result. Progress and errors go out through the OnPostMsg event
 * rather than exceptions, so a caller with no subscriber sees only the returned string.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using DortaRo.Common;
using System.Net;
using System.Security.Cryptography;
using System.Collections;
using System.Web;
using System.Windows.Forms;
using midetor.classlibrary;

namespace bririTra
{
    class JD_Oauth
    {
        public delegate void PostMsgEventHandler(string msg);
        public event PostMsgEventHandler OnPostMsg;
        /// <summary>
        /// Raises OnPostMsg only when a handler is attached; with no subscriber the message is
        /// silently dropped.
        /// </summary>
        void PostMsg(string msg)
        {
            if (OnPostMsg != null)
                OnPostMsg(msg);
        }
        #region 获取授权码
        /// <summary>
        /// Returns the token text on success, "" when the key or secret is empty, and the literal
        /// "false" when the response holds no access_token key.
        /// </summary>
        public string GetAccessToken(string Appkey, string Appsecret, string jd_username, string password, string shopName, string UserName, string DB_Switch)
        {
            if (string.IsNullOrEmpty(Appkey) || string.IsNullOrEmpty(Appsecret))
            {
                PostMsg("请检查店铺API信息是否填写正确！");
                return "";
            }
            #region
            int s = 0;
            int count = 3;
            Dictionary<string, string> paramstt = new Dictionary<string, string>();

            paramstt.Add("grant_type", "password");
            paramstt.Add("client_id", Appkey);
            paramstt.Add("username", jd_username.Trim());
            // The password is sent as the lowercase MD5 hex of its trimmed text, never in plain
            // form.
            paramstt.Add("password", Md5Hex(password.Trim()));
            paramstt.Add("client_secret", Appsecret);
            string ret = invokeAPI((IDictionary<string, string>)paramstt, "");
            string access_token = "false";
            string time = "";
            string Msg = "";
            string isAcess = "false";
            // Retries at most three more times (four calls in all) while the body contains neither
            // "access_token" nor "code". An exception message from invokeAPI has neither, so
            // network failures are retried.
            while (!ret.Contains("access_token") && !ret.Contains("code") && s < count)
            {
                ret = invokeAPI((IDictionary<string, string>)paramstt, "");
                s++;
            }
            // Spaces are stripped before parsing, including any inside string values.
            ret = ret.Replace(" ", "");
            JSONObject RetObject = new JSONObject();
            RetObject = JSONConvert.DeserializeObject(ret);
            if (RetObject.ContainsKey("access_token"))
            {
                DateTime dt = new DateTime();
                foreach (KeyValuePair<string, object> var in RetObject)
                {
                    // Keys are matched by substring, so any key containing "time" is converted; if
                    // several match, the last one enumerated sets dt.
                    if (var.Key.Contains("access_token"))
                    {
                        access_token = var.Value.ToString();
                    }
                    if (var.Key.Contains("time"))
                    {
                        time = var.Value.ToString();
                        dt = Convert.ToDateTime(PhpTimeToWinTime(time));
                    }
                }
                // Expiry is one month after the returned time. If no time key was present, dt
                // stays DateTime.MinValue and the stored expiry is one month past that minimum.
                string endTime = dt.AddMonths(1).ToString("yyyy-MM-dd HH:mm:ss");
                isAcess = VerifyCode_upload(shopName, access_token, endTime, UserName, DB_Switch);


            }
            else
            {
                // These checks search the whole body text, so a "400" or "401" appearing anywhere
                // in it picks the branch, not only in a code field.
                if (ret.Contains("400"))//缺少参数
                {
                    Msg = "Error:" + GetErrorbyCode(ret) + "  请联系京东开发商!\n";
                }
                else if (ret.Contains("401"))
                {
                    Msg = "Error:" + GetErrorbyCode(ret) + "  请参照京东2.0操作文档正规流程从新获取商家的授权信息\n";
                }
                else
                {
                    Msg = "Error:" + GetErrorbyCode(ret) + "请检查API信息是否填写正确\n";
                }
                PostMsg(Msg);
            }
            #endregion
            // isAcess is only set on the success path, so on the error path this message is posted
            // after the error message as well.
            if (isAcess.Contains("false"))
            {
                PostMsg("写入签名失败！请联系示例软件技术支持！\n");
            }
            return access_token;
        }
        /// <summary>
        /// 根据错误码获取错误描述
        /// </summary>
        /// <param name="body">接口返回的内容</param>
        /// <returns>错误信息</returns>
        private string GetErrorbyCode(string body)
        {
            // Checks run in this order and the first substring found wins, so a body containing
            // both "101" and "401" reports the 101 text. Unmatched bodies fall through to Error.
            if (body.Contains("101")) return "这个应用不存在";
            if (body.Contains("102")) return "这个应用还没有上线";
            if (body.Contains("201")) return "您的IP服务受限，请联系客服解决";
            if (body.Contains("202")) return "请输入用户名";
            if (body.Contains("203")) return "用户名不存在";
            if (body.Contains("204")) return "请输入密码";
            if (body.Contains("205")) return "用户名与密码不匹配";
            if (body.Contains("206")) return "这个应用不存在";
            if (body.Contains("207")) return "登录失败超过6次，账户已被冻结2个小时";
            if (body.Contains("209")) return "未知异常，请联系管理员";
            if (body.Contains("301")) return "缺少responsetype参数 或者为空";
            if (body.Contains("302")) return "缺少clientId 参数 或者为空";
            if (body.Contains("303")) return "缺少redirectUri 参数 或者为空";
            if (body.Contains("304")) return "防止session伪造";
            if (body.Contains("305")) return "拼写的redirect_uri和注册应用的“回调页面URL”不一致";
            if (body.Contains("208")) return "容器检查登录用户不在应授权用户中";
            if (body.Contains("401")) return "没有此流程的认证权限";
            if (body.Contains("402")) return "错误的请求";
            if (body.Contains("403")) return "url不匹配";
            if (body.Contains("404")) return "错误客户端";
            if (body.Contains("405")) return "错误scope权限";
            return Error(body);
        }

        /// <summary>
        /// 这个框架统一返回json格式
        /// </summary>
        /// <returns></returns>
        private string Error(string body)
        {
            string str = "";

            try
            {
                body = body.Replace(" ", "");
                JSONObject RetObject = new JSONObject();
                RetObject = JSONConvert.DeserializeObject(body);
                foreach (KeyValuePair<string, object> var in RetObject)
                {
                    if (var.Key.Contains("code"))
                    {
                        str = "错误码：" + var.Value.ToString();
                    }
                    else if (var.Key.Contains("error_description"))
                    {
                        str = str + " 错误：" + var.Value.ToString();
                    }
                }
            }
            catch
            {

                // If the body isn't parseable JSON, the raw body is returned as the message.
                return body;

            }

            return str;

        }

        /// <summary>
        /// Returns "" on success and "false" on failure, storing the server error in
        /// MIDETORConfig.ErrorMsg; GetAccessToken tests for "false".
        /// </summary>
        public string VerifyCode_upload(string ShopName, string access_token, string endTime, string UserName, string DBSwitch)
        {
            string err;
            string msg = "";

            #region    //维护授权码信息
            // The update command code depends on DortaRo.SysInfo.Version being "2".
            string WTCode = "";
            //2.0
            if (DortaRo.SysInfo.Version == "2")
            {
                WTCode = "WT_USR_T0104_16";
            }
            else
            {
                WTCode = "WT_USR_A0225_06";
            }
            string sCmdCode = WTCode;


            int iApplyAdd = 0;

            // Fields are quoted name/value pairs joined by "[##]", with DBSwitch appended unquoted
            // as the last segment.
            string strReplaces = string.Format("'店铺名称','{0}'[##]'授权码','{1}'[##]'授权有效期','{2}'[##]{3}", ShopName, access_token, endTime, DBSwitch);

            System.Data.DataSet dsTrans = midetor.Server.WFPWS_DataSource.MIDETOR_SYS_ExeWTUpdateSQL(sCmdCode, iApplyAdd, strReplaces, UserName, out err);
            if (!string.IsNullOrEmpty(err))
            {
                MIDETORConfig.ErrorMsg = err;
                return "false";
            }
            #endregion
            return msg;
        }
        /// <summary>
        /// 时间转换
        /// </summary>
        /// <param name="times"></param>
        /// <returns></returns>
        public string PhpTimeToWinTime(string times)
        {
            string time;
            try
            {
                System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)); // 当地时区
                // Appending four zeros turns a millisecond timestamp into 100-ns ticks. For
                // example, "1000" becomes 10,000,000 ticks, which is one second after the
                // local-time epoch.
                long t = long.Parse(times + "0000"); //毫秒时间戳(13位)+（4个0）= .NET时间刻度（17位）
                System.TimeSpan toNow = new TimeSpan(t);
                System.DateTime targetDt = startTime.Add(toNow);
                time = targetDt.ToString();
            }
            catch
            {
                // Non-numeric input is returned unchanged, so the caller's Convert.ToDateTime must
                // parse it as a date string.
                time = times;
            }
            return time;
        }

        /// <summary>
        /// Any exception becomes the returned text, so callers always receive a string body and
        /// must inspect it rather than catch errors.
        /// </summary>
        public string invokeAPI(IDictionary<string, string> @params, string method)
        {
            try
            {
                string http = @"https://auth.360buy.com/oauth/token?" + GetParams(@params);
                // The GET the plug-ins' gateway calls use: the PlatformApiUrl setting points it elsewhere.
                return HttpRequestHelper.HttpRequestGet(http);
            }
            catch (Exception Ex)
            {
                return Ex.Message;
            }
        }
        public string Md5Hex(string str)
        {
            string ret;
            // Produces 32 lowercase hex characters: BitConverter gives "AB-CD-…", which becomes
            // "abcd…".
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] bytes = Encoding.GetEncoding("UTF-8").GetBytes(str);
            byte[] data = md5.ComputeHash(bytes);
            ret = BitConverter.ToString(data);
            ret = ret.Replace("-", "").ToLower();
            return ret;
        }
        /// <summary>
        /// 拼接参数
        /// </summary>
        /// <param name="params"></param>
        /// <returns></returns>
        public string GetParams(IDictionary<string, string> @params)
        {
            // Pairs follow the dictionary's key enumeration order. Only values are URL-encoded as
            // UTF-8; keys go in as they are.
            IEnumerator enumerator = @params.Keys.GetEnumerator();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; enumerator.MoveNext(); i++)
            {
                string key = (string)enumerator.Current;
                string val = HttpUtility.UrlEncode(@params[key], Encoding.UTF8);
                sb.Append(key).Append("=").Append(val);
                // '&' separates pairs but isn't added after the last one, and an empty dictionary
                // yields "".
                if (i != @params.Keys.Count - 1)
                    sb.Append("&");
            }
            return sb.ToString();
        }
        #endregion


    }
}
