/*
 * Base class reading two appSettings entries: the constructor sets IsVM from IsVmCon once, and
 * GetExecFunction rebuilds a name set from ExecFunction on each call.
 */
using System.Configuration;  
using System.Web;
using System.Collections.Generic;



namespace DortaRo.Interface
{
    public class OpenBaseClass 
    {
        /// <summary>是否虚拟机</summary>
        public bool IsVM = false;

        /// <summary>个性参数</summary>
        public Dictionary<string, string> worktable_parm = new Dictionary<string, string>();


        /// <summary>
        /// 构造函数
        /// </summary>
        public OpenBaseClass()
        {
            string vmpara = ConfigurationManager.AppSettings["IsVmCon"];
            if (!string.IsNullOrEmpty(vmpara))
            {
                // Convert.ToBoolean accepts only true/false text (any case), so other values throw
                // here and stop construction.
                IsVM = System.Convert.ToBoolean(vmpara);
            }
        }

        /// <summary>
        /// 获取交易处理方式
        /// </summary>
        public Dictionary<string, string> GetExecFunction()
        {
            Dictionary<string, string> ExecFunction = new Dictionary<string, string>();

            string vExecFunction = ConfigurationManager.AppSettings["ExecFunction"];

            string[] strArr = null;
            if (!string.IsNullOrEmpty(vExecFunction))
            {
                // "a;b;a" yields keys a and b with empty values; the dictionary serves as a lookup
                // set, and an empty setting yields an empty one.
                strArr = vExecFunction.Split(';');
                for (int i = 0; i < strArr.Length; i++)
                {
                    if (!ExecFunction.ContainsKey(strArr[i].ToString()))
                    {
                        ExecFunction.Add(strArr[i].ToString(), "");
                    }
                }
            }
            return ExecFunction;
        }
    }
}
