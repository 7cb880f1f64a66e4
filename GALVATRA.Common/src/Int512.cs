/*
 * Holds a 512-bit value as two Int256 halves, low half first. GetBytes writes the halves in that
 * low-then-high order over 64 bytes, and ToInt512 reads them back in the same order, so one
 * reverses the other.
 */
using System.Runtime.InteropServices;
using System;

namespace GALVATRA.Common
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Int512
    {
        public static readonly int Size = (256 / 8 * 2); // byte 

        public Int256 Lo;
        public Int256 Hi;

        public byte[] GetBytes()
        {
            var result = new byte[256 / 8 * 2];
            Array.Copy(Lo.GetBytes(), 0, result, 0, 256 / 8);
            Array.Copy(Hi.GetBytes(), 0, result, 1 * 256 / 8, 256 / 8);
            return result;
        }

        public static Int512 ToInt512(byte[] buf, int startIndex)
        {
            Int512 result;
            result.Lo = Int256.ToInt256(buf, startIndex);
            // The high half is read 32 bytes after startIndex, matching where GetBytes writes it.
            result.Hi = Int256.ToInt256(buf, startIndex + 32);

            return result;
        }
    }
}
