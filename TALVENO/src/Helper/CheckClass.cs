using System.Text.RegularExpressions;

namespace TALVENO.Helper
{
    public class CheckClass
    {
        /// <summary>
        /// a.判断手机号码是否有效
        /// </summary>
        /// <param name="number">测试的字符串</param>
        public static bool IsPhoneNumber(string number)
        {
            // The pattern is anchored at both ends: "1", then 3, 5 or 8, then nine more digits,
            // e.g. "13812345678". Null input throws.
            Regex re = new Regex(@"^(1[358][0-9])\d{8}$");
            if (re.IsMatch(number))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 判断固定电话是否有效1
        /// </summary>
        /// <param name="source">测试的字符串</param>
        public static bool IsTel(string source)
        {
            // Anchored at both ends: 3–4 digits, an optional hyphen, then 6–8 digits, e.g.
            // "010-12345678". Null input throws.
            return Regex.IsMatch(source, @"^\d{3,4}-?\d{6,8}$", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// 判断地址是否有效
        /// </summary>
        /// <param name="AddressStr">测试的字符串</param>
        public static bool IsAddress(string AddressStr)
        {
            // Length is the only test: more than 10 characters passes. Null input throws.
            if (AddressStr.Length > 10)
                return true;
            else
                return false;
        }
    }
}
