/*
 * Downloads files over HTTP to a local path, checks for installed assemblies and files, and runs
 * console commands. ComponentFile carries the pieces that DownloadFile joins: url plus name forms
 * the request address, and localurl plus name forms the output path. PrerequisitesHelper holds no
 * state, so its methods can be called in any order. DownloadFile and Cmd block the caller until
 * the transfer or the shell finishes.
 */
using System;
using System.Net;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.Security.Principal;

namespace TALVENO.Helper
{
    /// <summary>
    /// 组件下载信息模型
    /// </summary>
    public class ComponentFile
    {
        private string _name;
        /// <summary>
        /// Appended to both url and localurl by plain string concatenation, so those values must
        /// already end with any path separator that should come before it.
        /// </summary>
        public string name
        {
            get {return _name;}
            set
            {
                if (_name == value)
                    return;
                _name = value;
            }
        }

        private string _url;
        public string url
        {
            get { return _url; }
            set
            {
                if (_url == value)
                    return;
                _url = value;
            }
        }

        private bool _isreg;
        public bool isreg
        {
            get { return _isreg; }
            set
            {
                if (_isreg == value)
                    return;
                _isreg = value;
            }
        }

        private string _localurl;
        public string localurl
        {
            get { return _localurl; }
            set
            {
                if (_localurl == value)
                    return;
                _localurl = value;
            }
        }


        /// <summary>
        /// localurl defaults to empty, and then the download is written under the bare name,
        /// relative to the process's current directory.
        /// </summary>
        public ComponentFile(string name, string url, bool isreg = true, string localurl = "")
        {
            _name = name;
            _url = url;
            _isreg = isreg;
            _localurl = localurl;
        }
    }
    /// <summary>
    /// 下载服务器端安装环境组件
    /// </summary>
    public class PrerequisitesHelper
    {
        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="comfile">组件下载信息</param>
        /// <returns></returns>
        public string DownloadFile(ComponentFile comfile)
        {
            // Stays empty on success, so the caller tells success from failure by whether the
            // returned text is empty.
            string msg = "";
            try
            {
                //打开链接url
                HttpWebResponse myrp;
                HttpWebRequest mymerp;
                // Plain concatenation, so url has to end with the separator that should precede
                // name.
                mymerp = (HttpWebRequest)WebRequest.Create(comfile.url + comfile.name);
                // GetResponse throws a WebException on HTTP error statuses; the catch turns it
                // into the returned message.
                myrp = (HttpWebResponse)mymerp.GetResponse();

                long totalBytes = myrp.ContentLength;

                //读取文件内容,返回流Stream
                Stream st = myrp.GetResponseStream();
                //把流转化为文件
                Stream so = new FileStream(comfile.localurl + comfile.name, FileMode.Create);
                long totalDownloadedByte = 0;
                byte[] by = new byte[1024];
                // Copies in chunks of up to 1024 bytes until Read returns 0, which marks the end
                // of the response stream.
                int osize = st.Read(by, 0, by.Length);
                while (osize > 0)
                {
                    totalDownloadedByte = osize + totalDownloadedByte;
                    // Pumps the Windows Forms message queue between chunks, so a caller on the UI
                    // thread keeps its window responsive during a long download.
                    System.Windows.Forms.Application.DoEvents();
                    so.Write(by, 0, osize);
                    osize = st.Read(by, 0, by.Length);

                }
                //关闭打开的资源
                so.Close();
                st.Close();
            }

            catch (Exception er)
            {
                //显示异常的提示
                msg = er.Message;
            }
            return msg;
        }
        /// <summary>
        /// 查询本机是否存在程序集
        /// </summary>
        /// <param name="name">程序集名称</param>
        /// <returns></returns>
        public bool isexistsassembly(string name)
        {
            bool exists = true;
            try
            {
                // Any load failure, such as the assembly not being found, turns into false. A
                // successful probe leaves the assembly loaded in the process.
                Assembly oasm = Assembly.Load(name);
            }
            catch
            {
                exists = false;
            }
            return exists;
        }


        // 递归遍历文件夹（包括子目录）
        public bool ListFiles(FileSystemInfo info, string filename)
        {
            // Depth-first search that returns true as soon as any file at any depth has a name
            // containing filename as a case-sensitive substring. For example, "lib.dll" also
            // matches "lib.dll.bak", and an empty filename matches the first file found.
            bool exists = false;

            // A missing path, or a file passed instead of a directory, yields false rather than
            // throwing.
            if (!info.Exists)
                return exists;
            DirectoryInfo dirInfo = info as DirectoryInfo;
            if (dirInfo == null)
                // 不是目录
                return exists;

            FileSystemInfo[] files = dirInfo.GetFileSystemInfos();
            for (int i = 0; i < files.Length; i++)
            {
                FileInfo file = files[i] as FileInfo;
                if (file != null)
                {
                    if (file.Name.Contains(filename))
                    {
                        exists = true;
                        return exists;
                    }
                }
                // 对于子目录，进行递归调用
                else
                {
                    // Subdirectories recurse. A hit anywhere below ends the whole search, and a
                    // miss moves on to the next entry.
                    if (ListFiles(files[i], filename))
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// dos命令调用
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public string Cmd(string[] cmd)
        {
            // Feeds each string as a line typed into a hidden cmd.exe and returns everything the
            // shell wrote to standard output, which can include the shell's own banner and prompt
            // text.
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = "cmd.exe";
            // UseShellExecute must be false for the standard streams to be redirected.
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardInput = true;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.RedirectStandardError = true;
            p.StartInfo.CreateNoWindow = true;
            p.Start();


            p.StandardInput.AutoFlush = true;
            for (int i = 0; i < cmd.Length; i++)
            {
                p.StandardInput.WriteLine(cmd[i].ToString());
            }
            //获取cmd窗口的输出信息  
            p.StandardInput.WriteLine("exit");
            // ReadToEnd returns only once the shell quits, which the exit line written just before
            // makes happen. Reading before WaitForExit also keeps a full output pipe from stalling
            // the child.
            string cmdstr = p.StandardOutput.ReadToEnd();//cmdstr为要返回的信息   

            p.WaitForExit();//等待程序执行完退出进程   
            p.Close();
            return cmdstr;
        }
    }
}
