/*
 * Holds the settings and outcome of one task run as mutable string properties, each backed by a
 * private field with no validation, so any value, including null, is stored and returned
 * unchanged.
 */
namespace DortaRo.Common
{
  /// <summary>
  /// No constructor assigns anything, so every property is null until a caller sets it, and readers
  /// must allow for that.
  /// </summary>
  public  class RunInfo
    {
        private string  _TaskName;
                  
        public string TaskName
        {
            get { return _TaskName; }
            set { _TaskName = value; }
        }
        private string _ExecType;

        public string ExecType
        {
            get { return _ExecType; }
            set { _ExecType = value; }

        }
        private string _MethodName;

        public string MethodName
        {
            get { return _MethodName; }
            set { _MethodName = value; }

        }
        private string _serverUrl;

        public string serverUrl
        {
            get { return _serverUrl; }
            set { _serverUrl = value; }
        }
        private string _dbName;

        public string dbName
        {
            get { return _dbName; }
            set { _dbName = value; }
        }
        private string _opterName;

        public string opterName
        {
            get { return _opterName; }
            set { _opterName = value; }
        }
        private string _shopId;

        public string shopId
        {
            get { return _shopId; }
            set { _shopId = value; }
        }
        private string _platType;

        public string platType
        {
            get { return _platType; }
            set { _platType = value; }
        }
        /// <summary>
        /// Start and end times are strings, not DateTime, so their format and any duration math are
        /// left to the code that writes and reads them.
        /// </summary>
        private string _ExecStartTime;

        public string ExecStartTime
        {
            get { return _ExecStartTime; }
            set { _ExecStartTime = value; }
        }
        private string _ExecEndTime;

        public string ExecEndTime
        {
            get { return _ExecEndTime; }
            set { _ExecEndTime = value; }
        }
        private string _Path;

        /// <summary>
        /// Inside this class an unqualified Path resolves to this property, so System.IO.Path would
        /// have to be written fully qualified here.
        /// </summary>
        public string Path
        {
            get { return _Path; }
            set { _Path = value; }
        }
        //任务运行报错信息
        private string _ExecMsg;

        public string ExecMsg
        {
            get { return _ExecMsg; }
            set { _ExecMsg = value; }
        }
        //任务运行现实信息
        private string _ExecRunMsg;

        public string ExecRunMsg
        {
            get { return _ExecRunMsg; }
            set { _ExecRunMsg = value; }
        }

        /// <summary>
        /// Success is text rather than a bool, so the setter accepts any string, and what counts as
        /// success rests on values the callers agree on.
        /// </summary>
        private string _Success;

        public string Success
        {
            get { return _Success; }
            set { _Success = value; }
        }

        private string _runbatch;

        public string runbatch
        {
            get { return _runbatch; }
            set { _runbatch = value; }
        }
    }
}
