/*
 * Sixteen-byte overlay that lets the same bytes be read as bytes, 16-, 32- or 64-bit integers,
 * floats or doubles. Every field has an explicit offset, so writing one view and reading another
 * reinterprets the bits without any numeric conversion. The order of bytes within a wider view
 * follows the machine's endianness.
 */
using System.Runtime.InteropServices;

namespace Dispatch
{
    [StructLayout(LayoutKind.Explicit)]
    internal struct RawValueUnion
    {
        /// <summary>
        /// Byte views cover offsets 0 to 15; the struct size is therefore 16 bytes, matching the
        /// end of Long1 and Double1.
        /// </summary>
        [FieldOffset(0)] internal byte Byte0;
        [FieldOffset(1)] internal byte Byte1;
        [FieldOffset(2)] internal byte Byte2;
        [FieldOffset(3)] internal byte Byte3;
        [FieldOffset(4)] internal byte Byte4;
        [FieldOffset(5)] internal byte Byte5;
        [FieldOffset(6)] internal byte Byte6;
        [FieldOffset(7)] internal byte Byte7;
        [FieldOffset(8)] internal byte Byte8;
        [FieldOffset(9)] internal byte Byte9;
        [FieldOffset(10)] internal byte Byte10;
        [FieldOffset(11)] internal byte Byte11;
        [FieldOffset(12)] internal byte Byte12;
        [FieldOffset(13)] internal byte Byte13;
        [FieldOffset(14)] internal byte Byte14;
        [FieldOffset(15)] internal byte Byte15;
        /// <summary>
        /// Signed byte views share offsets with the Byte fields: Byte0 = 0xFF reads back as SByte0
        /// = -1.
        /// </summary>
        [FieldOffset(0)] internal sbyte SByte0;
        [FieldOffset(1)] internal sbyte SByte1;
        [FieldOffset(2)] internal sbyte SByte2;
        [FieldOffset(3)] internal sbyte SByte3;
        [FieldOffset(4)] internal sbyte SByte4;
        [FieldOffset(5)] internal sbyte SByte5;
        [FieldOffset(6)] internal sbyte SByte6;
        [FieldOffset(7)] internal sbyte SByte7;
        [FieldOffset(8)] internal sbyte SByte8;
        [FieldOffset(9)] internal sbyte SByte9;
        [FieldOffset(10)] internal sbyte SByte10;
        [FieldOffset(11)] internal sbyte SByte11;
        [FieldOffset(12)] internal sbyte SByte12;
        [FieldOffset(13)] internal sbyte SByte13;
        [FieldOffset(14)] internal sbyte SByte14;
        [FieldOffset(15)] internal sbyte SByte15;
        /// <summary>
        /// 16-bit view N spans bytes 2N and 2N+1; on little-endian hardware UShort0 = 0x0102 puts
        /// 0x02 in Byte0 and 0x01 in Byte1.
        /// </summary>
        [FieldOffset(0)] internal ushort UShort0;
        [FieldOffset(2)] internal ushort UShort1;
        [FieldOffset(4)] internal ushort UShort2;
        [FieldOffset(6)] internal ushort UShort3;
        [FieldOffset(8)] internal ushort UShort4;
        [FieldOffset(10)] internal ushort UShort5;
        [FieldOffset(12)] internal ushort UShort6;
        [FieldOffset(14)] internal ushort UShort7;
        [FieldOffset(0)] internal short Short0;
        [FieldOffset(2)] internal short Short1;
        [FieldOffset(4)] internal short Short2;
        [FieldOffset(6)] internal short Short3;
        [FieldOffset(8)] internal short Short4;
        [FieldOffset(10)] internal short Short5;
        [FieldOffset(12)] internal short Short6;
        [FieldOffset(14)] internal short Short7;
        /// <summary>
        /// 32-bit view N spans bytes 4N to 4N+3; Int0 = -1 reads back as UInt0 = 0xFFFFFFFF.
        /// </summary>
        [FieldOffset(0)] internal uint UInt0;
        [FieldOffset(4)] internal uint UInt1;
        [FieldOffset(8)] internal uint UInt2;
        [FieldOffset(12)] internal uint UInt3;
        [FieldOffset(0)] internal int Int0;
        [FieldOffset(4)] internal int Int1;
        [FieldOffset(8)] internal int Int2;
        [FieldOffset(12)] internal int Int3;
        /// <summary>
        /// 64-bit views split the struct into two halves, at offsets 0 and 8.
        /// </summary>
        [FieldOffset(0)] internal ulong ULong0;
        [FieldOffset(8)] internal ulong ULong1;
        [FieldOffset(0)] internal long Long0;
        [FieldOffset(8)] internal long Long1;
        /// <summary>
        /// Float views expose raw IEEE 754 bits: Float0 = 1.0f reads as UInt0 = 0x3F800000.
        /// </summary>
        [FieldOffset(0)] internal float Float0;
        [FieldOffset(4)] internal float Float1;
        [FieldOffset(8)] internal float Float2;
        [FieldOffset(12)] internal float Float3;
        /// <summary>
        /// Double0 overlaps Float0 and Float1, so writing a double overwrites both floats.
        /// </summary>
        [FieldOffset(0)] internal double Double0;
        [FieldOffset(8)] internal double Double1;
    }
}
