/*
 * Holds the location of one cached file as four separately set strings; CacheData.InitFilePath
 * fills them and builds fullPath from the other three.
 */
namespace DortaRo.Common
{
    public class CacheFile
    {
        private string _fileName;
        /// <summary>
        /// 文件名称
        /// </summary>
        public string fileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }
        private string _directoryPath;
        /// <summary>
        /// 文件目录
        /// </summary>
        public string directoryPath
        {
            get { return _directoryPath; }
            set { _directoryPath = value; }
        }
        /// <summary>
        /// Not derived here; it keeps whatever was last assigned, so it can disagree with the other
        /// three if only they change.
        /// </summary>
        private string _fullPath;
        /// <summary>
        /// 完整路径
        /// </summary>
        public string fullPath
        {
            get { return _fullPath; }
            set { _fullPath = value; }
        }
        private string _fileFormat;
        /// <summary>
        /// 文件格式
        /// </summary>
        public string fileFormat
        {
            get { return _fileFormat; }
            set { _fileFormat = value; }
        }
    }
}
