/*
 * Describes a fixed-size record for interop marshaling: nested headers and buffers, then four
 * single-byte flags and ten reserved bytes, laid out in declaration order.
 */
using System.Runtime.InteropServices;

namespace Dispatch
{
    internal struct ConfigBlock
    {
        public RecordInfo Header;
        /// <summary>
        /// SizeConst fixes each marshaled array length: 55 Slots, 26 Labels and 2 Pairs.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 55)]
        public ExtendedHeader2[] Slots;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 26)]
        public PacketHeader2[] Labels;
        public DeviceBuffers Options;
        public TableHeader Table;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public PacketHeader[] Pairs;
        public PackedBuffer Footer;
        public byte FlagA;
        public byte FlagB;
        public byte FlagC;
        public byte FlagD;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] Reserved;
    }
}
