using MIDETORPublic;

namespace MIDETORFieldEncDic
{
    /// <summary>Encryption of one contact field (alipay account, e-mail, mobile …) of an order.</summary>
    public class FieldEncDic
    {
        /// <summary>The key the fields are encrypted with.</summary>
        public static string Key = "MIDETORFieldEncDic";

        /// <summary>The value encrypted; an empty value stays empty.</summary>
        public string EncryptionField(string value)
        {
            return string.IsNullOrEmpty(value) ? value : encryptMeg.Encrypt(value, Key);
        }
    }
}
