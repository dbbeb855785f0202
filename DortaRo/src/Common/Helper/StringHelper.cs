/*
 * Cuts a string to a byte budget where characters with codes up to 255 count as one byte and all
 * other characters count as two. SubStringByByteLength is only a public entry point that forwards
 * to DataSubstring, which does the counting on the UTF-16 little-endian bytes.
 */
namespace DortaRo.Common.Helper
{
    using System.Text;
    /// <summary>
    /// 声明：该类为工具类，仅供使用
    /// 名称：获取字节长度
    /// </summary>
    public class StringHelper
    {
        /// <summary>
        /// 获取字节长度
        /// </summary>
        public static string SubStringByByteLength(string originalString, int byteLength)
        {
            return DataSubstring(originalString, byteLength);
        }

        /// <summary>
        /// 获取字节长度
        /// </summary>
        /// <param name="originalString"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        private static string DataSubstring(string originalString, int length)
        {
            // Null or empty input returns an empty string, not null.
            if (string.IsNullOrEmpty(originalString)) return string.Empty;
            byte[] bytes = Encoding.Unicode.GetBytes(originalString);
            int n = 0; //表示当前的字节数
            int i = 0; //要截取的字节数
            // In UTF-16 little-endian each character takes two bytes, low byte first, so byte i
            // belongs to character i/2; a zero or negative length skips the loop and yields an
            // empty string.
            for (; i < bytes.GetLength(0) && n < length; i++)
            {
                //偶数位置，如0、2、4等，为UCS2编码中两个字节的第一个字节
                if (i % 2 == 0)
                {
                    n++;      //在UCS2第一个字节时n加1
                }
                else
                {
                    //当UCS2编码的第二个字节大于0时，该UCS2字符为汉字，一个汉字算两个字节
                    if (bytes[i] > 0)
                    {
                        n++;
                    }
                    //如果UCS2编码的第二个字节等于0，该UCS2字符为字母或数字，则保留该字符
                }
                //i为要截取的字节数，下面的代码为取得要截取的字符串
            }
            // An odd i means the loop stopped just after the low byte of a character; a nonzero
            // high byte means that character is wide, so it is dropped; otherwise it is kept by
            // moving to the next pair. Example: "a中" with length 2 stops at i=3, the high byte of
            // 中 is nonzero, i becomes 2 and the result is "a".
            if (i % 2 == 1)
            {
                if (bytes[i] > 0)
                    i = i - 1;
                else i = i + 1;
            }
            return Encoding.Unicode.GetString(bytes, 0, i);
        }
    }
}
