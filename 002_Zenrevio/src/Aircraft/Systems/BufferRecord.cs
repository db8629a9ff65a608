/*
 * Sequential interop layout of inline byte arrays of 100, 10 and 4 bytes plus two flag bytes, 116
 * bytes in all. A managed array shorter than its declared size makes marshalling fail.
 */
using System.Runtime.InteropServices;

namespace Aircraft_Systems
{
    internal struct BufferRecord
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public byte[] PrimaryBuffer;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] SecondaryBuffer;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] TagBuffer;


        public byte FirstFlag;
        public byte SecondFlag;
    }
}
