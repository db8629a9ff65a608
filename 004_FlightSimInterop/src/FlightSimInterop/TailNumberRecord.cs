/*
 * Tail number record of two single bytes and three fixed-length byte parts for native interop,
 * plus a contiguous block of negative error codes.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop
{
#pragma warning disable 649

#pragma warning disable 169
    /// <summary>
    /// Marshaled size is 1 + 1 + 7 + 10 + 6 = 25 bytes, since byte fields need no alignment
    /// padding.
    /// </summary>
    internal struct TailNumberRecord
    {
        // Note, must be in order

        public byte Prefix;
        public byte Kind;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]

        public byte[] Part1;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]

        public byte[] Part2;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] Part3;
    }

#pragma warning restore 169

#pragma warning restore 649

    /// <summary>
    /// Values run contiguously from -102 to -80, 23 members, and each member's name spells out its
    /// value.
    /// </summary>
    internal enum ErrorCode
    {
        ErrorMinus102 = -102,
        ErrorMinus101 = -101,
        ErrorMinus100 = -100,

        ErrorMinus99 = -99,
        ErrorMinus98 = -98,
        ErrorMinus97 = -97,
        ErrorMinus96 = -96,
        ErrorMinus95 = -95,
        ErrorMinus94 = -94,
        ErrorMinus93 = -93,
        ErrorMinus92 = -92,
        ErrorMinus91 = -91,
        ErrorMinus90 = -90,
        ErrorMinus89 = -89,
        ErrorMinus88 = -88,
        ErrorMinus87 = -87,
        ErrorMinus86 = -86,
        ErrorMinus85 = -85,
        ErrorMinus84 = -84,
        ErrorMinus83 = -83,
        ErrorMinus82 = -82,
        ErrorMinus81 = -81,
        ErrorMinus80 = -80,

    }
}
