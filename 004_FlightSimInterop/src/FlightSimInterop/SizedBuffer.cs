/*
 * Pairs an inline eight-byte array with an int Length, which marshals to twelve bytes.
 */
namespace FlightSimInterop
{
    using System.Runtime.InteropServices;

    internal struct SizedBuffer
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Buffer;
        public int Length;
    }
}
