/*
 * Packet header fields in declared order, with an eight-byte payload array marshalled inline
 * between the subtype and the flag byte.
 */
using System;
using System.Runtime.InteropServices;

namespace FlightSimBridge
{
	internal struct PacketHeader2
	{
		public byte Type;

		public byte SubType;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] Payload;

		public byte Flags;

		public byte Status;

		public int Length;

		public int Offset;

		public int Checksum;

		public byte Version;
	}
}
