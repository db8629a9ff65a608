/*
 * Marshals to 25 bytes with no padding: address and command bytes, then inline arrays of 7, 10 and
 * 6 bytes.
 */
using System.Runtime.InteropServices;

internal struct DeviceFrame
{
	public byte Address;

	public byte Command;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
	public byte[] Header;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
	public byte[] Data;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
	public byte[] Trailer;
}
