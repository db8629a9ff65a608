/*
 * Status record marshalled in sequential order with default packing.
 */
using System.Runtime.InteropServices;

namespace Dispatch
{
    internal struct ExtendedStatusRecord
    {
        public byte Major;

        public byte Minor;

        /// <summary>
        /// Reserved is marshalled inline as exactly 8 bytes. Major through Options fill bytes 0 to
        /// 11, so Count starts at an aligned offset of 12.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Reserved;

        public byte Flags;

        public byte Options;

        public int Count;

        public int Offset;

        public int Length;

        public byte Checksum;
    }
}
