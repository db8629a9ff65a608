/*
 * Uses the default sequential layout with normal alignment, since no StructLayout attribute is
 * given; each array marshals as 16 inline bytes.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
	internal struct PacketHeader3
	{
		public byte Byte1;

		public byte Byte2;

		public byte Byte3;

		public byte Byte4;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		public byte[] Block1;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		public byte[] Block2;

		public byte Byte5;

		public byte Byte6;
	}
}
