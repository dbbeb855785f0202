/*
 * Builds a small XML fragment reporting a platform result code and message. When the message text
 * appears inside the raw response, the value from GetnodeValue is used in its place.
 */
using System;
using System.Text;

namespace DortaRo.Common
{
    /// <summary>
    /// 拼装平台接口信息
    /// </summary>
    public class SetInterfaceMessage : DortaRo.ZendazoDataCheck
    {
        /// <summary>
        ///设置平台响应接口信息
        ///</summary> 
        ///<param name="errCode">错误码</param>
        ///<param name="errMessage">错误信息</param> 
        ///<param name="errResponse">接口响应</param> 
        public static string SetPlatInterfaceMessage(int errCode, string errMessage, string errResponse)
        {
            StringBuilder strMessage = new StringBuilder();
            //接口响应
            if (!string.IsNullOrEmpty(errCode.ToString()))
            {
                //返回值包含其他节点,截取
                if (errResponse.Contains(errMessage))
                {
                    // errResponse and errMessage are passed to GetnodeValue, and the result
                    // replaces errMessage in the output.
                    errMessage = GetnodeValue(errResponse, errMessage);
                }
                // The output has the shape
                // <platResponse><platCode>code</platCode><platMessage>message</platMessage></platResponse>.
                // The message is appended as is, with no XML escaping.
                strMessage.Append("<platResponse>");
                strMessage.Append("<platCode>");
                strMessage.Append(errCode);
                strMessage.Append("</platCode>");
                strMessage.Append("<platMessage>");
                strMessage.Append(errMessage);
                strMessage.Append("</platMessage>");
                strMessage.Append("</platResponse>");
            }
            return string.IsNullOrEmpty(strMessage.ToString()) ? errMessage : strMessage.ToString();
        }
    }
}
