/*
 * Packed one-byte-aligned record with a 55-byte inline name array followed by a flag byte and a
 * checksum byte, 57 bytes in total.
 */
using System.Runtime.InteropServices;
namespace FlightSimInterop
{
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct NameRecord
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=55)]
		public byte[] Name;
		public byte Flag;
		public byte Checksum;
	}
}
