/*
 * Builds a signed payment-request URL for a web payment gateway's direct-pay service. Each request
 * field is a property whose getter substitutes a default when the field is unset. Post checks the
 * required order fields, and on the first missing one it stores a message in err and returns an
 * empty string; otherwise it hands every property to CreatUrl. CreatUrl sorts the "name=value"
 * pairs with BubbleSort and joins them with "&". It appends Key and hashes the result with GetMD5
 * to form the sign, then writes the same pairs after GeteWay, with each value percent-encoded by
 * UrlEncodeValue. Fax_price is recomputed from Total_fee whenever it is read, and it feeds the
 * default Royalty_parameters.
 */
using System;
using System.Text;
using System.Collections;   // ArrayList
using System.ComponentModel;// Browsable
using System.Security.Cryptography; // MD5CryptoServiceProvider
namespace TALVENO.Helper
{
    /// <summary>
    /// One instance describes one order: set Out_trade_no, Subject, Quantity and Total_fee plus any
    /// overrides, call Post, and read err when it returns an empty string.
    /// </summary>
    public class AliPayHelper
    {
        #region 属性

        /// <summary>
        /// Every backing field stays null until assigned, and each getter swaps null for its
        /// default, so assigning null brings the default back.
        /// </summary>
        private string gateway;
        // 支付网关地址
        public string GeteWay
        {
            // The default ends with "?" so CreatUrl can append the first query pair straight after
            // it.
            get { return gateway == null ? "https://www.alipay.com/cooperate/gateway.do?" : this.gateway; }
            set { gateway = value; }
        }

        private string service;
        public string Service
        {
            get { return service == null ? "create_direct_pay_by_user" : this.service; }
            set { service = value; }
        }


        private string partner;
        // 支付中心颁发商户ID
        public string Partner
        {
            get { return partner == null ? "<ALIPAY_PARTNER_ID>" : this.partner; }
            set { partner = value; }
        }


        private string key;
        // 密钥
        [Browsable(true)]
        public string Key
        {
            get { return key == null ? "<ALIPAY_KEY>" : this.key; }
            set { key = value; }
        }


        private string sign_type;
        // 签名类型 例如:MD5
        [Browsable(true)]       // 打开的各种属性窗口都将显示该属性
        public string Sign_type
        {
            get { return sign_type == null ? "MD5" : this.sign_type; }
            set { sign_type = value; }
        }


        private string return_url;
        // 页面跳转同步通知页面路径 
        public string Return_url
        {
            get { return return_url == null ? "Alipay_Return.aspx" : this.return_url; }
            set { return_url = value; }
        }


        private string notify_url;
        // 服务器异步通知页面路径 
        public string Notify_url
        {
            get { return notify_url == null ? "Alipay_Notify.aspx" : this.notify_url; }
            set { notify_url = value; }
        }


        private string payment_type;
        // 支付类型
        public string Payment_type
        {
            get { return payment_type == null ? "1" : this.payment_type; }
            set { payment_type = value; }
        }


        private string out_trade_no;
        // 商户订单号
        public string Out_trade_no
        {
            // The empty default is what Post checks for, so an unset order number stops the
            // request; Subject and Quantity work the same way.
            get { return out_trade_no == null ? "" : this.out_trade_no; }
            set { out_trade_no = value; }
        }


        private string subject;
        // 商品名称 
        public string Subject
        {
            get { return subject == null ? "" : this.subject; }
            set { subject = value; }
        }


        private string body;
        // 商品描述 
        public string Body
        {
            get { return body == null ? "商品描述。。。" : this.body; }
            set { body = value; }
        }


        private string quantity;
        // 购买数量
        public string Quantity
        {
            get { return quantity == null ? "" : this.quantity; }
            set { quantity = value; }
        }


        private string total_fee;
        // 商品金额 
        public string Total_fee
        {
            // Post compares this text with "0" exactly, so only an unset or literal "0" amount is
            // rejected; any other text is signed and sent as is.
            get { return total_fee == null ? "0" : this.total_fee; }
            set { total_fee = value; }
        }


        private string show_url;
        // 商品展示地址 
        public string Show_url
        {
            get { return show_url == null ? "Alipay_show.aspx" : this.show_url; }
            set { show_url = value; }
        }


        private string seller_email;
        // 卖家支付宝帐户
        public string Seller_email
        {
            get { return seller_email == null ? "seller@shop.example" : this.seller_email; }
            set { seller_email = value; }
        }


        /// <summary>
        /// The getter recomputes this value from Total_fee on every read and stores the result in
        /// the field, so a value assigned through the setter is replaced on the next read.
        /// </summary>
        private double fax_price;
        // 费率，用来计算 卖家支付宝帐户显示手续费的
        public double Fax_price
        {
            get
            {
                // TryParse uses the current culture and leaves 0 for text that isn't a number,
                // which the floor below turns into 0.01.
                double.TryParse(Total_fee, out fax_price);
                // Example: Total_fee "250" gives 1.5, which is returned as 1.5; Total_fee "1"
                // gives 0.006, which is raised to 0.01 below.
                fax_price *= 0.006;    // 获取千分之6.因为它的计算规则是 商品的价格*挑费率=它的费率，最少结算为1分钱
                if (fax_price < 0.01)
                    fax_price = 0.01;   // 最少结算为1分钱
                // Rounding happens after the floor, so the result is never below 0.01; for
                // example, 0.01234 rounds to 0.01.
                fax_price = Math.Round(fax_price, 2); // 保留两位小数
                return fax_price;
            }
            set
            {
                fax_price = value;
            }
        }


        private string royalty_type;
        // 卖家支付宝帐户的手续费类型
        [Browsable(true)]
        public string Royalty_type
        {
            get { return royalty_type == null ? "10" : this.royalty_type; }
            set { royalty_type = value; }
        }


        private string royalty_parameters;
        // 卖家支付宝帐户的手续费
        public string Royalty_parameters
        {
            // When unset, this value is built on each read from three "^"-separated parts with
            // Fax_price in the middle, so it follows the current Total_fee; ToString formats the
            // number in the current culture.
            get { return royalty_parameters == null ? "fees@shop.example^" + Fax_price.ToString() + "^手续费" : this.royalty_parameters; }
            set { royalty_parameters = value; }
        }
        #endregion

        /// <summary>
        /// 被提交的时候
        /// </summary>
        /// <returns></returns>
        public string Post()
        {
            // The checks run in this order, and the first failure sets err and returns an empty
            // string; a successful call leaves err unchanged.
            if (Out_trade_no == "")
            {
                err = "订单编号传入错误，请设置Out_trade_no值";
                return "";
            }
            if (Subject == "")
            {
                err = "商品名称不能为空，请设置Subject值";
                return "";
            }
            if (Quantity == "")
            {
                err = "数量传入错误，请设置Quantity值";
                return "";
            }
            if (Total_fee == "0")
            {
                err = "订单总价传入错误，请设置Total_fee值";
                return "";
            }
            // Passing the getters rather than the fields means every unset value is sent as its
            // default.
            string str = CreatUrl(GeteWay, Service, Partner, Sign_type, Out_trade_no, Subject, Body, Payment_type, Total_fee, Show_url, Seller_email, Royalty_type, Royalty_parameters, Key, Return_url, Notify_url);
            return str;

        }


        // 获取MD5处理后的唯一字符串 的方法
        public static string GetMD5(string s)
        {
            MD5 KK = new MD5CryptoServiceProvider();
            // The text is hashed as GB2312 bytes, so Chinese text in Subject or Body is signed in
            // that encoding; the result is 32 lowercase hex characters.
            byte[] pwd = KK.ComputeHash(Encoding.GetEncoding("gb2312").GetBytes(s));
            StringBuilder entryPasswd = new StringBuilder(32);

            for (int i = 0; i < pwd.Length; i++)
            {
                // The "x" format drops leading zeros, so PadLeft keeps two digits per byte: 0x0A
                // gives "a", which is padded to "0a".
                entryPasswd.Append(pwd[i].ToString("x").PadLeft(2, '0'));
            }
            return entryPasswd.ToString();
        }


        //冒泡排序法——单向起泡:
        public static string[] BubbleSort(string[] r)
        {
            //两两比较相邻记录的关键码,如果反序则交换,直到没有反序的记录为止.
            for (int i = 0; i < r.Length; i++)    //进行r.Length趟比较
            {
                bool exchange = false;
                // Each pass walks from the end toward i, carrying the smallest remaining string
                // down to r[i]. A pass with no swap ends the sort. Example: {"c","a","b"} becomes
                // {"a","c","b"} on pass 0 and {"a","b","c"} on pass 1, and pass 2 swaps nothing.
                for (int j = r.Length - 2; j >= i; j--) //每趟中对前r.Length-1-i对数据进行比较
                {
                    // Ordinal comparison orders by character code, so uppercase letters sort
                    // before lowercase ones.
                    if (string.CompareOrdinal(r[j + 1], r[j]) < 0)
                    {
                        string temp = r[j + 1];
                        r[j + 1] = r[j];
                        r[j] = temp;
                        exchange = true;
                    }
                }
                if (!exchange)
                {
                    break;
                }
            }
            // The array is sorted in place, and the same instance is returned.
            return r;
        }


        // 拼凑获取一条URL地址
        public string CreatUrl(string gateway, string service, string partner, string sign_type, string out_trade_no, string subject, string body, string payment_type, string total_fee, string show_url, string seller_email, string royalty_type, string royalty_parameters, string key, string return_url, string notify_url)
        {
            int i;
            //把数组所有元素，按照“参数=参数值”的模式用“&”字符拼接成字符串
            string[] Sort = { "service=" + service, "partner=" + partner,
                "subject=" + subject, "body=" + body, "out_trade_no=" + out_trade_no,
                "total_fee=" + total_fee, "show_url=" + show_url, "payment_type=" + payment_type,
                "seller_email=" + seller_email, "royalty_type=" + royalty_type,
                "royalty_parameters=" + royalty_parameters, "notify_url=" + notify_url,
                "return_url=" + return_url };
            // Whole "name=value" strings are compared, but since no key here is a prefix of
            // another, this orders the pairs by key; the same order is used for both the signed
            // text and the URL.
            string[] Sort2 = BubbleSort(Sort);   //调用冒泡排序法
            StringBuilder sb = new StringBuilder();
            for (i = 0; i < Sort2.Length; i++)
            {
                // The last pair gets no "&", so Key follows the final value directly before
                // hashing.
                if (i == Sort2.Length - 1)
                {
                    sb.Append(Sort2[i]);    //把它放进缓冲区中
                }
                else
                {
                    sb.Append(Sort2[i] + "&");
                }
            }
            // 获取MD5处理后的字符串 
            sb.Append(key);     //把它放进缓冲区中

            // 调用MD5加密  
            string prestr = GetMD5(sb.ToString());

            //返回URL,      
            //拼接数组元素（按照“参数=参数值”的模式用“&”字符拼接成字符串）
            StringBuilder urlNews = new StringBuilder();     //把它放进缓冲区中
            // The sign covers the raw values, while the URL carries them percent-encoded; gateway
            // and sign_type are not part of the signed text.
            urlNews.Append(gateway);
            for (i = 0; i < Sort2.Length; i++)
            {
                int p = Sort2[i].IndexOf('=');
                // Splitting at the first "=" keeps any "=" inside a value as part of that value,
                // where it is encoded as %3D.
                urlNews.Append(Sort2[i].Substring(0, p + 1) + UrlEncodeValue(Sort2[i].Substring(p + 1)) + "&");
            }
            // The loop leaves a trailing "&", so sign and sign_type follow it directly as the last
            // two parameters.
            urlNews.Append("sign=" + prestr + "&sign_type=" + sign_type);
            return urlNews.ToString();
        }

        /// <summary>
        /// Holds the message from the last Post call that failed validation.
        /// </summary>
        public string err = "";

        // 对参数值进行URL编码（与签名使用相同的字符集）
        private static string UrlEncodeValue(string s)
        {
            StringBuilder sb = new StringBuilder();
            // Values are encoded as GB2312 bytes to match GetMD5, so one Chinese character becomes
            // two %XX groups.
            foreach (byte b in Encoding.GetEncoding("gb2312").GetBytes(s))
            {
                char c = (char)b;
                // Only ASCII letters, digits, "-", "_" and "." pass through unchanged. Every other
                // byte, including a space and any byte of 0x80 or above, becomes "%" plus two
                // uppercase hex digits, so "a b" gives "a%20b".
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.')
                    sb.Append(c);
                else
                    sb.Append('%').Append(b.ToString("X2"));
            }
            return sb.ToString();
        }
    }
}
