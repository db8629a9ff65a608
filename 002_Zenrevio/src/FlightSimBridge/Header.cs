/*
 * An eight-byte signature array marshalled inline, followed by an int checksum.
 */
using System.Runtime.InteropServices;

namespace FlightSimBridge
{
	internal struct Header
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] Signature;

		public int Checksum;
	}
}
