/*
 * Keeps per-user Excel templates on the server through midetor.Server.WFPWS_DataSource and opens
 * local copies. A user template is named 自定模版_{workname}_{UserName}_{template} and a shared one
 * {workname}_{template}.xls; with workname A, user u and template T these are 自定模版_A_u_T.xls and
 * A_T.xls. Upload sends a picked .xls file zipped. Edit and preview go through Btn_DownTemplate,
 * which writes the downloaded bytes to a file in the current directory and returns its name, then
 * start that file; preview first has the server fill the template from a query result. Errors are
 * shown to the user, not thrown.
 */
using System;

using TALVENO.Helper;
using DataSet = System.Data.DataSet;
using System.Windows.Forms;
using System.IO;
using System.Data;
using QualeNo.Server.DAL;
using MIDETORPublic;

namespace QualeNo.Server.BLL
{
    /// <summary>
    /// 发货单Excel
    /// </summary>
    public class SelectListByExcelPrintServerBLL
    {
        /// <summary>
        /// One DAL instance serves every SelectListTemplates call on this object, and its err is
        /// read after each call.
        /// </summary>
        SelectListByExcelPrintServerDAL sd = new SelectListByExcelPrintServerDAL();

        /// <summary>
        /// 上传模板
        /// </summary>
        public void Btn_UploadTemplate(string TemplateName, string workname, string UserName)
        {
            DialogResult Resoult = MessageBox.Show("是否更新覆盖服务器上的“" + TemplateName + "”模版吗？", "重新定义模版", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

            // Any answer other than Yes ends the upload before a file is picked.
            if (Resoult != DialogResult.Yes) return;

            string fileExt;
            OpenFileDialog ofd1 = new OpenFileDialog();
            ofd1.Filter = "电子表格文件(*.xls)|*.xls";
            fileExt = "xls";
            DialogResult result = ofd1.ShowDialog();
            if (result == DialogResult.OK)
            {

                //按照文件流方式读取文件
                FileStream FS = new FileStream(ofd1.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                // The whole file is read into a buffer sized from the stream length.
                // FileShare.ReadWrite allows reading a file that another program still has open
                // for writing.
                byte[] buffer = new byte[FS.Length];
                BinaryReader br = new BinaryReader(FS);
                br.Read(buffer, 0, buffer.Length);
                FS.Close();

                string strErr = "";

                // The server name carries no extension; the "xls" extension travels separately as
                // fileExt.
                string strfile = "自定模版_" + workname + "_" + UserName + "_" + TemplateName;
                string strLog = midetor.Server.WFPWS_DataSource.MIDETOR_SYS_Upload(
               DataCtrl.ZipByte(buffer), strfile, fileExt, out strErr);
                // When the error contains the HTTP header message, the same upload is tried once
                // more, and only the second result counts.
                if (strErr.Contains("未能识别 HTTP 头"))
                {
                    strLog = midetor.Server.WFPWS_DataSource.MIDETOR_SYS_Upload(
                   DataCtrl.ZipByte(buffer), strfile, fileExt, out strErr);
                }
                // Success is judged only by an empty strErr; strLog is not examined.
                if (!string.IsNullOrEmpty(strErr))
                {
                    MyHelper.ShowMessage("提示", strErr, "模板更新");
                }
                else
                    MyHelper.ShowMessage("提示", TemplateName + "模板更新成功。", "模板更新");
            }

        }

        /// <summary>
        /// 编辑模版
        /// </summary>
        public void Btn_EditTemplate(int FileID, string TemplateName, string workname, string UserName)
        {
            string fileName = "自定模版_" + workname + "_" + UserName + "_" + TemplateName + ".xls";


            // The full user-template name is passed as the server file name, so Btn_DownTemplate
            // tries that name first.
            string impPath = Btn_DownTemplate(fileName, FileID, TemplateName, workname, UserName);


            // An empty path from a failed download makes Process.Start throw, which ends in the
            // file-not-found message.
            try
            {
                System.Diagnostics.Process osCmd = new System.Diagnostics.Process();
                osCmd.StartInfo.FileName = impPath;
                osCmd.Start();
            }
            catch
            {
                MyHelper.ShowMessage("错误", "文件打开失败，文件不存在！", "错误");
            }
        }

        /// <summary>
        /// 预览模版
        /// </summary>
        public void Btn_PreviewTemplate(string Filename, int FileID, string TemplateName, string workname, string UserName, DataSet ds)
        {
            // The where text is sent to the server as it stands, together with the caller's data
            // set and the logged-in user.
            string where = "[##]'类型','1'";
            string strErr;
            DataSet DSTmp1 = midetor.Server.WFPWS_DataSource.MIDETOR_SYS_ExeWTSelectSQLOut("WT_USR_T0934_10", 0, where, ZendazoPublic.loginuser, ds, out strErr);
            // At least three tables are required, because tables 1 and 2 are renamed before the
            // data set goes back to the server.
            if (!string.IsNullOrEmpty(strErr) || DSTmp1 == null || DSTmp1.Tables.Count < 3)
            {
                MyHelper.ShowMessage("错误", "获取要打印的列表失败：" + strErr, "错误");
                return;
            }

            DSTmp1.Tables[1].TableName = "WT_USR_T0934_26";
            DSTmp1.Tables[2].TableName = "WT_USR_T0934_28";
            // The zipped query result goes to MIDETOR_SYS_DBStreamToFile for the WFPSYS_File
            // FileData record identified by Filename and FileID.
            midetor.Server.WFPWS_DataSource.MIDETOR_SYS_DBStreamToFile("WFPSYS_File",
            "FileData", Filename, FileID, UserName,
            DataCtrl.ZipDataset(DSTmp1), out strErr);
            if (!string.IsNullOrEmpty(strErr))
            {
                MyHelper.ShowMessage("错误", "最终生成Excel失败：" + strErr, "错误");
                return;
            }

            // The returned path is ignored and Filename itself is started, so preview relies on
            // the download being written under that exact name.
            Btn_DownTemplate(Filename, FileID, TemplateName, workname, UserName);
            try
            {
                System.Diagnostics.Process oJsCmd = new System.Diagnostics.Process();
                oJsCmd.StartInfo.FileName = Filename;
                oJsCmd.Start();
            }
            catch
            {
                MyHelper.ShowMessage("错误", "文件打开失败，文件不存在！", "错误");
            }
        }

        /// <summary>
        /// 下载Excel模板
        /// </summary>
        /// <param name="fliename">服务器上的文件名</param>
        /// <param name="FileID"></param>
        /// <param name="templateName"></param>
        /// <param name="workname"></param>
        /// <param name="UserName"></param>
        public string Btn_DownTemplate(string fliename, int FileID, string templateName, string workname, string UserName)
        {
            // Tries three sources in order: the given name (or the user-template name when
            // fliename is empty), then the shared template, then the user template again after
            // InitializationTemplate. Each success writes the bytes with FileMode.Create,
            // replacing any local file of that name, and returns the name written. A server error
            // message returns an empty string.
            byte[] buffer = null;

            string ExcelFileName = "自定模版_" + workname + "_" + UserName + "_" + templateName + ".xls";
            string ExcelFileName1 = workname + "_" + templateName + ".xls";
            string strErr = "";

            try
            {
                buffer = midetor.Server.WFPWS_DataSource.MIDETOR_SYS_Download(fliename.Equals("") ? ExcelFileName : fliename, out strErr);
                if (!string.IsNullOrEmpty(strErr))
                {
                    MyHelper.ShowMessage("错误", "模板下载失败：" + strErr, "错误");
                    return "";
                }
                // A write failure here is swallowed and falls through to the final empty return;
                // the shared template is not tried.
                if (buffer != null)
                {
                    try
                    {
                        FileStream FS = new FileStream(fliename.Equals("") ? ExcelFileName : fliename, FileMode.Create);
                        FS.Write(buffer, 0, buffer.Length);
                        FS.Close();
                        return fliename.Equals("") ? ExcelFileName : fliename;
                    }
                    catch { }
                }
                else
                {  //没有下载到专属模板时下载公共模板。
                    // Only a null buffer, not an error, moves the search on to the shared
                    // template.
                    try
                    {
                        buffer = midetor.Server.WFPWS_DataSource.MIDETOR_SYS_Download(ExcelFileName1, out strErr);
                        if (!string.IsNullOrEmpty(strErr))
                        {
                            MyHelper.ShowMessage("错误", "系统模板下载失败：" + strErr, "错误");
                            return "";
                        }
                        // A null shared buffer becomes a FileNotFoundException, so control reaches
                        // the catch that initialises the user template.
                        if (buffer != null)
                        {
                            FileStream FS = new FileStream(ExcelFileName1, FileMode.Create);
                            FS.Write(buffer, 0, buffer.Length);
                            FS.Close();
                        }
                        else
                            throw new FileNotFoundException(ExcelFileName1);
                        // This name is returned only after the shared file was written.
                        return ExcelFileName1;
                    }
                    catch
                    {
                        // Reached when the shared download throws or returns nothing, or its write throws.
                        try
                        {
                            //初始化
                            if (InitializationTemplate(FileID, templateName, workname, UserName))
                            {
                                // After initialisation the user-template name is downloaded again.
                                // ExcelFileName is returned even when the buffer is null and
                                // nothing was written, and any exception in this block leads to
                                // the final empty return.
                                buffer = midetor.Server.WFPWS_DataSource.MIDETOR_SYS_Download(ExcelFileName, out strErr);
                                if (!strErr.Equals(""))
                                {
                                    MyHelper.ShowMessage("错误", "模板下载失败：" + strErr, "错误");
                                    return "";
                                }
                                if (buffer != null)
                                {
                                    FileStream FS = new FileStream(ExcelFileName, FileMode.Create);
                                    FS.Write(buffer, 0, buffer.Length);
                                    FS.Close();
                                }
                                return ExcelFileName;
                            }
                        }
                        catch { }
                    }
                }

            }
            catch (Exception ex)
            {
                // Only exceptions outside the inner try blocks, such as one from the first
                // download, reach this message.
                MyHelper.ShowMessage("错误", "Excel生成失败：当前文档正在被使用！\r\n" + ex.Message, "错误");
                return "";
            }
            // Reached when a write in the first branch fails, when initialisation returns false,
            // or when the last fallback throws.
            return "";
        }

        /// <summary>
        /// 模板初始化。
        /// 1.可能会出现服务器端该模板已经被删除；
        /// 2.文件服务器未能成功和应用服务器通讯等两个原因
        /// </summary>
        /// <returns></returns>
        public bool InitializationTemplate(int FileID, string templateName, string workname, string UserName)
        {
            // Matches the user-template name that Btn_DownTemplate downloads after this call.
            string fileName = "自定模版_" + workname + "_" + UserName + "_" + templateName + ".xls";
            string strErr = "";
            try
            {
                // An empty DataSet is zipped and sent for this file and FileID; success means only
                // that the server reported no error text.
                DataSet Data = new DataSet();

                midetor.Server.WFPWS_DataSource.MIDETOR_SYS_DBStreamToFile("WFPSYS_File",
                "FileData", fileName, FileID, UserName,
                DataCtrl.ZipDataset(Data), out strErr);
                if (!string.IsNullOrEmpty(strErr))
                {
                    MyHelper.ShowMessage("错误", "模板初始化失败：\r\n" + strErr, "错误");
                    return false;
                }
                return true;

            }
            catch
            {
                // (char)10 is a line feed that splits the fixed message into two lines.
                System.Windows.Forms.MessageBox.Show(
                                      "Excel下载失败!" +
                                      ((char)10).ToString() +
                                      "可能原因:当前页面数据未正常显示,服务器权限配置不当,Excel模版。", "错误信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return false;
            }

        }


        public DataSet SelectListTemplates(ref string strErr)
        {
            DataSet ds = sd.SelectListTemplates("WT_USR_T0934_34");
            // strErr takes the DAL's err after every query.
            strErr = sd.err;
            return ds;

        }


    }


}
