/*
 * Overlays byte, integer and floating-point views on the same 16 bytes, so a value written through
 * one field can be read back through another as raw bits. Writing any field changes every field
 * that overlaps it. Byte order follows the host machine, so cross-width results differ between
 * little- and big-endian hosts.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop
{
    /// <summary>
    /// Explicit layout makes each FieldOffset absolute; the fields end at offset 15, so the struct
    /// is 16 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    internal struct NumericUnion
    {
        /// <summary>
        /// One byte per offset; on a little-endian host, UIntAt0 = 0x01020304 gives ByteAt0 = 0x04
        /// and ByteAt3 = 0x01.
        /// </summary>
        [FieldOffset(0)] internal byte ByteAt0;
        [FieldOffset(1)] internal byte ByteAt1;
        [FieldOffset(2)] internal byte ByteAt2;
        [FieldOffset(3)] internal byte ByteAt3;
        [FieldOffset(4)] internal byte ByteAt4;
        [FieldOffset(5)] internal byte ByteAt5;
        [FieldOffset(6)] internal byte ByteAt6;
        [FieldOffset(7)] internal byte ByteAt7;
        [FieldOffset(8)] internal byte ByteAt8;
        [FieldOffset(9)] internal byte ByteAt9;
        [FieldOffset(10)] internal byte ByteAt10;
        [FieldOffset(11)] internal byte ByteAt11;
        [FieldOffset(12)] internal byte ByteAt12;
        [FieldOffset(13)] internal byte ByteAt13;
        [FieldOffset(14)] internal byte ByteAt14;
        [FieldOffset(15)] internal byte ByteAt15;

        /// <summary>
        /// Signed view of the same bytes: ByteAt0 = 255 reads as SByteAt0 = -1.
        /// </summary>
        [FieldOffset(0)] internal sbyte SByteAt0;
        [FieldOffset(1)] internal sbyte SByteAt1;
        [FieldOffset(2)] internal sbyte SByteAt2;
        [FieldOffset(3)] internal sbyte SByteAt3;
        [FieldOffset(4)] internal sbyte SByteAt4;
        [FieldOffset(5)] internal sbyte SByteAt5;
        [FieldOffset(6)] internal sbyte SByteAt6;
        [FieldOffset(7)] internal sbyte SByteAt7;
        [FieldOffset(8)] internal sbyte SByteAt8;
        [FieldOffset(9)] internal sbyte SByteAt9;
        [FieldOffset(10)] internal sbyte SByteAt10;
        [FieldOffset(11)] internal sbyte SByteAt11;
        [FieldOffset(12)] internal sbyte SByteAt12;
        [FieldOffset(13)] internal sbyte SByteAt13;
        [FieldOffset(14)] internal sbyte SByteAt14;
        [FieldOffset(15)] internal sbyte SByteAt15;

        /// <summary>
        /// 16-bit views at even offsets; UShortAt2 covers ByteAt2 and ByteAt3.
        /// </summary>
        [FieldOffset(0)] internal ushort UShortAt0;
        [FieldOffset(2)] internal ushort UShortAt2;
        [FieldOffset(4)] internal ushort UShortAt4;
        [FieldOffset(6)] internal ushort UShortAt6;
        [FieldOffset(8)] internal ushort UShortAt8;
        [FieldOffset(10)] internal ushort UShortAt10;
        [FieldOffset(12)] internal ushort UShortAt12;
        [FieldOffset(14)] internal ushort UShortAt14;

        /// <summary>
        /// Signed 16-bit views over the same pairs, so UShortAt0 = 65535 reads as ShortAt0 = -1.
        /// </summary>
        [FieldOffset(0)] internal short ShortAt0;
        [FieldOffset(2)] internal short ShortAt2;
        [FieldOffset(4)] internal short ShortAt4;
        [FieldOffset(6)] internal short ShortAt6;
        [FieldOffset(8)] internal short ShortAt8;
        [FieldOffset(10)] internal short ShortAt10;
        [FieldOffset(12)] internal short ShortAt12;
        [FieldOffset(14)] internal short ShortAt14;

        /// <summary>
        /// 32-bit views at offsets 0, 4, 8 and 12, each covering four bytes.
        /// </summary>
        [FieldOffset(0)] internal uint UIntAt0;
        [FieldOffset(4)] internal uint UIntAt4;
        [FieldOffset(8)] internal uint UIntAt8;
        [FieldOffset(12)] internal uint UIntAt12;

        [FieldOffset(0)] internal int IntAt0;
        [FieldOffset(4)] internal int IntAt4;
        [FieldOffset(8)] internal int IntAt8;
        [FieldOffset(12)] internal int IntAt12;

        /// <summary>
        /// 64-bit views split the struct into halves: bytes 0 to 7 and bytes 8 to 15.
        /// </summary>
        [FieldOffset(0)] internal ulong ULongAt0;
        [FieldOffset(8)] internal ulong ULongAt8;

        [FieldOffset(0)] internal long LongAt0;
        [FieldOffset(8)] internal long LongAt8;

        /// <summary>
        /// Float views reinterpret the bits of the matching IntAt fields; under IEEE 754, IntAt0 =
        /// 0x3F800000 reads as FloatAt0 = 1.0.
        /// </summary>
        [FieldOffset(0)] internal float FloatAt0;
        [FieldOffset(4)] internal float FloatAt4;
        [FieldOffset(8)] internal float FloatAt8;
        [FieldOffset(12)] internal float FloatAt12;

        /// <summary>
        /// Each double spans a whole half, sharing its bits with LongAt0 or LongAt8.
        /// </summary>
        [FieldOffset(0)] internal double DoubleAt0;
        [FieldOffset(8)] internal double DoubleAt8;
    }
}
