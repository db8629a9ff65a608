/*
 * Block128 overlays typed views on one 16-byte block, so writing any field changes every field
 * that shares its bytes. The block has 16 byte and 16 sbyte fields, 8 ushort and 8 short fields, 4
 * uint, int and float fields, and 2 ulong, long and double fields. No field reaches past offset
 * 15. Because overlapping fields share storage, reading one field after writing another
 * reinterprets the raw bits rather than converting the value.
 */
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Tracing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace App.Errors
{
	/// <summary>
	/// Explicit layout puts each field at its stated offset, so fields at the same offset alias one
	/// another instead of being stored one after another.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	internal struct Block128
	{
		/// <summary>
		/// Byte0..Byte15 take one byte each, and SByte0..SByte15 read the same bytes as signed, so
		/// setting Byte7 = 255 reads back as SByte7 = -1.
		/// </summary>
		[FieldOffset(0)]
		internal byte Byte0;

		[FieldOffset(1)]
		internal byte Byte1;

		[FieldOffset(2)]
		internal byte Byte2;

		[FieldOffset(3)]
		internal byte Byte3;

		[FieldOffset(4)]
		internal byte Byte4;

		[FieldOffset(5)]
		internal byte Byte5;

		[FieldOffset(6)]
		internal byte Byte6;

		[FieldOffset(7)]
		internal byte Byte7;

		[FieldOffset(8)]
		internal byte Byte8;

		[FieldOffset(9)]
		internal byte Byte9;

		[FieldOffset(10)]
		internal byte Byte10;

		[FieldOffset(11)]
		internal byte Byte11;

		[FieldOffset(12)]
		internal byte Byte12;

		[FieldOffset(13)]
		internal byte Byte13;

		[FieldOffset(14)]
		internal byte Byte14;

		[FieldOffset(15)]
		internal byte Byte15;

		[FieldOffset(0)]
		internal sbyte SByte0;

		[FieldOffset(1)]
		internal sbyte SByte1;

		[FieldOffset(2)]
		internal sbyte SByte2;

		[FieldOffset(3)]
		internal sbyte SByte3;

		[FieldOffset(4)]
		internal sbyte SByte4;

		[FieldOffset(5)]
		internal sbyte SByte5;

		[FieldOffset(6)]
		internal sbyte SByte6;

		[FieldOffset(7)]
		internal sbyte SByte7;

		[FieldOffset(8)]
		internal sbyte SByte8;

		[FieldOffset(9)]
		internal sbyte SByte9;

		[FieldOffset(10)]
		internal sbyte SByte10;

		[FieldOffset(11)]
		internal sbyte SByte11;

		[FieldOffset(12)]
		internal sbyte SByte12;

		[FieldOffset(13)]
		internal sbyte SByte13;

		[FieldOffset(14)]
		internal sbyte SByte14;

		[FieldOffset(15)]
		internal sbyte SByte15;

		/// <summary>
		/// Each 16-bit field N covers bytes 2N and 2N+1. On a little-endian machine, UInt16_0 =
		/// 0x1234 gives Byte0 = 0x34 and Byte1 = 0x12.
		/// </summary>
		[FieldOffset(0)]
		internal ushort UInt16_0;

		[FieldOffset(2)]
		internal ushort UInt16_1;

		[FieldOffset(4)]
		internal ushort UInt16_2;

		[FieldOffset(6)]
		internal ushort UInt16_3;

		[FieldOffset(8)]
		internal ushort UInt16_4;

		[FieldOffset(10)]
		internal ushort UInt16_5;

		[FieldOffset(12)]
		internal ushort UInt16_6;

		[FieldOffset(14)]
		internal ushort UInt16_7;

		[FieldOffset(0)]
		internal short Int16_0;

		[FieldOffset(2)]
		internal short Int16_1;

		[FieldOffset(4)]
		internal short Int16_2;

		[FieldOffset(6)]
		internal short Int16_3;

		[FieldOffset(8)]
		internal short Int16_4;

		[FieldOffset(10)]
		internal short Int16_5;

		[FieldOffset(12)]
		internal short Int16_6;

		[FieldOffset(14)]
		internal short Int16_7;

		/// <summary>
		/// Each 32-bit field N covers bytes 4N to 4N+3 and shares them with the Int32 and Single
		/// fields at the same offset.
		/// </summary>
		[FieldOffset(0)]
		internal uint UInt32_0;

		[FieldOffset(4)]
		internal uint UInt32_1;

		[FieldOffset(8)]
		internal uint UInt32_2;

		[FieldOffset(12)]
		internal uint UInt32_3;

		[FieldOffset(0)]
		internal int Int32_0;

		[FieldOffset(4)]
		internal int Int32_1;

		[FieldOffset(8)]
		internal int Int32_2;

		[FieldOffset(12)]
		internal int Int32_3;

		[FieldOffset(0)]
		internal ulong UInt64_0;

		[FieldOffset(8)]
		internal ulong UInt64_1;

		[FieldOffset(0)]
		internal long Int64_0;

		[FieldOffset(8)]
		internal long Int64_1;

		/// <summary>
		/// Writing Single0 = 1.0f leaves Int32_0 holding the IEEE 754 bit pattern 0x3F800000, not
		/// the integer 1.
		/// </summary>
		[FieldOffset(0)]
		internal float Single0;

		[FieldOffset(4)]
		internal float Single1;

		[FieldOffset(8)]
		internal float Single2;

		[FieldOffset(12)]
		internal float Single3;

		/// <summary>
		/// Double0 spans the same eight bytes as Single0 and Single1, and Double1 the same as
		/// Single2 and Single3.
		/// </summary>
		[FieldOffset(0)]
		internal double Double0;

		[FieldOffset(8)]
		internal double Double1;
	}
}
