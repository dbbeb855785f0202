/*
 * Uploads a local zip archive and records an email entry, and saves SMS templates, all through the
 * shared MIDETOR data source service. EmailClass.SaveEmail first calls UploadFile, which reads the
 * file, compresses its bytes with DataCtrl.ZipByte and stores the server file name in a field.
 * SaveEmail then builds a "[##]"-separated parameter string from UserInfo values and that file
 * name, runs the named command and returns the operator id. SmsClass assigns encryption settings
 * on the data source when it is constructed, and SaveTemplate sends the template fields and stores
 * the returned table in UserInfo.
 */
using System;
using System.Data;
using System.Windows.Forms;
using WFPCSBase;
using MIDETORPublic;


namespace SmsProject
{
  #region 邮件处理类

  public class EmailClass
  {
    private DataSet temp = new DataSet();
    /// <summary>
    /// Receives the service's error text through out parameters; any non-blank value after a call
    /// is turned into an exception.
    /// </summary>
    private string errmsg = "";
    /// <summary>
    /// Set by UploadFile and read by SaveEmail when it builds its parameters, so the upload has to
    /// run first.
    /// </summary>
    private string systFileName = ""; //返回值（服务器文件名）

    private string OperaterId = ""; //返回值（操作人代码）
    private string strParma = "";


    public EmailClass()
    {

    }

   /// <summary>
   /// 服务器端保存文件
   /// </summary>
   /// <param name="zipPath">文件物理路径</param>    
   /// <returns></returns>
    public string UploadFile(string zipPath)
    {
      try
      {

        // Open requires the archive to exist; a missing path throws FileNotFoundException.
        System.IO.FileStream s = new System.IO.FileStream(zipPath, System.IO.FileMode.Open);
        // The buffer is sized to the whole file, and the single Read call below fills it.
        byte[] fd = new byte[s.Length];
        System.IO.BinaryReader br = new System.IO.BinaryReader(s);
        br.Read(fd, 0, fd.Length);
        s.Close();

        // The bytes are compressed before upload and sent with the "zip" extension; the name the
        // server returns is kept for SaveEmail.
        systFileName = midetor.Server.WFPWS_DataSource.MIDETOR_SYS_Upload(DataCtrl.ZipByte(fd), "", "zip", out errmsg);
        if (errmsg.Trim() != "")
        {
          throw new Exception(errmsg.Trim());
        }

        return systFileName;
      }
      catch (Exception exp)
      {
        throw exp;
      }
    }

    /// <summary>
    /// 保存邮件信息至数据库
    /// </summary>
    public string SaveEmail(string title, string sendName, string orderTime, string zipPath, string fromAddress)
    {
      try
      {
        // The return value is not used here; the file name reaches the parameters through the
        // systFileName field.
        UploadFile(zipPath); //上传文件到服务器

        OperaterId = ""; //返回值（操作人代码）
        // Each pair is written as [##]'key','value'. Single quotes are removed from caller values
        // so they cannot end the quoted value early, and a null argument becomes an empty string.
        strParma = "";
        strParma += string.Format("[##]'dbname','{0}'", UserInfo.DBName);
        strParma += string.Format("[##]'userid','{0}'", UserInfo.MIDETORUser);
        strParma += string.Format("[##]'TempName','{0}'", UserInfo.TempName);
        strParma += string.Format("[##]'Title','{0}'", (title ?? "").Replace("'", ""));
        strParma += string.Format("[##]'SendName','{0}'", (sendName ?? "").Replace("'", ""));
        strParma += string.Format("[##]'FileName','{0}'", systFileName);
        strParma += string.Format("[##]'ModuleName','{0}'", UserInfo.ModeName);
        strParma += string.Format("[##]'OrderTime','{0}'", (orderTime ?? "").Replace("'", ""));
        strParma += string.Format("[##]'fromAddress','{0}'", (fromAddress ?? "").Replace("'", ""));

        temp = midetor.Server.WFPWS_DataSource.MIDETOR_SYS_ExeWTSelectSQL("WT_NOR_SMSSend_04", 0, strParma, UserInfo.MIDETORUser, out errmsg);
        if (errmsg.Trim() != "")
        {
          throw new Exception(errmsg.Trim());
        }
        // Takes the first row of the second result table, so the result must have at least two
        // tables and a row there. A blank id leaves the empty default.
        if (temp.Tables[1].Rows[0]["OperaterId"].ToString().Trim() != "")
        {
          OperaterId = temp.Tables[1].Rows[0]["OperaterId"].ToString().Trim();
        }
        return OperaterId;
      }
      catch (Exception exp)
      {
        throw exp;
      }
    }

  }
  #endregion

  #region 短信处理类

  public class SmsClass
  {
    private  string strParma = "";
    private  DataSet temp = null;
    private  string errmsg = "";

    /// <summary>
    /// SmsClass构造函数
    /// </summary>
    public SmsClass()
		{ 
            // These assignments go to the shared data source, so they affect every later service
            // call made through it.
            midetor.Server.WFPWS_DataSource.encryptcode1 = encryptMeg.Encrypt(@"ENCRYPT_CODE_1_PLACEHOLDER", "ENCRYPT_KEY_PLACEHOLDER");
            midetor.Server.WFPWS_DataSource.encryptcode2 = encryptMeg.Encrypt(@"ENCRYPT_CODE_2_PLACEHOLDER", "ENCRYPT_KEY_PLACEHOLDER");
            //加密算法的密匙
			midetor.Server.WFPWS_DataSource.EncKey1 = @"ENC_KEY_1_PLACEHOLDER";
			midetor.Server.WFPWS_DataSource.EncKey2 = @"ENC_KEY_2_PLACEHOLDER";
			midetor.Server.WFPWS_DataSource.EncKey3 = @"ENC_KEY_3_PLACEHOLDER";
            
		}
    #region 公共方法
    /// <summary>
    /// 短信模板修改 保存
    /// </summary>
    /// <param name="TemplateName"></param>
    /// <param name="TemplateText"></param>
    /// <param name="DefaultFlag"></param>
    /// <param name="Memo"></param>
    public void SaveTemplate(string TemplateName, string TemplateText, int DefaultFlag, string Memo)
    {
      try
      {
        strParma = "";
        strParma += string.Format("[##]'objid','{0}'", UserInfo.ModeModifyID);
        strParma += string.Format("[##]'dbname','{0}'", UserInfo.DBName);
        strParma += string.Format("[##]'userid','{0}'", UserInfo.MIDETORUser);
        strParma += string.Format("[##]'modename','{0}'", UserInfo.ModeName);
        // Unlike SaveEmail, these arguments are not null-guarded, so a null string throws on
        // Replace. DefaultFlag is written as a plain number.
        strParma += string.Format("[##]'TemplateName','{0}'", TemplateName.Replace("'", ""));
        strParma += string.Format("[##]'TemplateText','{0}'", TemplateText.Replace("'", ""));
        strParma += string.Format("[##]'DefaultFlag','{0}'", DefaultFlag);
        strParma += string.Format("[##]'Memo','{0}'", Memo.Replace("'", ""));

        temp = midetor.Server.WFPWS_DataSource.MIDETOR_SYS_ExeWTSelectSQL("WT_NOR_SMSSend_06", 0, strParma, UserInfo.MIDETORUser, out errmsg);
        if (errmsg.Trim() != "")
        {
          throw new Exception(errmsg.Trim());
        }
        // The second result table is stored in UserInfo, and then template information is loaded
        // through a new UserInfo instance.
        UserInfo.ModeTemplateSource = temp.Tables[1];
        UserInfo GetUserInfo = new UserInfo();
        GetUserInfo.GetTemplateInfo();
      }
      catch (Exception exp)
      {
        throw exp;
      }

    }
    #endregion
  }

  #endregion

}
