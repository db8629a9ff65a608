/*
 * Packed sequential layout of four uints, three ushorts and four bytes. That comes to 16 + 6 + 4 =
 * 26 bytes, with no padding between fields.
 */
using System.Runtime.InteropServices;

namespace Dispatch
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct UnmanagedGuid
	{
		public uint Part1;

		public uint Part2;

		public uint Part3;

		public uint Part4;

		public ushort Word1;

		public ushort Word2;

		public ushort Word3;

		public byte Byte1;

		public byte Byte2;

		public byte Byte3;

		public byte Byte4;
	}
}
