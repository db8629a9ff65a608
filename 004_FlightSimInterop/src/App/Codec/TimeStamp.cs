/*
 * A packed id and length followed by a fixed 1024-byte inline data block, 1032 bytes in total.
 */
using System.Runtime.InteropServices;
namespace App.Codec
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct TimeStamp
    {
        public uint
        Id;
        public uint
        Length;
        [MarshalAs(
            UnmanagedType.ByValArray,
            SizeConst = 1024
        )]
        public byte[]
        Data;
    }
}
