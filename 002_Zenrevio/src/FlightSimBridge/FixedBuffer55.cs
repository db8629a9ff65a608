/*
 * Packed record of a 55-byte inline array plus two single-byte fields, 57 bytes when marshalled.
 */
using System.Runtime.InteropServices;

namespace FlightSimBridge
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct FixedBuffer55
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 55)]
		public byte[] NameBytes;

		public byte Flag1;

		public byte Flag2;
	}
}
