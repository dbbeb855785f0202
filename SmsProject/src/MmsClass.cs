/*
 * Uploads a zip archive and then saves an MMS record on the server that refers to it. UploadFile
 * reads the archive into memory, compresses it with DataCtrl.ZipByte and sends it as type "zip".
 * It stores the server's file name in the systFileName field. SaveMms calls UploadFile first,
 * builds a "[##]'name','value'" parameter string from UserInfo values, the caller's title and send
 * time, and that file name, and runs the server query WT_NOR_SMSSend_05. A non-empty errmsg from
 * either server call becomes an Exception for the caller.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace SmsProject
{
    public class MmsClass
    {
        public MmsClass()
        { }
        /// <summary>
        /// Holds the DataSet from the last SaveMms query; SaveMms reads OperaterId from it.
        /// </summary>
        DataSet temp = new DataSet();
        private string errmsg = "";
        private string systFileName = "";
        private string OperaterId = "";
        private string strParma = "";

        /// <summary>
        /// 上送文件
        /// </summary>
        public string UploadFile(string zipPath)
        {
            try
            {
                // Open requires the archive to exist; a missing path throws FileNotFoundException.
                FileStream fs = new FileStream(zipPath, FileMode.Open);
                // The buffer is sized to the file's whole length so the archive is read in one
                // call.
                byte[] file = new byte[fs.Length];
                BinaryReader rf = new BinaryReader(fs);
                rf.Read(file, 0, file.Length);
                fs.Close();
                // The file name returned by the server is kept in the field, which is how SaveMms
                // gets it.
                systFileName = midetor.Server.WFPWS_DataSource.MIDETOR_SYS_Upload(MIDETORPublic.DataCtrl.ZipByte(file), "", "zip",out errmsg);
                if (errmsg.Trim() != "")
                {
                    throw new Exception(errmsg.Trim());
                }
                return systFileName;
            }
            catch(Exception ce)
            {
                throw ce;
            }
        }
        /// <summary>
        /// 保存彩信信息。
        /// </summary>
        public string SaveMms(string title,string orderTime,string zipPath)
        {
            try
            {
                // The return value is ignored; SaveMms reads systFileName, which this call has
                // just set.
                UploadFile(zipPath);
                OperaterId = "";
                strParma = "";
                // Each pair is appended as [##]'name','value' with quotes doubled, so a title A'B
                // gives [##]'Title','A''B'.
                strParma += string.Format("[##]'dbname','{0}'", QuoteValue(UserInfo.DBName));
                strParma += string.Format("[##]'userid','{0}'", QuoteValue(UserInfo.MIDETORUser));
                strParma += string.Format("[##]'TempName','{0}'", QuoteValue(UserInfo.TempName));
                strParma += string.Format("[##]'Title','{0}'", QuoteValue(title));
                strParma += string.Format("[##]'FileName','{0}'", QuoteValue(systFileName));
                strParma += string.Format("[##]'ModuleName','{0}'", QuoteValue(UserInfo.ModeName));
                strParma += string.Format("[##]'OrderTime','{0}'", QuoteValue(orderTime));
                temp=midetor.Server.WFPWS_DataSource.MIDETOR_SYS_ExeWTSelectSQL("WT_NOR_SMSSend_05",0,strParma,UserInfo.MIDETORUser,out errmsg);
                if (errmsg.Trim() != "")
                {
                    throw new Exception(errmsg.Trim());
                }
                // The id comes from the first row of the second table. A blank value returns the
                // "" set above, and a result without that table or row throws to the caller.
                if (temp.Tables[1].Rows[0]["OperaterId"].ToString().Trim() != "")
                {
                    OperaterId = temp.Tables[1].Rows[0]["OperaterId"].ToString().Trim();
                }
                return OperaterId;
            }

            catch (Exception ce)
            {
                throw ce;
            }
        }

        /// <summary>
        /// Returns "" for null, otherwise the text with each ' doubled, so O'Neil becomes O''Neil.
        /// </summary>
        private static string QuoteValue(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }
    }
}
