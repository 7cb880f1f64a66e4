/*
 * Represents a 2048-bit value as two Int1024 halves laid out back to back. It converts to and from
 * a 256-byte buffer, with Lo in the first 128 bytes and Hi in the next 128.
 */
using System;
using System.Runtime.InteropServices;

namespace GALVATRA.Common
{
    #region 2048
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Int2048
    {
        /// <summary>
        /// Byte size of the struct, set to 0x100, which is 256, by the static constructor.
        /// </summary>
        public static readonly int Size;

        public byte[] GetBytes()
        {
            byte[] bytes = new byte[256];
            // Copies 128 bytes from each half, so each Int1024 must supply at least that many.
            Array.Copy(Lo.GetBytes(), 0, bytes, 0, 128);
            Array.Copy(Hi.GetBytes(), 0, bytes, 128, 128);
            return bytes;
        }
        /// <summary>
        /// Reads Lo at startIndex and Hi 128 bytes later, so the buffer must cover startIndex
        /// through startIndex + 255.
        /// </summary>
        public static Int2048 ToInt2048(byte[] buf, int startIndex)
        {
            Int2048 i;
            i.Lo = Int1024.ToInt1024(buf, startIndex);
            i.Hi = Int1024.ToInt1024(buf, (startIndex + 128));
            return i;
        }
        static Int2048()
        {
            Int2048.Size = 0x100;
        }
        public Int1024 Lo;
        public Int1024 Hi;
    }
    #endregion
}
