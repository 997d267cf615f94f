using System;
using System.Security.Cryptography;
using System.Text;

namespace ZALDANONetWork
{
    /// <summary>
    /// AES-128, ECB, PKCS7, with the 16-character key's UTF-8 bytes; plain text is UTF-8, cipher text Base64.
    /// </summary>
    public static class AESUtil
    {
        public static string AesEncrypt(string text, string key)
        {
            if (string.IsNullOrEmpty(text)) return null;
            byte[] data = Encoding.UTF8.GetBytes(text);
            return Convert.ToBase64String(Transform(key, true, data));
        }

        /// <summary>
        /// Returns null for null or empty text and for text that is not cipher text for the key.
        /// </summary>
        public static string AesDecrypt(string text, string key)
        {
            if (string.IsNullOrEmpty(text)) return null;
            try
            {
                return Encoding.UTF8.GetString(Transform(key, false, Convert.FromBase64String(text)));
            }
            catch (FormatException) { return null; }
            catch (CryptographicException) { return null; }
        }

        private static byte[] Transform(string key, bool encrypt, byte[] data)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Encoding.UTF8.GetBytes(key);
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.PKCS7;
                using (ICryptoTransform t = encrypt ? aes.CreateEncryptor() : aes.CreateDecryptor())
                    return t.TransformFinalBlock(data, 0, data.Length);
            }
        }
    }
}
