/*
 * Lays out a data file header byte for byte. Pack = 1 leaves no padding, so fields marshal in
 * declared order. The header ends with two fixed 256-byte arrays for name and description, 512
 * bytes together.
 */
using System;
using System.Runtime.InteropServices;

namespace Dispatch
{
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
	internal struct DataFileHeader
	{
		public TripleUInt Header;

		public uint Version;

		public uint Length;

		public uint Offset;

		public uint Count;

		public uint StartIndex;

		public uint EndIndex;

		public uint Stride;

		public uint Reserved;

		public MessageBuffer CreatedAt;

		public MessageBuffer ModifiedAt;

		public ushort Width;

		public ushort Height;

		public ushort Depth;

		[MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 256)]
		public byte[] NameBytes;

		[MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 256)]
		public byte[] DescriptionBytes;
	}
}
