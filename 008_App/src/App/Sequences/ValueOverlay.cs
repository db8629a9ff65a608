/*
 * Sixteen-byte overlay whose fields all share one storage block, so writing through one view
 * changes every view covering those bytes; values are reinterpreted bit for bit, never converted.
 */
using System.Runtime.InteropServices;
namespace App.Sequences;
/// <summary>
/// Explicit layout puts each field at its FieldOffset; the furthest end is offset 8 plus 8 bytes,
/// so the struct spans 16 bytes.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
internal struct ValueOverlay
{
	/// <summary>
	/// Unsigned byte views of bytes 0 to 15; each aliases one byte of every wider field at that
	/// position.
	/// </summary>
	[FieldOffset(0)]
	internal byte ByteOffset0;

	[FieldOffset(1)]
	internal byte ByteOffset1;

	[FieldOffset(2)]
	internal byte ByteOffset2;

	[FieldOffset(3)]
	internal byte ByteOffset3;

	[FieldOffset(4)]
	internal byte ByteOffset4;

	[FieldOffset(5)]
	internal byte ByteOffset5;

	[FieldOffset(6)]
	internal byte ByteOffset6;

	[FieldOffset(7)]
	internal byte ByteOffset7;

	[FieldOffset(8)]
	internal byte ByteOffset8;

	[FieldOffset(9)]
	internal byte ByteOffset9;

	[FieldOffset(10)]
	internal byte ByteOffset10;

	[FieldOffset(11)]
	internal byte ByteOffset11;

	[FieldOffset(12)]
	internal byte ByteOffset12;

	[FieldOffset(13)]
	internal byte ByteOffset13;

	[FieldOffset(14)]
	internal byte ByteOffset14;

	[FieldOffset(15)]
	internal byte ByteOffset15;

	/// <summary>
	/// Signed twins of the byte views: setting ByteOffset0 to 255 reads back as SByteOffset0 = -1.
	/// </summary>
	[FieldOffset(0)]
	internal sbyte SByteOffset0;

	[FieldOffset(1)]
	internal sbyte SByteOffset1;

	[FieldOffset(2)]
	internal sbyte SByteOffset2;

	[FieldOffset(3)]
	internal sbyte SByteOffset3;

	[FieldOffset(4)]
	internal sbyte SByteOffset4;

	[FieldOffset(5)]
	internal sbyte SByteOffset5;

	[FieldOffset(6)]
	internal sbyte SByteOffset6;

	[FieldOffset(7)]
	internal sbyte SByteOffset7;

	[FieldOffset(8)]
	internal sbyte SByteOffset8;

	[FieldOffset(9)]
	internal sbyte SByteOffset9;

	[FieldOffset(10)]
	internal sbyte SByteOffset10;

	[FieldOffset(11)]
	internal sbyte SByteOffset11;

	[FieldOffset(12)]
	internal sbyte SByteOffset12;

	[FieldOffset(13)]
	internal sbyte SByteOffset13;

	[FieldOffset(14)]
	internal sbyte SByteOffset14;

	[FieldOffset(15)]
	internal sbyte SByteOffset15;

	/// <summary>
	/// 16-bit views at even offsets; which byte is low depends on machine byte order, so on
	/// little-endian, UShortOffset0 = 0x0102 sets ByteOffset0 to 0x02 and ByteOffset1 to 0x01.
	/// </summary>
	[FieldOffset(0)]
	internal ushort UShortOffset0;

	[FieldOffset(2)]
	internal ushort UShortOffset2;

	[FieldOffset(4)]
	internal ushort UShortOffset4;

	[FieldOffset(6)]
	internal ushort UShortOffset6;

	[FieldOffset(8)]
	internal ushort UShortOffset8;

	[FieldOffset(10)]
	internal ushort UShortOffset10;

	[FieldOffset(12)]
	internal ushort UShortOffset12;

	[FieldOffset(14)]
	internal ushort UShortOffset14;

	[FieldOffset(0)]
	internal short ShortOffset0;

	[FieldOffset(2)]
	internal short ShortOffset2;

	[FieldOffset(4)]
	internal short ShortOffset4;

	[FieldOffset(6)]
	internal short ShortOffset6;

	[FieldOffset(8)]
	internal short ShortOffset8;

	[FieldOffset(10)]
	internal short ShortOffset10;

	[FieldOffset(12)]
	internal short ShortOffset12;

	[FieldOffset(14)]
	internal short ShortOffset14;

	/// <summary>
	/// 32-bit views at offsets 0, 4, 8 and 12; UIntOffset0 = 0xFFFFFFFF reads back as IntOffset0 =
	/// -1.
	/// </summary>
	[FieldOffset(0)]
	internal uint UIntOffset0;

	[FieldOffset(4)]
	internal uint UIntOffset4;

	[FieldOffset(8)]
	internal uint UIntOffset8;

	[FieldOffset(12)]
	internal uint UIntOffset12;

	[FieldOffset(0)]
	internal int IntOffset0;

	[FieldOffset(4)]
	internal int IntOffset4;

	[FieldOffset(8)]
	internal int IntOffset8;

	[FieldOffset(12)]
	internal int IntOffset12;

	/// <summary>
	/// 64-bit views, one for each 8-byte half of the block.
	/// </summary>
	[FieldOffset(0)]
	internal ulong ULongOffset0;

	[FieldOffset(8)]
	internal ulong ULongOffset8;

	[FieldOffset(0)]
	internal long LongOffset0;

	[FieldOffset(8)]
	internal long LongOffset8;

	/// <summary>
	/// Float views share bits with the int views at the same offset, so FloatOffset0 = 1.0f reads
	/// as UIntOffset0 = 0x3F800000 under IEEE 754.
	/// </summary>
	[FieldOffset(0)]
	internal float FloatOffset0;

	[FieldOffset(4)]
	internal float FloatOffset4;

	[FieldOffset(8)]
	internal float FloatOffset8;

	[FieldOffset(12)]
	internal float FloatOffset12;

	/// <summary>
	/// Double views overlap the long views, so writing DoubleOffset0 and reading LongOffset0 yields
	/// the raw bit pattern.
	/// </summary>
	[FieldOffset(0)]
	internal double DoubleOffset0;

	[FieldOffset(8)]
	internal double DoubleOffset8;
}
