/*
 * Wraps one Taobao TOP API call. The properties hold the key, secret, method and log file name.
 * Dic builds the standard request parameters. body sends a parameter set through
 * TaobaoJsonRestClient.RetryApi and separates any error text from the reply. Set the properties
 * before calling body, because body reads the backing fields directly.
 */
using System;
using System.Collections.Generic;

namespace ElraTec
{
    internal class TaobaoApi
    {
        public string AppKey
        {
            get
            {
                return this._appKey;
            }
            set
            {
                this._appKey = value;
            }
        }

        public string Secrets
        {
            get
            {
                return this._secrets;
            }
            set
            {
                this._secrets = value;
            }
        }

        public string Method
        {
            get
            {
                return this._method;
            }
            set
            {
                this._method = value;
            }
        }

        public string MethodName
        {
            get
            {
                return this._methodName;
            }
            set
            {
                this._methodName = value;
            }
        }

        public string Filename
        {
            get
            {
                return this._filename;
            }
            set
            {
                this._filename = value;
            }
        }
        /// <summary>
        /// Retry count that body passes to RetryApi; all instances share it.
        /// </summary>
        static int retrymax = 5;
        /// <summary>
        /// Builds a new dictionary of common request parameters on each call. The session entry
        /// gets the appSecret argument, format is fixed to xml and v to 2.0, and timestamp is the
        /// local time when the call is made.
        /// </summary>
        public Dictionary<string, string> Dic(string appKey, string appSecret, string method)
        {
            return new Dictionary<string, string>
            {{
                "api_key",
                appKey
            },
            {
                "session",
                appSecret
            },
            {
                "format",
                "xml"
            },
            {
                "method",
                method
            },
            {
                "partner_id",
                "top-apitools"
            },
            {
                "timestamp",
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
            },
            {
                "v",
                "2.0"
            }
            };
        }

        /// <summary>
        /// Returns the raw response on every path. err stays empty unless Error.TryParseException
        /// reports non-empty error text or fails; in those cases err takes whatever text it
        /// produced.
        /// </summary>
        public string body(Dictionary<string, string> req_params, out string err)
        {
            err = "";
            string requestUrl = "";
            string errorInfo = "";
            string response = "";
            errorInfo = "";
            // _method is passed in the position that Trade's calls fill with an empty string, and
            // _methodName in the API method position; requestUrl is received but not used here.
            response = TaobaoJsonRestClient.RetryApi(req_params, this._method, this._methodName, TaobaoApi.retrymax, this._secrets, this._filename, null, null, out requestUrl);
            if (Error.TryParseException(response, out errorInfo))
            {
                if (!string.IsNullOrEmpty(errorInfo))
                {
                    err = errorInfo;
                }
                else
                {
                    return response;
                }
            }
            else
            {
                err = errorInfo;
            }
            return response;
        }

        private string _appKey = "";

        private string _secrets = "";

        private string _method = "";

        private string _methodName = "";

        private string _filename = "";
    }
}
