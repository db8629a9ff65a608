/*
 * Packed block of 55 PayloadEntry items followed by a one-byte Terminator.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PayloadBlock
    {
        /// <summary>
        /// Inline fixed array, so Terminator sits directly after the 55 entries.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 55)]
        public PayloadEntry[] Entries;

        public byte Terminator;
    }
}
