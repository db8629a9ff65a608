/*
 * Packed native layout: two 4-byte counts, then an inline 1024-byte buffer, 1032 bytes total.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct FixedPacket
	{
		public uint Length;

		public uint Count;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
		public byte[] Buffer;
	}
}
