/*
 * Plain record of bytes, an int and an inline byte array for marshalling.
 */
using System.Runtime.InteropServices;

namespace Dispatch
{
    internal struct ControlBlock
    {
        public byte Byte0;
        public byte Byte1;
        public byte Byte2;
        public byte Byte3;
        /// <summary>
        /// Marshalled inline as a fixed 8-byte array rather than a pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] public byte[] Bytes8;
        public int Int0;
        public byte Byte4;
        public byte Byte5;
        public byte Byte6;
    }
}
