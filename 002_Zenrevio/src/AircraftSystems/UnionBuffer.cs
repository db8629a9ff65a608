/*
 * Sixteen bytes that are read and written through overlapping views, so bytes, signed bytes, 16-,
 * 32- and 64-bit integers, floats and doubles all share the same storage. Writing through one
 * field changes every field that covers the same bytes. A value can therefore be stored as one
 * type and read back as another, reinterpreting its raw bits without any numeric conversion.
 */
namespace AircraftSystems {
    /// <summary>
    /// Explicit layout with no Size given; the highest fields end at byte 16, so the struct spans
    /// 16 bytes and no field reaches past that.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
    internal struct UnionBuffer {
        /// <summary>
        /// Byte0 to Byte15 each cover one byte. Multi-byte views combine them in the machine's byte
        /// order, so on little-endian hardware Byte0 = 1 and Byte1 = 2 make UShort0 read 1 + 2 ×
        /// 256 = 513.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(0)]
        internal byte Byte0;
        [System.Runtime.InteropServices.FieldOffset(1)]
        internal byte Byte1;
        [System.Runtime.InteropServices.FieldOffset(2)]
        internal byte Byte2;
        [System.Runtime.InteropServices.FieldOffset(3)]
        internal byte Byte3;
        [System.Runtime.InteropServices.FieldOffset(4)]
        internal byte Byte4;
        [System.Runtime.InteropServices.FieldOffset(5)]
        internal byte Byte5;
        [System.Runtime.InteropServices.FieldOffset(6)]
        internal byte Byte6;
        [System.Runtime.InteropServices.FieldOffset(7)]
        internal byte Byte7;
        [System.Runtime.InteropServices.FieldOffset(8)]
        internal byte Byte8;
        [System.Runtime.InteropServices.FieldOffset(9)]
        internal byte Byte9;
        [System.Runtime.InteropServices.FieldOffset(10)]
        internal byte Byte10;
        [System.Runtime.InteropServices.FieldOffset(11)]
        internal byte Byte11;
        [System.Runtime.InteropServices.FieldOffset(12)]
        internal byte Byte12;
        [System.Runtime.InteropServices.FieldOffset(13)]
        internal byte Byte13;
        [System.Runtime.InteropServices.FieldOffset(14)]
        internal byte Byte14;
        [System.Runtime.InteropServices.FieldOffset(15)]
        internal byte Byte15;
        /// <summary>
        /// Signed views of the same bytes; setting Byte0 to 255 makes SByte0 read -1, because only
        /// the interpretation of the bits changes.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(0)]
        internal sbyte SByte0;
        [System.Runtime.InteropServices.FieldOffset(1)]
        internal sbyte SByte1;
        [System.Runtime.InteropServices.FieldOffset(2)]
        internal sbyte SByte2;
        [System.Runtime.InteropServices.FieldOffset(3)]
        internal sbyte SByte3;
        [System.Runtime.InteropServices.FieldOffset(4)]
        internal sbyte SByte4;
        [System.Runtime.InteropServices.FieldOffset(5)]
        internal sbyte SByte5;
        [System.Runtime.InteropServices.FieldOffset(6)]
        internal sbyte SByte6;
        [System.Runtime.InteropServices.FieldOffset(7)]
        internal sbyte SByte7;
        [System.Runtime.InteropServices.FieldOffset(8)]
        internal sbyte SByte8;
        [System.Runtime.InteropServices.FieldOffset(9)]
        internal sbyte SByte9;
        [System.Runtime.InteropServices.FieldOffset(10)]
        internal sbyte SByte10;
        [System.Runtime.InteropServices.FieldOffset(11)]
        internal sbyte SByte11;
        [System.Runtime.InteropServices.FieldOffset(12)]
        internal sbyte SByte12;
        [System.Runtime.InteropServices.FieldOffset(13)]
        internal sbyte SByte13;
        [System.Runtime.InteropServices.FieldOffset(14)]
        internal sbyte SByte14;
        [System.Runtime.InteropServices.FieldOffset(15)]
        internal sbyte SByte15;
        /// <summary>
        /// Unsigned 16-bit views at even offsets; for example, UShort3 spans bytes 6 and 7.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(0)]
        internal ushort UShort0;
        [System.Runtime.InteropServices.FieldOffset(2)]
        internal ushort UShort1;
        [System.Runtime.InteropServices.FieldOffset(4)]
        internal ushort UShort2;
        [System.Runtime.InteropServices.FieldOffset(6)]
        internal ushort UShort3;
        [System.Runtime.InteropServices.FieldOffset(8)]
        internal ushort UShort4;
        [System.Runtime.InteropServices.FieldOffset(10)]
        internal ushort UShort5;
        [System.Runtime.InteropServices.FieldOffset(12)]
        internal ushort UShort6;
        [System.Runtime.InteropServices.FieldOffset(14)]
        internal ushort UShort7;
        /// <summary>
        /// Signed twins of the UShort fields, so UShort0 = 65535 reads as Short0 = -1.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(0)]
        internal short Short0;
        [System.Runtime.InteropServices.FieldOffset(2)]
        internal short Short1;
        [System.Runtime.InteropServices.FieldOffset(4)]
        internal short Short2;
        [System.Runtime.InteropServices.FieldOffset(6)]
        internal short Short3;
        [System.Runtime.InteropServices.FieldOffset(8)]
        internal short Short4;
        [System.Runtime.InteropServices.FieldOffset(10)]
        internal short Short5;
        [System.Runtime.InteropServices.FieldOffset(12)]
        internal short Short6;
        [System.Runtime.InteropServices.FieldOffset(14)]
        internal short Short7;
        /// <summary>
        /// 32-bit views at offsets 0, 4, 8 and 12; UInt1 overlaps UShort2, UShort3 and Byte4 to
        /// Byte7.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(0)]
        internal uint UInt0;
        [System.Runtime.InteropServices.FieldOffset(4)]
        internal uint UInt1;
        [System.Runtime.InteropServices.FieldOffset(8)]
        internal uint UInt2;
        [System.Runtime.InteropServices.FieldOffset(12)]
        internal uint UInt3;
        /// <summary>
        /// Signed counterparts of UInt0 to UInt3, so UInt0 = 4294967295 reads as Int0 = -1.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(0)]
        internal int Int0;
        [System.Runtime.InteropServices.FieldOffset(4)]
        internal int Int1;
        [System.Runtime.InteropServices.FieldOffset(8)]
        internal int Int2;
        [System.Runtime.InteropServices.FieldOffset(12)]
        internal int Int3;
        /// <summary>
        /// Two 64-bit halves: ULong0 covers bytes 0 to 7 and ULong1 covers bytes 8 to 15.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(0)]
        internal ulong ULong0;
        [System.Runtime.InteropServices.FieldOffset(8)]
        internal ulong ULong1;
        /// <summary>
        /// Signed 64-bit views over the same halves as ULong0 and ULong1.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(0)]
        internal long Long0;
        [System.Runtime.InteropServices.FieldOffset(8)]
        internal long Long1;
        /// <summary>
        /// Floats share bits with the 32-bit integers at the same offset; under IEEE 754 single
        /// precision, Float0 = 1.0f reads as UInt0 = 1065353216.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(0)]
        internal float Float0;
        [System.Runtime.InteropServices.FieldOffset(4)]
        internal float Float1;
        [System.Runtime.InteropServices.FieldOffset(8)]
        internal float Float2;
        [System.Runtime.InteropServices.FieldOffset(12)]
        internal float Float3;
        /// <summary>
        /// Doubles overlay the 64-bit halves, so Double0 shares all eight of its bytes with ULong0,
        /// Long0, Float0 and Float1.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(0)]
        internal double Double0;
        [System.Runtime.InteropServices.FieldOffset(8)]
        internal double Double1;
    }
}
