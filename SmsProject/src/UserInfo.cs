/*
 * Loads one user's SMS settings, balance and message templates from remote work-table queries into
 * static fields that the rest of the program reads, and strips risky blocks from HTML. The
 * two-argument constructor builds a quoted parameter string, runs the named work table, then calls
 * GetSmsData. GetSmsData runs WT_NOR_SMSSend_01, fills the statics from result tables 1 to 6, and
 * calls GetTemplateInfo, which trims the template table in place to the current mode. DBName and
 * MIDETORUser must be set first, because every parameter string lowercases both. The statics are
 * shared, so the most recent load is what all readers see.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using MIDETORPublic;
using System.Text.RegularExpressions;

namespace SmsProject
{
    public class UserInfo
    {
        public static string Vision = "DLL-V1.1.0.5";
        /// <summary>
        /// Must be non-null before any load, since ToLower is called on it in every parameter
        /// string.
        /// </summary>
        public static string DBName = "";
        /// <summary>
        /// Must be non-null before any load, since ToLower is called on it in every parameter
        /// string.
        /// </summary>
        public static string MIDETORUser = "";
        public static string MIDETORUserName = "";
        public static string MIDETORUserEmail = "";
        public static string TempName = "";
        public static string ModeName = "";
        public static DataTable ModeTemplateSource = null;
        /// <summary>
        /// Set together with ModeModifyID in GetTemplateInfo from the current mode's row with
        /// DefaultFlag=1; -1 means no such row has been found yet.
        /// </summary>
        public static int ModeDefaultID = -1;
        public static int ModeModifyID = -1;
        public static decimal SmsPrice = 0;
        public static decimal CustomerTotal = 0;
        public static decimal PhoneTotal = 0;
        public static decimal EmailTotal = 0;
        /// <summary>
        /// Holds the server Balance divided by 100, refreshed by both GetSmsData and GetSmsBalance.
        /// </summary>
        public static decimal SmsBalance = 0;
        public static int SmsLength = 66;
        public static decimal MmsLimit = 51200;
        /// <summary>
        /// Static fields initialise in textual order, so each path must stay below the one it is
        /// built from.
        /// </summary>
        public static string exePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
        public static string smsFilesPath = System.IO.Path.Combine(exePath, "SmsFiles");
        public static string emailHtmlPath = System.IO.Path.Combine(smsFilesPath, "EmailHtml");
        public static string emailDraftPath = System.IO.Path.Combine(emailHtmlPath, "EmailDraft.txt");
        public static string mmsInfoPath = System.IO.Path.Combine(smsFilesPath, "MmsInfo");
        public static string mmsDraftPath = System.IO.Path.Combine(mmsInfoPath, "MmsDraft.txt");
        public static string zipFilesPath = System.IO.Path.Combine(smsFilesPath, "ZipFiles");
        public static string imagesPath = System.IO.Path.Combine(smsFilesPath, "Images");
        /// <summary>
        /// Becomes 1 or 0 only when GetSmsData finds the current user's row.
        /// </summary>
        public static int SmsFlag = 0;
        /// <summary>
        /// HelpInfo and ShopInfo refer directly to tables 5 and 6 of the latest GetSmsData result.
        /// </summary>
        public static DataTable HelpInfo = null;
        public static DataTable ShopInfo = null;

        /// <summary>
        /// Scratch row array reused by every Select in this class; each step overwrites it.
        /// </summary>
        DataRow[] dr;
        DataRow drNew;
        MIDETORParameter midetorParma;
        private DataSet temp = new DataSet();
        private string errmsg = "";
        /// <summary>
        /// Filled by GetParma and read by ExecTableSQL; GetSmsData and GetSmsBalance rebuild it
        /// with only dbname and userid.
        /// </summary>
        private string strParma = "";

        #region  构造函数
        /// <summary>
        /// Assigns only the data-source encryption values and loads nothing; GetSmsData or
        /// GetSmsBalance can be called afterwards.
        /// </summary>
        public UserInfo()
        {
            try
            {
                //加密互相矛盾
                midetor.Server.WFPWS_DataSource.encryptcode1 = encryptMeg.Encrypt("<ENCRYPT_CODE_1>", "<ENCRYPT_PASSWORD>");
                midetor.Server.WFPWS_DataSource.encryptcode2 = encryptMeg.Encrypt("<ENCRYPT_CODE_2>", "<ENCRYPT_PASSWORD>");
                //加密解密
                midetor.Server.WFPWS_DataSource.EncKey1 = "<ENC_KEY_1>";
                midetor.Server.WFPWS_DataSource.EncKey2 = "<ENC_KEY_2>";
                midetor.Server.WFPWS_DataSource.EncKey3 = "<ENC_KEY_3>";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The order is required because ExecTableSQL sends the strParma that GetParma builds. An
        /// exception part way through leaves any statics already assigned in place.
        /// </summary>
        public UserInfo(string MIDETORWorkTableName, MIDETORParameter[] workTableParameters)
        {
            try
            {
                //加密互相矛盾
                midetor.Server.WFPWS_DataSource.encryptcode1 = encryptMeg.Encrypt("<ENCRYPT_CODE_1>", "<ENCRYPT_PASSWORD>");
                midetor.Server.WFPWS_DataSource.encryptcode2 = encryptMeg.Encrypt("<ENCRYPT_CODE_2>", "<ENCRYPT_PASSWORD>");
                //加密解密
                midetor.Server.WFPWS_DataSource.EncKey1 = "<ENC_KEY_1>";
                midetor.Server.WFPWS_DataSource.EncKey2 = "<ENC_KEY_2>";
                midetor.Server.WFPWS_DataSource.EncKey3 = "<ENC_KEY_3>";
                //获取参数
                GetParma(workTableParameters);
                //执行远程工作表
                ExecTableSQL(MIDETORWorkTableName);
                //获取短信基本信息
                GetSmsData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        private void GetParma(MIDETORParameter[] workTableParameters)
        {
            try
            {
                // Builds "[##]'name','value'" pairs, e.g. DBName "Shop", user "Admin" gives
                // "[##]'dbname','shop'[##]'userid','admin'". A null array throws at Length.
                strParma = "";
                // Only dbname and userid are lowercased; the values of extra parameters are
                // inserted exactly as given.
                strParma += string.Format("[##]'dbname','{0}'", DBName.ToLower());
                strParma += string.Format("[##]'userid','{0}'", MIDETORUser.ToLower());
                for (int i = 0; i < workTableParameters.Length; i++)
                {
                    midetorParma = workTableParameters[i];
                    strParma += string.Format("[##]'{0}','{1}'", midetorParma.Name, midetorParma.Value);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs the work table with the built parameters and the current user, and turns any
        /// non-blank error text into an exception carrying the trimmed text.
        /// </summary>
        private void ExecTableSQL(string MIDETORWorkTableName)
        {
            try
            {
                // The returned DataSet is not kept; only errmsg is checked.
                midetor.Server.WFPWS_DataSource.MIDETOR_SYS_ExeWTSelectSQL(MIDETORWorkTableName, 0, strParma, MIDETORUser, out errmsg);
                if (errmsg.Trim() != "")
                {
                    throw new Exception(errmsg.Trim());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 短信送审--取得短信相关数据。
        /// </summary>
        public void GetSmsData()
        {
            try
            {
                strParma = "";
                strParma += string.Format("[##]'dbname','{0}'", DBName.ToLower());
                strParma += string.Format("[##]'userid','{0}'", MIDETORUser.ToLower());
                // This is the same query as in GetSmsBalance. Table 0 is not read; tables 1 to 6
                // are used below.
                temp = midetor.Server.WFPWS_DataSource.MIDETOR_SYS_ExeWTSelectSQL("WT_NOR_SMSSend_01", 0, strParma, MIDETORUser, out errmsg);
                if (errmsg.Trim() != "")
                {
                    throw new Exception(errmsg.Trim());
                }
                // Tables[1] holds ParameterName/ValueText pairs. An empty table stops the load
                // here, before any static field is changed.
                if (temp.Tables[1].Rows.Count == 0)
                {
                    throw new Exception("请先选择数据！");
                }
                // Each of these parameters must exist. A missing one makes dr[0] throw, leaving
                // the statics already set in place.
                dr = temp.Tables[1].Select(string.Format("ParameterName='{0}'", "TempTableName"));
                TempName = dr[0]["ValueText"].ToString();
                dr = temp.Tables[1].Select(string.Format("ParameterName='{0}'", "ModeName"));
                ModeName = dr[0]["ValueText"].ToString();
                dr = temp.Tables[1].Select(string.Format("ParameterName='{0}'", "CustomerTotal"));
                // Counts are parsed as Int32 before being stored as decimal, so a fractional or
                // out-of-range value throws.
                CustomerTotal = Convert.ToInt32(dr[0]["ValueText"].ToString());
                dr = temp.Tables[1].Select(string.Format("ParameterName='{0}'", "PhoneTotal"));
                PhoneTotal = Convert.ToInt32(dr[0]["ValueText"].ToString());
                dr = temp.Tables[1].Select(string.Format("ParameterName='{0}'", "EmailTotal"));
                EmailTotal = Convert.ToInt32(dr[0]["ValueText"].ToString());
                //短信余额
                SmsBalance = Convert.ToDecimal(temp.Tables[2].Rows[0]["Balance"]) / 100;
                SmsPrice = Convert.ToDecimal(temp.Tables[2].Rows[0]["Price"]);
                //取得模式模板数据
                ModeTemplateSource = temp.Tables[3];
                //获取模式模板信息
                GetTemplateInfo();
                //用户信息
                dr = temp.Tables[4].Select(string.Format("Objname='{0}'", MIDETORUser.Replace("'", "''")));
                // With no matching user row, name, email and SmsFlag keep whatever values they
                // held before.
                if (dr.Length > 0)
                {
                    MIDETORUserName = dr[0]["Objjc"].ToString().Trim();
                    MIDETORUserEmail = dr[0]["Email"].ToString().Trim();
                    // Any non-blank SmsFlag value counts as 1.
                    if (dr[0]["SmsFlag"].ToString().Trim() != "")
                    {
                        SmsFlag = 1;
                    }
                    else
                    {
                        SmsFlag = 0;
                    }
                }
                HelpInfo = temp.Tables[5];
                ShopInfo = temp.Tables[6];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Refreshes only SmsBalance and SmsPrice. Any failure is caught and ignored, so the
        /// previous values remain, and no other static field is touched.
        /// </summary>
        public void GetSmsBalance()
        {
            try
            {
                strParma = "";
                strParma += string.Format("[##]'dbname','{0}'", DBName.ToLower());
                strParma += string.Format("[##]'userid','{0}'", MIDETORUser.ToLower());
                temp = midetor.Server.WFPWS_DataSource.MIDETOR_SYS_ExeWTSelectSQL("WT_NOR_SMSSend_01", 0, strParma, MIDETORUser, out errmsg);
                if (errmsg.Trim() != "")
                {
                    throw new Exception(errmsg.Trim());
                }
                //短信余额
                SmsBalance = Convert.ToDecimal(temp.Tables[2].Rows[0]["Balance"]) / 100;
                SmsPrice = Convert.ToDecimal(temp.Tables[2].Rows[0]["Price"]);
            }
            catch { }
        }

        #region 去除有风险的标记
        /// <summary>
        /// 去除有风险的标记
        /// </summary>
        public static string CheckStr(string html)
        {
            // [\s\S]+? is lazy. Each block is removed from its opening tag to the nearest closing
            // tag, so text between two separate blocks is kept. A null html throws.
            Regex regex1 = new Regex(@"<script[\s\S]+?</script *>", RegexOptions.IgnoreCase);
            Regex regex2 = new Regex(@"<style[\s\S]+?</style *>", RegexOptions.IgnoreCase);
            Regex regex3 = new Regex(@"<iframe[\s\S]+?</iframe *>", RegexOptions.IgnoreCase);
            Regex regex4 = new Regex(@"<frameset[\s\S]+?</frameset *>", RegexOptions.IgnoreCase);
            // Link tags have no closing tag, so a lazy match stops at the first '>'.
            Regex regex5 = new Regex(@"<link[\s\S]*?>", RegexOptions.IgnoreCase);
            html = regex1.Replace(html, ""); //过滤<script></script>标记
            html = regex2.Replace(html, ""); //过滤<style></style>标记
            html = regex3.Replace(html, ""); //过滤<iframe></iframe>标记
            html = regex4.Replace(html, "");//过滤<frameset></frameset>标记
            html = regex5.Replace(html, "");//过滤<LINK href="common.css" type="text/css" rel="stylesheet">标记
            // For example, "a<script>x</script>b<style>y</style>c" comes back as "abc". Other tags
            // and their attributes are left as they were.
            return html;
        }
        #endregion


        /// <summary>
        /// 获取模式模板信息
        /// </summary>
        public void GetTemplateInfo()
        {
            try
            {
                // Stays empty when the mode has no objid -1 row, and then both added rows carry
                // empty text.
                string modeText = "";
                //将所有自建标签过滤（要清除默认的，把默认模板的文本保存）
                dr = ModeTemplateSource.Select(string.Format("objid = -1 and ModeName = '{0}'", ModeName.Replace("'", "''")));
                if (dr.Length > 0)
                {
                    modeText = dr[0]["TemplateText"].ToString().Trim();
                }
                // This removes every objid -1 row, every row of another mode, and rows with a
                // blank name. Removing while looping is fine because Select returns a separate
                // array.
                dr = ModeTemplateSource.Select(string.Format("objid = -1 or ModeName <> '{0}'  or TemplateName='' ", ModeName.Replace("'", "''")));
                for (int i = 0; i < dr.Length; i++)
                {
                    ModeTemplateSource.Rows.Remove(dr[i]);
                }

                //新增 和 模版变量

                dr = ModeTemplateSource.Select("objid=-1");
                if (dr.Length <= 0)
                {
                    drNew = ModeTemplateSource.NewRow();
                    drNew["objid"] = -1;
                    // Dots are removed from DBName, for example "a.b" becomes "ab".
                    drNew["DBName"] = DBName.Replace(".", "");
                    drNew["ModeName"] = ModeName;
                    drNew["TemplateName"] = "模版变量";
                    drNew["TemplateText"] = modeText;
                    drNew["DefaultFlag"] = 0;
                    drNew["Memo"] = "";
                    drNew["ModeContent"] = modeText;
                    ModeTemplateSource.Rows.Add(drNew);
                }

                //新增
                dr = ModeTemplateSource.Select("objid=-2");
                if (dr.Length <= 0)
                {
                    drNew = ModeTemplateSource.NewRow();
                    drNew["objid"] = -2;
                    drNew["DBName"] = DBName.Replace(".", "");
                    drNew["ModeName"] = ModeName;
                    drNew["TemplateName"] = "新增模版";
                    drNew["TemplateText"] = modeText;
                    drNew["DefaultFlag"] = 0;
                    drNew["Memo"] = "";
                    drNew["ModeContent"] = modeText;
                    ModeTemplateSource.Rows.Add(drNew);
                }

                

                if (ModeTemplateSource != null)
                {
                    // If no default row exists, both IDs keep their previous values, starting at
                    // -1.
                    dr = ModeTemplateSource.Select(string.Format("ModeName='{0}' and DefaultFlag=1", ModeName.Replace("'", "''")));
                    if (dr.Length > 0)
                    {
                        // Both IDs take the objid of the first matching row, so after a load they
                        // start out equal.
                        ModeDefaultID = Convert.ToInt32(dr[0]["objid"]);
                        ModeModifyID = Convert.ToInt32(dr[0]["objid"]);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
