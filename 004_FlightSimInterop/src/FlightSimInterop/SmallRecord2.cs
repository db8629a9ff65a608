/*
 * Three bytes, then an array marshalled inline as exactly eight bytes.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop;

internal struct SmallRecord2
{
	public byte Flags;

	public byte Status;

	public byte Mode;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
	public byte[] Payload;
}
