/*
 * Encrypts text with DES into an uppercase hex string and reverses that, whatever the class name
 * says. Both methods derive an eight-character key in the same way and use it as both key and IV.
 * A string round-trips only when Encrypt and Decrypt get keys that share their first eight
 * characters.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace GALVATRA.Common
{
    /// <summary>
    /// MD5加密，加密方法使用DES算法.
    /// </summary>
    public class MD5
    {
        private static string DefaultKey { get { return GALVATRA.Config.SiteConfigs.GetConfig().Passwordkey; } }
        public static string Decrypt(string String, string Key)
        {
            // A null or short Key falls back to the configured Passwordkey. Only the first eight
            // characters count, so "abcdefgh123" and "abcdefghXYZ" act as the same key, and a
            // fallback shorter than eight throws in Substring.
            string key = (Key == null || Key.Length < 8 ? DefaultKey : Key).Substring(0, 8);
            string str2 = TypeCon.ToString(String);
            // Two hex digits make one byte; an odd trailing character is dropped, and a non-hex
            // pair throws FormatException.
            byte[] buffer = new byte[str2.Length / 2];
            for (int i = 0; i < (str2.Length / 2); i++)
            {
                int num2 = Convert.ToInt32(str2.Substring(i * 2, 2), 0x10);
                buffer[i] = (byte)num2;
            }
            DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
            provider.Key = Encoding.ASCII.GetBytes(key);
            provider.IV = Encoding.ASCII.GetBytes(key);
            MemoryStream stream = new MemoryStream();
            CryptoStream stream2 = new CryptoStream(stream, provider.CreateDecryptor(), CryptoStreamMode.Write);
            stream2.Write(buffer, 0, buffer.Length);
            // FlushFinalBlock strips the padding and can throw CryptographicException when the
            // final block does not check out, as with a wrong key.
            stream2.FlushFinalBlock();
            return Encoding.Default.GetString(stream.ToArray());
        }
        public static string Encrypt(string String, string Key)
        {
            string key = (Key == null || Key.Length < 8 ? DefaultKey : Key).Substring(0, 8);
            string s = TypeCon.ToString(String);
            DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
            // Encoding.Default is used here and in Decrypt, so text comes back intact only on a
            // machine with the same system code page.
            byte[] bytes = Encoding.Default.GetBytes(s);
            provider.Key = Encoding.ASCII.GetBytes(key);
            provider.IV = Encoding.ASCII.GetBytes(key);
            MemoryStream stream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(stream, provider.CreateEncryptor(), CryptoStreamMode.Write);
            cryptoStream.Write(bytes, 0, bytes.Length);
            cryptoStream.FlushFinalBlock();
            StringBuilder builder = new StringBuilder();
            foreach (byte num in stream.ToArray())
            {
                // Each byte becomes two uppercase hex digits; with padding to 8-byte blocks, a
                // 5-byte input gives 8 bytes, so 16 characters.
                builder.AppendFormat("{0:X2}", num);
            }
            return builder.ToString();
        }
    }
}
