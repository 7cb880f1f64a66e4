/*
 * Collects DES text encryption and decryption with hex-encoded ciphertext, plus several MD5 and
 * SHA1 digest helpers and a forms-authentication ticket wrapper. The DES overloads take the key
 * either as raw bytes or as a string cut with StringHelper.CutString. The two-argument overloads
 * pass the shared Keys array as the IV. Each DES method catches every exception and returns its
 * input unchanged, so the caller cannot tell a failure from a result. The digest helpers differ in
 * letter case, length and text encoding, so their outputs are not interchangeable.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Web.Security;
using System.IO;

namespace GALVATRA.Common
{
    /// <summary>
    /// DES加密算法的实现类
    /// 
    /// </summary>
    public static class DESEncrypt
    {
        #region
        /// <summary>
        /// Default IV for the two-argument Encrypt and Decrypt overloads.
        /// </summary>
        private static byte[] Keys = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };
        #endregion

        #region 加密
        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="Text"></param>
        /// <param name="sKey"></param>
        /// <param name="sIv"></param>
        /// <returns></returns>
        public static string Encrypt(string Text, byte[] sKey, byte[] sIv)
        {
            try
            {

                DESCryptoServiceProvider dsp = new DESCryptoServiceProvider();
                // Encoding.Default is the system ANSI code page, so Decrypt must run where the
                // same code page applies for non-ASCII text to come back intact.
                byte[] StrArr = System.Text.Encoding.Default.GetBytes(Text);
                // The DES Key and IV setters expect eight bytes each. A wrong length throws, and
                // the catch then returns Text as it was.
                dsp.Key = sKey;
                dsp.IV = sIv;
                MemoryStream memory = new MemoryStream();

                CryptoStream Encryptor = new CryptoStream(memory, dsp.CreateEncryptor(), CryptoStreamMode.Write);
                Encryptor.Write(StrArr, 0, StrArr.Length);
                Encryptor.FlushFinalBlock();
                System.Text.StringBuilder ret = new System.Text.StringBuilder();
                foreach (byte b in memory.ToArray())
                {
                    // Each cipher byte becomes two uppercase hex digits, for example 0x0A gives
                    // "0A". An 8-byte block therefore yields 16 characters.
                    ret.AppendFormat("{0:X2}", b);
                }

                return ret.ToString();
            }
            catch
            {
                // On any failure the plaintext itself is returned, so the result may be
                // unencrypted.
                return Text;
            } 
        }
        /// <summary>
        /// 加密函数
        /// </summary>
        /// <param name="encryptString">加密字符串</param>
        /// <param name="encryptKey">加密密钥</param>
        /// <returns></returns>
        public static string Encrypt(string encryptString, string encryptKey, byte[] encryptIV)
        {
            try
            {
                DESCryptoServiceProvider dsp = new DESCryptoServiceProvider();
                byte[] StrArr = System.Text.Encoding.Default.GetBytes(encryptString);
                encryptKey = StringHelper.CutString(encryptKey, 0, 8);
                // The cut key is ASCII-encoded, and it must give exactly eight bytes for the Key
                // setter or the catch returns encryptString unchanged.
                byte[] rgbKey = System.Text.Encoding.ASCII.GetBytes(encryptKey);

                dsp.Key = rgbKey;
                dsp.IV = encryptIV;
                MemoryStream memory = new MemoryStream();

                CryptoStream Encryptor = new CryptoStream(memory, dsp.CreateEncryptor(), CryptoStreamMode.Write);
                Encryptor.Write(StrArr, 0, StrArr.Length);
                Encryptor.FlushFinalBlock();
                System.Text.StringBuilder ret = new System.Text.StringBuilder();
                foreach (byte b in memory.ToArray())
                {
                    ret.AppendFormat("{0:X2}", b);
                }

                return ret.ToString();
            }
            catch
            {
                return encryptString;
            }
        }

        public static string Encrypt(string encryptString, string encryptKey)
        {
            // Uses the shared Keys array as the IV, matching the two-argument Decrypt.
            return Encrypt(encryptString, encryptKey, Keys);
        }
        #endregion

        #region 解密
        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="Text"></param>
        /// <param name="sKey"></param>
        /// <param name="sIv"></param>
        /// <returns></returns>
        public static string Decrypt(string Text, byte[] sKey, byte[] sIv)
        {
            try
            {

                DESCryptoServiceProvider dsp = new DESCryptoServiceProvider();
                // Parses the hex pairs back to bytes, for example "0A1B" gives {0x0A, 0x1B}. An
                // odd trailing character is ignored, and a non-hex pair throws into the catch.
                Int32 intLen = Text.Length / 2;
                byte[] bResult = new byte[intLen];
                Int32 i = 0;
                for (; i < intLen; i++)
                {
                    Int32 intVal = System.Convert.ToInt32(Text.Substring(i * 2, 2), 16);
                    bResult[i] = (byte)intVal;

                }
                dsp.Key = sKey;
                dsp.IV = sIv;
                MemoryStream memory = new MemoryStream();
                CryptoStream Decryptor = new CryptoStream(memory, dsp.CreateDecryptor(), CryptoStreamMode.Write);
                Decryptor.Write(bResult, 0, bResult.Length);
                // A wrong key, or a length that is not a multiple of eight bytes, fails here, and
                // Text is returned as given.
                Decryptor.FlushFinalBlock();
                // Decodes with Encoding.Default, matching the encoding Encrypt used for the
                // plaintext.
                return System.Text.Encoding.Default.GetString(memory.ToArray());
            }
            catch
            {
                return Text;
            } 
        }
        /// <summary>
        /// 解密函数
        /// </summary>
        /// <param name="decryptString">解密字符串</param>
        /// <param name="decryptKey">解密密钥</param>
        /// <returns></returns>
        public static string Decrypt(string decryptString, string decryptKey, byte[] encryptIV)
        {
            try
            {

                DESCryptoServiceProvider dsp = new DESCryptoServiceProvider();
                Int32 intLen = decryptString.Length / 2;
                byte[] bResult = new byte[intLen];
                Int32 i = 0;
                for (; i < intLen; i++)
                {
                    Int32 intVal = System.Convert.ToInt32(decryptString.Substring(i * 2, 2), 16);
                    bResult[i] = (byte)intVal;

                }
                // The key is cut and encoded only after hex parsing, the same way the string-key
                // Encrypt derives it, so both sides get identical key bytes.
                decryptKey = StringHelper.CutString(decryptKey, 0, 8);
                byte[] rgbKey = System.Text.Encoding.ASCII.GetBytes(decryptKey);

                dsp.Key = rgbKey;
                dsp.IV = encryptIV;
                MemoryStream memory = new MemoryStream();
                CryptoStream Decryptor = new CryptoStream(memory, dsp.CreateDecryptor(), CryptoStreamMode.Write);
                Decryptor.Write(bResult, 0, bResult.Length);
                Decryptor.FlushFinalBlock();
                return System.Text.Encoding.Default.GetString(memory.ToArray());
            }
            catch
            {
                return decryptString;
            }
        }

        public static string Decrypt(string decryptString, string decryptKey)
        {
            // Must be paired with the two-argument Encrypt, since both use Keys as the IV.
            return Decrypt(decryptString, decryptKey, Keys);
        }
        #endregion

        #region MD5加密
        /// <summary>
        /// 加密密码
        /// </summary>
        /// <param name="strPassword">明文</param>
        /// <param name="intFormat">0:SHA1 1:MD5</param>
        /// <returns></returns>
        public static string Encrypt(string strPassword, int intFormat)
        {
            // A value of 0 selects SHA1 and 1 selects MD5, both as lowercase hex. Any other value
            // returns an empty string.
            if (intFormat == 0)
            {
                return FormsAuthentication.HashPasswordForStoringInConfigFile(strPassword, "SHA1").ToLower();
            }
            else if (intFormat == 1)
            {
                return FormsAuthentication.HashPasswordForStoringInConfigFile(strPassword, "MD5").ToLower();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 加密密码
        /// </summary>
        /// <param name="strPassword">明文</param>
        /// <returns></returns>
        public static string Encrypt1(string strPassword)
        {
            // The text becomes the ticket name of a persistent ticket with a two-minute timeout.
            // The ticket records its issue time, so the output changes from call to call and
            // cannot be compared like a hash.
            FormsAuthenticationTicket authTicket = new FormsAuthenticationTicket(strPassword, true, 2);
            return FormsAuthentication.Encrypt(authTicket).ToString();
        }


        /// <summary>
        /// 返回Md5加密后的结果 从第start位开始，到last结束
        /// </summary>
        /// <param name="S"></param>
        /// <param name="start"></param>
        /// <param name="last"></param>
        /// <returns></returns>
        public static String GetHash(String S, int start, int last)
        {
            // last is passed as the length to Substring, not as an end index. For example, (s, 8,
            // 16) returns 16 characters starting at index 8. Bounds past 32 characters throw.
            return DESEncrypt.GetHash(S).Substring(start, last);
        }

        /// <summary>
        /// 返回加密结果
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static String GetHash(String s)
        {
            // Returns the MD5 digest as 32 uppercase hex characters.
            s = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(s.ToString(), "md5").ToString();
            return s;
        }

        /// <summary>
        /// 加密md5
        /// </summary>
        /// <param name="str"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string md5(string str, int code)
        {
            string strEncrypt = string.Empty;

            // 如果是16位则进行截取
            if (code == 16)
            {
                // Keeps the middle 16 of the 32 uppercase hex characters, indices 8 through 23. A
                // code other than 16 or 32 returns an empty string.
                strEncrypt = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(str, "MD5").Substring(8, 16);
            }

            // 如果是32位则直接返回
            if (code == 32)
            {

                strEncrypt = EncryptMD5(str);
            }

            return strEncrypt;
        }

        /// <summary>
        /// 用md5做加密 返回加密后的字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string EncryptMD5(string str)
        {

            return System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(str, "MD5");
        }

        /// <summary>
        /// 加密方法111
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string MD5(string str)
        {
            // Hashes Encoding.Default bytes and builds lowercase hex, so the result can differ in
            // case, and for non-ASCII text in value, from EncryptMD5.
            byte[] b = System.Text.Encoding.Default.GetBytes(str);
            b = new System.Security.Cryptography.MD5CryptoServiceProvider().ComputeHash(b);
            string ret = "";
            for (int i = 0; i < b.Length; i++)
                ret += b[i].ToString("x").PadLeft(2, '0');
            return ret;
        }
        #endregion

        #region SHA1加密方式
        /// <summary>函数功能: Sha1安全加密算法  
        ///SHA-1可以生成一个被称为消息摘要的160位（20字节）散列值。模拟源代码  
        /// </summary> 
        /// <param name="_StrTemp">输入要加密的字符串</param>  
        /// <returns>大写的40位Sha1加密密文</returns> 
        public static string _SHA1(string _StrTemp)
        {
            string EnCryptstr = string.Empty;
            // Null input yields an empty string rather than an exception. Otherwise the result is
            // 40 uppercase hex characters.
            if (_StrTemp != null)
            {
                EnCryptstr = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(_StrTemp, "SHA1").ToUpper();
            }
            return EnCryptstr;
        }

        #endregion
    }
}
