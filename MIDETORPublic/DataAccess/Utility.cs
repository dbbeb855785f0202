namespace MIDETORPublic
{
    public static partial class Utility
    {
        /// <summary>
        /// Error text of a data-server call: the message, then the object (work table, file) and
        /// the module that called.
        /// </summary>
        public static string SetError(string objname, string err, string module)
        {
            return string.Format("{0}\r\n对象:{1}\r\n模块:{2}", err, objname, module);
        }
    }
}
