/*
 * Encrypts and decrypts UTF-8 text with DES, carrying the ciphertext as Base64. Both methods pick
 * the key the same way and use the same IV, so only a pair called with the same Key value
 * round-trips. Errors while the crypto stream is written or finished are caught, and the method
 * returns whatever output was produced.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;
/// <summary>
///DES64 的摘要说明
/// </summary>
namespace GALVATRA.Common
{
    public class DES
    {
        /// <summary>
        /// Fallback key, used when Key is null or shorter than eight characters.
        /// </summary>
        private static string DefaultKey = "KEY_HERE";
        /// <summary>
        /// Used as the IV by both methods, so Encrypt and Decrypt must share it.
        /// </summary>
        private static byte[] Keys = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };
        /// <summary> 
        /// DES解密. 
        /// </summary> 
        /// <param name="String">要解密的密文.  
        /// </param> 
        /// <param name="Key">密钥前八位. 
        /// </param> 
        /// <returns>已解密的字符串.</returns> 
        public static string Decrypt(string String, string Key)
        {
            // Only the first eight characters are kept. They must UTF-8 encode to exactly eight
            // bytes to form a DES key, or CreateDecryptor throws, outside the try.
            string _Key = ((((Key != null) && (Key.Length >= 8))) ? Key : DefaultKey).Substring(0, 8);
            string _String = TypeCon.ToString(String);
            Byte[] bytesKey = Encoding.UTF8.GetBytes(_Key);
            Byte[] bytesIV = Keys;
            // Input that is not valid Base64 throws here, before the try, so the caller sees the
            // exception.
            Byte[] inputByteArray = Convert.FromBase64String(_String);
            DESCryptoServiceProvider crypto = new DESCryptoServiceProvider();
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, crypto.CreateDecryptor(bytesKey, bytesIV), CryptoStreamMode.Write);
            // If padding or the key is wrong, the exception is swallowed and the result holds only
            // what was written so far, often an empty string.
            try
            {
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
            }
            catch
            {
            }
            return Encoding.UTF8.GetString(ms.ToArray());
        }

        /// <summary>
        /// DES加密.
        /// </summary>
        /// <param name="String">要加密的字符串.</param>
        /// <param name="Key">密钥.</param>
        /// <returns>已加密的密文.</returns>
        public static string Encrypt(string String, string Key)
        {
            string _Key = ((((Key != null) && (Key.Length >= 8))) ? Key : DefaultKey).Substring(0, 8);
            string _String = TypeCon.ToString(String);
            Byte[] bytesKey = Encoding.UTF8.GetBytes(_Key);
            Byte[] bytesIV = Keys;
            Byte[] inputByteArray = Encoding.UTF8.GetBytes(_String);
            DESCryptoServiceProvider crypto = new DESCryptoServiceProvider();
            MemoryStream ms = new MemoryStream();
            // The key and IV rules match Decrypt, so its Base64 output can be fed straight back
            // into Decrypt.
            CryptoStream cs = new CryptoStream(ms, crypto.CreateEncryptor(bytesKey, bytesIV), CryptoStreamMode.Write);
            try
            {
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
            }
            catch
            {
            }
            return Convert.ToBase64String(ms.ToArray());
        }
    }
}
