/*
 * Encrypts and decrypts strings with DES, RC2, Rijndael or any SymmetricAlgorithm passed in, and
 * exchanges the ciphertext as Base64. Both directions expand the text key to a legal size with
 * GetLegalKey and take the IV from the leading bytes of that same key, so only the key string and
 * the algorithm must match between Encrypting and Decrypting. The algorithm instance is kept, and
 * its Key and IV are reset on each call.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace GALVATRA.Common
{
    /// <summary>
    /// 对称式加解密
    /// </summary>
    public class SymmCrypto
    {
        public enum SymmProvEnum : int { DES, RC2, Rijndael };

        private SymmetricAlgorithm mobjCryptoService;        


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="NetSelected">加密算法</param>
        public SymmCrypto(SymmProvEnum NetSelected)
        {
            switch (NetSelected)
            {
                case SymmProvEnum.DES:
                    mobjCryptoService = new DESCryptoServiceProvider();
                    break;
                case SymmProvEnum.RC2:
                    mobjCryptoService = new RC2CryptoServiceProvider();
                    break;
                case SymmProvEnum.Rijndael:
                    mobjCryptoService = new RijndaelManaged();
                    break;
            }
        }

        //Overloaded
        /// <summary>
        /// Overloaded Constuctor
        /// </summary>
        /// <param name="ServiceProvider">服务提供者</param>
        public SymmCrypto(SymmetricAlgorithm ServiceProvider)
        {
            mobjCryptoService = ServiceProvider;
        }

        /// <summary>
        /// 解密，返回明文
        /// </summary>
        /// <param name="Source">解密字符串</param>
        /// <param name="Key">密钥，要求为8位，和加密密钥相同</param>
        /// <returns>返回解密后的字符串</returns>
        public string Decrypting(string Source, string Key)
        {
            byte[] bytIn = System.Convert.FromBase64String(Source);

            MemoryStream ms = new MemoryStream(bytIn, 0, bytIn.Length);

            byte[] tmp = GetLegalKey(Key);
            mobjCryptoService.Key = tmp;
            // The IV is the first BlockSize/8 key bytes, for example 8 for DES and 16 for
            // Rijndael's default 128-bit block.
            byte[] iv = new byte[mobjCryptoService.BlockSize / 8];
            Array.Copy(tmp, iv, iv.Length);
            mobjCryptoService.IV = iv;
            
            ICryptoTransform encrypto = mobjCryptoService.CreateDecryptor();

            CryptoStream cs = new CryptoStream(ms, encrypto, CryptoStreamMode.Read);

            StreamReader sr = new StreamReader(cs);

            // The plaintext bytes are decoded with StreamReader's default UTF-8 encoding.
            return sr.ReadToEnd();
        }

        /// <summary>
        /// 加密，返回密文
        /// </summary>
        /// <param name="Source">明文</param>
        /// <param name="Key">密钥，要求为8位</param>
        /// <returns></returns>
        public string Encrypting(string Source, string Key)
        {
            // Source is encoded as ASCII, so characters outside ASCII become '?' before
            // encryption.
            byte[] bytIn = Encoding.ASCII.GetBytes(Source);
            
            MemoryStream ms = new MemoryStream();

            byte[] tmp = GetLegalKey(Key);
            mobjCryptoService.Key = tmp;
            byte[] iv = new byte[mobjCryptoService.BlockSize / 8];
            Array.Copy(tmp, iv, iv.Length);
            mobjCryptoService.IV = iv;

            ICryptoTransform encrypto = mobjCryptoService.CreateEncryptor();

            CryptoStream cs = new CryptoStream(ms, encrypto, CryptoStreamMode.Write);

            cs.Write(bytIn, 0, bytIn.Length);
            // FlushFinalBlock pads and writes the last block; without it the tail of the
            // ciphertext would be missing.
            cs.FlushFinalBlock();
            //写入Byte数组
            byte[] getSource = ms.GetBuffer();

            //取得数据的结束位置
            int i = (int)ms.Length;

            return System.Convert.ToBase64String(getSource, 0, i);
        }

        /// <summary>
        /// Steps up from the smallest legal key size in SkipSize increments until the key fits or
        /// the maximum is reached, then pads the key with spaces to that many characters. For
        /// Rijndael (128 to 256 bits, step 64), a 20-character key is 160 bits, which rounds up to
        /// 192 bits, so it is padded to 24 characters; for DES (64 bits only), "abc" is padded to
        /// 8.
        /// </summary>
        private byte[] GetLegalKey(string Key)
        {
            string sTemp;
            if (mobjCryptoService.LegalKeySizes.Length > 0)
            {
                int moreSize = mobjCryptoService.LegalKeySizes[0].MinSize;
                // key sizes are in bits
                while (Key.Length * 8 > moreSize && moreSize < mobjCryptoService.LegalKeySizes[0].MaxSize)
                {
                    moreSize += mobjCryptoService.LegalKeySizes[0].SkipSize;
                }
                sTemp = Key.PadRight(moreSize / 8, ' ');
            }
            else
                sTemp = Key;
            //convert the secret key to byte array
            return ASCIIEncoding.UTF8.GetBytes(sTemp);
        }

    }

}
