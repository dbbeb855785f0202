namespace MIDETORPublic
{
    /// <summary>Encrypted settings of the config files.</summary>
    public static class EncryptConf
    {
        /// <summary>A connection string encrypted (encryptMeg) with the key name; "" when it was not.</summary>
        public static string DecryptConnection(string keyName, string text)
        {
            return encryptMeg.Decrypt(text, keyName) ?? "";
        }
    }
}
