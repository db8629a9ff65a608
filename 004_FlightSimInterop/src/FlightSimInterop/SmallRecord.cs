/*
 * Eight-byte record with no padding needed: Version 0, Flags 1, Width 2, Height 4, Reserved 6,
 * Trailer 7.
 */
using System;

namespace FlightSimInterop
{
#pragma warning disable 649

#pragma warning disable 169
    internal struct SmallRecord
    {
        // Note, must be in order

        public byte Version;

        public byte Flags;
        public ushort Width;
        public ushort Height;

        public byte Reserved;
        public byte Trailer;
    }
#pragma warning restore 169

#pragma warning restore 649
}
