/*
 * Label record with an inline text field plus kind, style, row, column and position values.
 */
using System.Runtime.InteropServices;
namespace App.Codec
{
    struct LabelRecord
    {
        /// <summary>
        /// Marshalled as a fixed eight-byte inline array rather than a pointer.
        /// </summary>
        [MarshalAs(
            UnmanagedType.ByValArray,
            SizeConst = 8
        )]
        public byte[]
        Text;
        public byte
        Kind;
        public byte
        Style;
        public byte
        Row;
        public byte
        Column;
        public short
        Left;
        public short
        Top;
    }
}
