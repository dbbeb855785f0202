/*
 * Works out the next waybill number from the previous one, following a per-courier rule chosen by
 * strType. The rule may increment a numeric body, recompute a check digit, or add a fixed step
 * chosen by the last digit. Any type not listed, including null, returns an empty string.
 */
namespace QualeNo
{
    using System;

    internal class CountExpressCode
    {
        /// <summary>
        /// Input that is too short makes Substring throw, and non-digit characters make Parse
        /// throw; neither is caught here.
        /// </summary>
        public static string GetNextExpressCode(string strPreCode, string strType)
        {
            string preHalf = "";
            string EStr = "";
            switch (strType)
            {
                case "EMS":
                    // The first two characters and the two at index 11 are kept. The old check
                    // digit at index 10 is dropped and recomputed.
                    preHalf = strPreCode.Substring(0, 2);
                    EStr = strPreCode.Substring(11, 2);
                    string codeStr = strPreCode.Substring(2, 8);
                    string nextCode = (int.Parse(codeStr) + 1).ToString().PadLeft(8, '0');
                    // Weights 8,6,4,2,3,5,9,7 go on the eight body digits; % binds before the
                    // subtraction, so val falls in 1..11. For example, body 12345678 becomes
                    // 12345679, the weighted sum is 211, 211 % 11 = 2, and the check digit is 11 -
                    // 2 = 9.
                    int val = 11 - (int.Parse(nextCode.Substring(0, 1)) * 8 + int.Parse(nextCode.Substring(1, 1)) * 6 + int.Parse(nextCode.Substring(2, 1)) * 4 + int.Parse(nextCode.Substring(3, 1)) * 2 + int.Parse(nextCode.Substring(4, 1)) * 3 + int.Parse(nextCode.Substring(5, 1)) * 5 + int.Parse(nextCode.Substring(6, 1)) * 9 + int.Parse(nextCode.Substring(7, 1)) * 7) % 11;
                    string endcodeNum = val.ToString();
                    // 11 maps to "5", and 10 keeps only its last character, "0".
                    endcodeNum = endcodeNum == "11" ? "5" : endcodeNum.Substring(endcodeNum.Length - 1, 1);
                    string endstr = preHalf + nextCode + endcodeNum + EStr;
                    System.Diagnostics.Debug.Print(endstr);
                    return endstr;
                case "普通":
                    // Only the last five characters are incremented and zero-padded, so "AB00099"
                    // becomes "AB00100". From 99999 the count grows to six digits.
                    preHalf = strPreCode.Substring(0, strPreCode.Length - 5);
                    string codeNum = strPreCode.Substring(preHalf.Length, 5);
                    codeNum = (int.Parse(codeNum) + 1).ToString().PadLeft(5, '0');
                    endstr = preHalf + codeNum;
                    return endstr;
                case "顺丰":
                    string FrontCode = strPreCode.Substring(0, 3);
                    // The result is the first 3 characters, the 8-digit body at index 3 plus one,
                    // and one new check digit.
                    string EndCode = (long.Parse(strPreCode.Substring(3, 8)) + 1).ToString().PadLeft(8, '0');
                    // These digits come from the previous code: indices 8 to 10 are the end of the
                    // old body and index 11 is its check digit.
                    int HFNum = int.Parse(strPreCode.Substring(8, 1));
                    int TNum = int.Parse(strPreCode.Substring(9, 1));
                    int CKNum = int.Parse(strPreCode.Substring(10, 1));
                    int JYMNum = int.Parse(strPreCode.Substring(11, 1));
                    // These two branches step the old check digit down by one and wrap 0 to 9. For
                    // example, "100123456783" has CK 8 and JYM 3, so the result is "100123456792".
                    if (CKNum != 9 && JYMNum != 0)
                    {
                        val = (JYMNum - 1) % 10;
                        return FrontCode + EndCode + val.ToString();
                    }
                    else if (CKNum != 9 && JYMNum == 0)
                    {
                        val = (JYMNum + 9) % 10;
                        return FrontCode + EndCode + val.ToString();
                    }
                    else if (CKNum == 9 && ("0,1,2,4,5,7,8").IndexOf(TNum.ToString()) >= 0)
                    {
                        val = (JYMNum + 10 - 4) % 10;
                        return FrontCode + EndCode + val.ToString();
                    }
                    else if (CKNum == 9 && ("3,6").IndexOf(TNum.ToString()) >= 0)
                    {
                        val = (JYMNum + 10 - 5) % 10;
                        return FrontCode + EndCode + val.ToString();
                    }
                    else if (HFNum % 2 == 1 && TNum == 9 && CKNum == 9)
                    {
                        val = (JYMNum + 10 - 7) % 10;
                        return FrontCode + EndCode + val.ToString();
                    }
                    else if (HFNum % 2 == 0 && TNum == 9 && CKNum == 9)
                    {
                        val = (JYMNum + 10 - 8) % 10;
                        return FrontCode + EndCode + val.ToString();
                    }
                    break;
                case "龙邦":
                    // A last digit of 6 adds 4, giving a number ending in 0; any other digit adds
                    // 11. For example, 1006 becomes 1010 and 1003 becomes 1014. Parsing to long
                    // drops leading zeros.
                    string LastCode_1 = strPreCode.Substring(strPreCode.Length - 1, 1);
                    string endcode_1;
                    if (LastCode_1 == "6")
                    {
                        endcode_1 = (long.Parse(strPreCode) + 4).ToString();
                    }
                    else
                    {
                        endcode_1 = (long.Parse(strPreCode) + 11).ToString();
                    }
                    return endcode_1;
                case "全一":
                    string LastCode_2 = strPreCode.Substring(strPreCode.Length - 1, 1);
                    string endcode_2;
                    if (LastCode_2 == "6")
                    {
                        endcode_2 = (long.Parse(strPreCode) + 4).ToString();
                    }
                    else
                    {
                        endcode_2 = (long.Parse(strPreCode) + 11).ToString();
                    }
                    return endcode_2;
                case "天天":
                    string endcode_3;

                    // A last digit of 0, 1 or 2 adds 17, any other digit adds 7: 1000 becomes 1017
                    // and 1005 becomes 1012.
                    long lnum = long.Parse(strPreCode) % 10;
                    if (lnum == 0 || lnum == 1 || lnum == 2)
                    {
                        endcode_3 = (long.Parse(strPreCode) + 17).ToString();
                    }
                    else
                    {
                        endcode_3 = (long.Parse(strPreCode) + 7).ToString();
                    }
                    return endcode_3;
                case "宅急送":
                    // The net step is +11 when the last digit is below 6, otherwise +4: 1005
                    // becomes 1016 and 1006 becomes 1010.
                    string endcode_4 = (long.Parse(strPreCode) + 10 + (long.Parse(strPreCode) % 10 < 6 ? 1 : -6)).ToString();
                    return endcode_4;
            }
            return "";
        }
    }
}
