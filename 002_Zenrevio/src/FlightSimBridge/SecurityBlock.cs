/*
 * Four single bytes, then two sixteen-byte arrays marshalled inline, then two trailing bytes, all
 * in declared order.
 */
using System.Runtime.InteropServices;

namespace FlightSimBridge
{
	internal struct SecurityBlock
	{
		public byte Mode;

		public byte Padding;

		public byte Reserved1;

		public byte Reserved2;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		public byte[] Key;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		public byte[] Vector;

		public byte Tag;

		public byte Checksum;
	}
}
