/*
 * Counts and two fixed six-element arrays; with default alignment the marshaled size is 38 bytes,
 * padded to 40.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    using System.Runtime.InteropServices;

    internal struct TileRecord
    {
        public int RowCount;

        public int ColumnCount;

        /// <summary>
        /// Both arrays must hold six elements when the struct is marshaled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public int[] Indexes;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] Masks;
    }
}
