/*
 * Sequential record of byte arrays sized 100, 10 and 4, placed inline when marshalled, plus two
 * single bytes: 116 bytes in all.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop
{
    internal struct FixedByteRecord
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public byte[] ByteBufferLarge;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] ByteBufferMedium;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] ByteBufferSmall;
        public byte ByteValueFirst;
        public byte ByteValueSecond;
    }
}
