/*
 * Two fixed eight-byte arrays, each marshalled inline in the struct's unmanaged layout.
 */
using System.Runtime.InteropServices;

namespace FlightSimBridge
{
	internal struct BlockPair
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] FirstBlock;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] SecondBlock;
	}
}
