/*
 * Two inline byte arrays of 32 and 8 bytes, laid out back to back when marshalled.
 */
using System.Runtime.InteropServices;

namespace Dispatch
{
    internal struct FixedBuffers
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] Buffer32;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] public byte[] Buffer8;
    }
}
