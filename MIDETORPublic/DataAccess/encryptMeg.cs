using System;
using System.Security.Cryptography;
using System.Text;

namespace MIDETORPublic
{
    /// <summary>
    /// Text cipher for the strings sent to the data server (work-table name, parameters, user) and
    /// for the key codes. AES with a key derived from the key text, a random IV, and a short MAC so
    /// that the other end can tell a wrong key: Decrypt then returns null.
    /// </summary>
    public static class encryptMeg
    {
        public static string Encrypt(string text, string key)
        {
            if (text == null)
                return null;
            using (Aes aes = Aes.Create())
            {
                aes.Key = DeriveKey(key);
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(text);
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
                byte[] body = new byte[aes.IV.Length + cipher.Length];
                Buffer.BlockCopy(aes.IV, 0, body, 0, aes.IV.Length);
                Buffer.BlockCopy(cipher, 0, body, aes.IV.Length, cipher.Length);
                byte[] mac = Mac(aes.Key, body);
                byte[] all = new byte[body.Length + mac.Length];
                Buffer.BlockCopy(body, 0, all, 0, body.Length);
                Buffer.BlockCopy(mac, 0, all, body.Length, mac.Length);
                return Convert.ToBase64String(all);
            }
        }

        /// <summary>
        /// Reverses Encrypt. Returns null when the text was not made with this key.
        /// </summary>
        public static string Decrypt(string text, string key)
        {
            if (text == null)
                return null;
            byte[] all;
            try
            {
                all = Convert.FromBase64String(text);
            }
            catch (FormatException)
            {
                return null;
            }
            if (all.Length < 16 + 16 + 8)
                return null;
            byte[] k = DeriveKey(key);
            byte[] body = new byte[all.Length - 8];
            Buffer.BlockCopy(all, 0, body, 0, body.Length);
            byte[] mac = Mac(k, body);
            for (int i = 0; i < 8; i++)
            {
                if (mac[i] != all[body.Length + i])
                    return null;
            }
            using (Aes aes = Aes.Create())
            {
                aes.Key = k;
                byte[] iv = new byte[16];
                Buffer.BlockCopy(body, 0, iv, 0, 16);
                aes.IV = iv;
                byte[] plain = aes.CreateDecryptor().TransformFinalBlock(body, 16, body.Length - 16);
                return Encoding.UTF8.GetString(plain);
            }
        }

        private static byte[] DeriveKey(string key)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return sha.ComputeHash(Encoding.UTF8.GetBytes(key ?? ""));
            }
        }

        private static byte[] Mac(byte[] key, byte[] body)
        {
            using (HMACSHA256 h = new HMACSHA256(key))
            {
                byte[] full = h.ComputeHash(body);
                byte[] mac = new byte[8];
                Buffer.BlockCopy(full, 0, mac, 0, 8);
                return mac;
            }
        }
    }
}
