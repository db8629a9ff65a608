/*
 * Struct of three fixed-size byte buffers and two single flag bytes.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop
{
    internal struct RawDataBlock
    {
        /// <summary>
        /// 7 * 14 + 2 gives 100 bytes; with the 10- and 4-byte buffers and two single bytes the
        /// block spans 116 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7 * 14 + 2)]
        public byte[] LargeBuffer;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] MediumBuffer;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] SmallBuffer;

        public byte FlagA;

        public byte FlagB;
    }
}
