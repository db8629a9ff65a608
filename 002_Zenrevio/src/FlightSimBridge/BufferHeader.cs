/*
 * Packed 1-byte layout of two uint counters followed by a 1024-byte inline array, 1032 bytes when
 * marshalled.
 */
using System.Runtime.InteropServices;

namespace FlightSimBridge
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct BufferHeader
	{
		public uint Length;

		public uint Capacity;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
		public byte[] Data;
	}
}
