using System;

namespace MIDETORUtility
{
    /// <summary>
    /// 值转换
    /// </summary>
    public static class ConvertValue
    {
        /// <summary>
        /// "True"/"False" (any case) give their value; anything else gives defaultValue.
        /// </summary>
        public static bool ToBool(string value, bool defaultValue)
        {
            bool result;
            if (bool.TryParse(value, out result))
            {
                return result;
            }
            return defaultValue;
        }
    }
}
