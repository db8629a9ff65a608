/*
 * Marshals as 16 bytes: an eight-byte inline array, four single bytes, then shorts at offsets 12
 * and 14.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
	internal struct StatusBlock
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] Data;

		public byte Byte1;

		public byte Byte2;

		public byte Byte3;

		public byte Byte4;

		public short Short1;

		public short Short2;
	}
}
