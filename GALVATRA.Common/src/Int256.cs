using System;
using System.Runtime.InteropServices;

namespace GALVATRA.Common
{
    /// <summary>
    /// 256 位整数，由四个 64 位部分组成（低位在前），Int512 的一半
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Int256
    {
        public ulong A;
        public ulong B;
        public ulong C;
        public ulong D;

        public byte[] GetBytes()
        {
            // 32 bytes with A first. Each part uses BitConverter order, which follows machine
            // endianness, so bytes round-trip only between same-endian machines.
            var result = new byte[64 / 8 * 4];
            Array.Copy(BitConverter.GetBytes(A), 0, result, 0, 64 / 8);
            Array.Copy(BitConverter.GetBytes(B), 0, result, 1 * 64 / 8, 64 / 8);
            Array.Copy(BitConverter.GetBytes(C), 0, result, 2 * 64 / 8, 64 / 8);
            Array.Copy(BitConverter.GetBytes(D), 0, result, 3 * 64 / 8, 64 / 8);
            return result;
        }

        public static Int256 ToInt256(byte[] buf, int startIndex)
        {
            Int256 result;
            // Needs 32 bytes from startIndex. ToUInt64 throws if fewer remain.
            result.A = BitConverter.ToUInt64(buf, startIndex);
            result.B = BitConverter.ToUInt64(buf, startIndex + 8);
            result.C = BitConverter.ToUInt64(buf, startIndex + 16);
            result.D = BitConverter.ToUInt64(buf, startIndex + 24);

            return result;
        }
    }
}
