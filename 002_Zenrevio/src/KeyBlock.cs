/*
 * Marshals inline as a 32-byte key followed by an 8-byte nonce.
 */
using System.Runtime.InteropServices;

internal struct KeyBlock
{
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
	public byte[] Key;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
	public byte[] Nonce;
}
