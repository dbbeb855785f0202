namespace TALVENO
{
    /// <summary>
    /// POC相关的配置文件
    /// </summary>
    public class PocConfig
    {
        /// <summary>
        /// All state lives in static fields, so instances carry nothing of their own.
        /// </summary>
        public PocConfig()
        {
        }
        /// <summary>
        /// 是否有密码 
        /// </summary>
        public static bool _ispwd = false;

    }
}
