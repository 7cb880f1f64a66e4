using System;
using System.Runtime.InteropServices;

namespace GALVATRA.Common
{
    /// <summary>
    /// 1024 位整数，由两个 Int512 组成（低位在前），Int2048 的一半
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Int1024
    {
        public Int512 Lo;
        public Int512 Hi;

        public byte[] GetBytes()
        {
            // 128 bytes with Lo at offset 0 and Hi at 64, the same layout that ToInt1024 reads
            // back.
            var result = new byte[512 / 8 * 2];
            Array.Copy(Lo.GetBytes(), 0, result, 0, 512 / 8);
            Array.Copy(Hi.GetBytes(), 0, result, 1 * 512 / 8, 512 / 8);
            return result;
        }

        public static Int1024 ToInt1024(byte[] buf, int startIndex)
        {
            Int1024 result;
            result.Lo = Int512.ToInt512(buf, startIndex);
            // buf needs 128 bytes from startIndex.
            result.Hi = Int512.ToInt512(buf, startIndex + 64);

            return result;
        }
    }
}
