/*
 * A fixed-size record whose two byte arrays marshal inline as 250 and 4 bytes, followed by
 * dimension and depth fields.
 */
using System.Runtime.InteropServices;

namespace AlteLin
{
    internal struct FileHeaderRecord
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 250)]
        public byte[] Name;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] Code;

        public ushort Width;

        public ushort Height;

        public byte Depth;

        public ushort Stride;
    }
}
