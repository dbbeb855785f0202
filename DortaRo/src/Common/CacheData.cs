/*
 * Wraps HttpRuntime.Cache for storing and reading objects by key, and keeps a text file's contents
 * in that cache while watching the file for edits. UpdateConfigMessage resolves the file path,
 * reads the file into the cache under its name without extension, then attaches a
 * FileSystemWatcher whose Changed events reread it. Readers call GetCache with that bare name to
 * get the latest text.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Caching;
using System.IO;

namespace DortaRo.Common
{
    /// <summary>
    /// All members are static and share one cacheFile and one watcher field; a changed file is
    /// made the target again before it is reloaded.
    /// </summary>
    public class CacheData
    {
        #region 缓存数据
        /// <summary>
        /// Describes the file that SetCacheData reads; InitFilePath must fill it before
        /// SetCacheData runs, and each watcher event replaces it.
        /// </summary>
        static CacheFile cacheFile = null;
        /// <summary>
        /// 设置缓存
        /// </summary>
        /// <param name="cacheKey">缓存的Key值</param>
        /// <param name="objectData">缓存数据</param>
        public static void SetCache(string cacheKey, object objectData)
        {
            // Inserting with no expiry replaces any entry already stored under cacheKey.
            System.Web.Caching.Cache cache = HttpRuntime.Cache;
            cache.Insert(cacheKey, objectData);
        }



        /// <summary>
        /// 设置缓存
        /// </summary>
        /// <param name="cacheKey">缓存的Key值</param>
        /// <param name="objectData">缓存数据</param>
        /// <param name="overdueTime">缓存过期时间</param>
        public static void SetCache(string cacheKey, object objectData, DateTime overdueTime, TimeSpan timeSpan)
        {

            System.Web.Caching.Cache cache = HttpRuntime.Cache;

            //插入缓存，不设置缓存依赖
            cache.Insert(cacheKey, objectData, null, overdueTime, timeSpan);
        }

        /// <summary>
        /// 获取缓存
        /// </summary>
        /// <param name="cacheKey">缓存key</param>
        /// <returns>返回缓存对象</returns>
        public static object GetCache(string cacheKey)
        {
            System.Web.Caching.Cache cache = HttpRuntime.Cache;
            // Yields null when the key was never set or has expired.
            return cache[cacheKey];
        }
        #endregion

        #region 更新或监视文件
        /// <summary>
        /// Holds only the most recent watcher, since each UpdateConfigMessage call assigns a new
        /// one here.
        /// </summary>
        private static FileSystemWatcher watch;

        /// <summary>
        /// 更新缓存
        /// </summary>
        private static void SetCacheData()
        {
            try
            {
                if (File.Exists(cacheFile.fullPath))
                {
                    string content = string.Empty;
                    // FileShare.ReadWrite lets the read succeed while another process still has
                    // the file open for writing.
                    using (System.IO.FileStream fileStream = new System.IO.FileStream(cacheFile.fullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        int fileLeng = (int)fileStream.Length;
                        byte[] fileContent = new byte[fileLeng];
                        int count = fileStream.Read(fileContent, 0, fileContent.Length);
                        content = Encoding.UTF8.GetString(fileContent);
                    }
                    // The cache key is the bare file name, for example "errMsg" for errMsg.xml,
                    // kept for one day with no sliding expiry. A missing file leaves any earlier
                    // entry untouched.
                    SetCache(cacheFile.fileName, content, DateTime.Now.AddDays(1), System.TimeSpan.Zero);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged beside the file, so the previously cached text stays in
                // place.
                Log.WriteLogs("SetCacheData", "", "", ex.ToString() + ex.Source + ex.StackTrace + ex.TargetSite, cacheFile.fullPath + "\\SetCacheData_err", false);
            }
        }
        /// <summary>
        ///  更新配置文件至缓存
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="fileFormat"></param>
        public static void UpdateConfigMessage(string fileName, string fileFormat)
        {
            InitFilePath("", fileName, fileFormat);
            SetCacheData();
            watch = new FileSystemWatcher();
            // The filter is the full file name: fileName "errMsg" with fileFormat "xml" gives
            // "errMsg.xml".
            watch.Filter = fileName + "." + fileFormat;
            watch.Path = cacheFile.directoryPath;
            watch.Changed += new FileSystemEventHandler(OnFileChanged);
            watch.EnableRaisingEvents = true;
            watch.NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.CreationTime | NotifyFilters.DirectoryName | NotifyFilters.FileName | NotifyFilters.Size;
            // Because subdirectories are included, a file of the same name in a subfolder also
            // triggers a reload, and that file then becomes the cached source under the same key.
            watch.IncludeSubdirectories = true;
        }

        /// <summary>
        /// 更新配置文件至缓存
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="fileFormat"></param>
        public static void UpdateConfigMessage(string directoryPath, string fileName, string fileFormat)
        {
            // Works like the two-argument overload, but watches the given folder instead of the
            // default configErrMessage folder.
            InitFilePath(directoryPath, fileName, fileFormat);
            SetCacheData();
            watch = new FileSystemWatcher();
            watch.Filter = fileName + "." + fileFormat;
            watch.Path = cacheFile.directoryPath;
            watch.Changed += new FileSystemEventHandler(OnFileChanged);
            watch.EnableRaisingEvents = true;
            watch.NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.CreationTime | NotifyFilters.DirectoryName | NotifyFilters.FileName | NotifyFilters.Size;
            watch.IncludeSubdirectories = true;
        }

        /// <summary>
        /// 文件改变事件
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private static void OnFileChanged(object source, FileSystemEventArgs e)
        {
            //调用更新方法
            if (e.ChangeType == WatcherChangeTypes.Changed)
            {
                // The event path is split back into folder, name and extension. For example,
                // D:\app\cfg\errMsg.xml gives D:\app\cfg, errMsg and xml, so the same key is
                // refreshed.
                InitFilePath(Path.GetDirectoryName(e.FullPath), Path.GetFileNameWithoutExtension(e.FullPath), Path.GetExtension(e.FullPath).TrimStart('.'));
                SetCacheData();
            }
        }
        /// <summary>
        /// 初始化文件路径
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="fileFormat"></param>
        static void InitFilePath(string directoryPath, string fileName, string fileFormat)
        {
            cacheFile = new CacheFile();
            cacheFile.fileName = fileName;
            cacheFile.fileFormat = fileFormat;
            // A null or empty directoryPath falls back to config\configErrMessage under the
            // application base directory.
            cacheFile.directoryPath = !string.IsNullOrEmpty(directoryPath) ? directoryPath : AppDomain.CurrentDomain.BaseDirectory + "config\\configErrMessage";
            if (!System.IO.Directory.Exists(cacheFile.directoryPath))
            {
                Directory.CreateDirectory(cacheFile.directoryPath);
            }
            // Built by plain concatenation: folder D:\app\cfg, name errMsg and format xml give
            // D:\app\cfg\errMsg.xml.
            cacheFile.fullPath = cacheFile.directoryPath + "\\" + cacheFile.fileName + "." + cacheFile.fileFormat;
        }
        #endregion
    }
}
