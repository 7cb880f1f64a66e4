/*
 * Produces random tokens by drawing a cryptographically random number and hashing its decimal text
 * with SHA-512. GetSecurity chains GetRandomValue into HashEncoding. The hash is rendered as
 * decimal byte values, each followed by the letter O.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace GALVATRA.Common
{
    public class HashEncode
    { 
        /// <summary>
        /// encode
        /// </summary>
        /// <returns></returns>
        public HashEncode()
        { }

        /// <summary>
        /// 获取hash值
        /// </summary>
        /// <returns></returns>
        public static String GetSecurity()
        {
            String dsRandomValue = GetRandomValue();
            String Security = HashEncoding(dsRandomValue);
            return Security; 
        }

        /// <summary>
        /// 获取随机值
        /// </summary>
        /// <returns></returns>
        public static String GetRandomValue()
        {
            byte[] buffer = new byte[4];
            RandomNumberGenerator rng = RandomNumberGenerator.Create();
            rng.GetBytes(buffer);
            // The remainder of the 32-bit value modulo int.MaxValue - 1 lies between 0 and
            // 2147483645, and adding 1 gives a range of 1 to 2147483646. For example, a raw value
            // of 2147483646 maps to 0 and then to 1.
            String Security = ((int)(BitConverter.ToUInt32(buffer, 0) % (uint)(int.MaxValue - 1)) + 1).ToString(); 
            return Security; 
        }

        /// <summary>
        /// 得到一个sha512的Hash值
        /// </summary>
        /// <param name="Security"></param>
        /// <returns></returns>
        public static String HashEncoding(String Security)
        {
            byte[] tmpSource;
            byte[] tmpHash;
            //Create Byte array of password string

            System.Text.UnicodeEncoding encodeor = new System.Text.UnicodeEncoding();

            // UnicodeEncoding produces UTF-16 little-endian bytes, two per character.
            tmpSource = encodeor.GetBytes(Security); ;
            //'1  Compute hash based on tmpSource

            SHA512Managed shaM = new SHA512Managed(); tmpHash = shaM.ComputeHash(tmpSource);

            Security = ""; foreach (byte i in tmpHash)
            {
                // Every one of the 64 hash bytes is written in decimal and followed by "O", for
                // example bytes 7 and 255 give "7O255O". The total length therefore varies.
                Security = Security + ((int)i) + "O";
            } 
            return Security; 
        } 
    } 
}
