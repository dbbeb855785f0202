/*
 * Holds cookie settings for HTTP requests: a CookieContainer, a raw cookie string kept for outside
 * inspection, and two flags set by the constructor. It only stores these values, and none of them
 * is used inside the class.
 */
using System.Net;
using System.Windows.Forms;

namespace DortaRo.Common
{
    /// <summary>
    /// Cookie处理设置
    /// </summary>
    public class HttpCookie
    {
        private string setCookies;

        /// <summary>
        /// The argument order is the reverse of the assignment order below: the first argument is
        /// usedOnRequest, and the second is renew.
        /// </summary>
        public HttpCookie(bool usedOnRequest, bool renew) 
        {
            this.RenewOnRespone = renew;
            this.UsedOnRequest = usedOnRequest;
        }

        #region 临时保存的变量

        /// <summary>
        /// 用来保存外部查看cookie的变量
        /// </summary>
        public string SetCookies
        {
            get { return setCookies; }
            set { setCookies = value; }
        }

        /// <summary>
        /// Starts as null, and only the setter assigns a container.
        /// </summary>
        private CookieContainer cookies = null;
        /// <summary>
        /// cookie容器
        /// </summary>
        public CookieContainer CookieContainer
        {
            get { return cookies; }
            set { cookies = value; }
        }
        private bool usedOnRequest;

        public bool UsedOnRequest
        {
            get { return usedOnRequest; }
            set { usedOnRequest = value; }
        }
        private bool renew;

        public bool RenewOnRespone
        {
            get { return renew; }
            set { renew = value; }
        }
        #endregion
    }

}
