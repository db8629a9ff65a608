/*
 * Inline 8-byte data array stored next to an int length.
 */
using System.Runtime.InteropServices;

namespace Dispatch
{
    internal struct SizedBuffer
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Data;

        public int Length;
    }
}
