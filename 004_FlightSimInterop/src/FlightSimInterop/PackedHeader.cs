/*
 * Byte-packed 98-byte header: Version and Revision of one byte each, two-byte Width and Height,
 * inline blocks of 6, 64 and 20 bytes at offsets 6, 12 and 76, then Flags at 96 and Reserved at
 * 97.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;

namespace FlightSimInterop
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PackedHeader
    {
        /// <summary>
        /// Each nested buffer names only its first element, and its Size value reserves the
        /// remaining bytes right after that element.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 6)]
        [UnsafeValueType]
        public struct Buffer6
        {
            public short Value;
        }

        [StructLayout(LayoutKind.Sequential, Size = 64)]
        [UnsafeValueType]
        public struct Buffer64
        {
            public short Value;
        }

        [StructLayout(LayoutKind.Sequential, Size = 20)]
        [UnsafeValueType]
        public struct Buffer20
        {
            public ushort Value;
        }

        public byte Version;

        public byte Revision;

        public ushort Width;

        public ushort Height;

        public Buffer6 FirstBlock;

        public Buffer64 SecondBlock;

        public Buffer20 ThirdBlock;

        public byte Flags;

        public byte Reserved;
    }
}
