/*
 * Packed interop struct: two 4-byte uints, then 1024 inline bytes, for 1032 bytes in total.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct DataChunk
	{
		public uint Offset;

		public uint Length;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
		public byte[] Data;
	}
}
