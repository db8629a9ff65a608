/*
 * Interop struct holding one flag byte and an eight-byte inline payload.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop
{
	internal struct PayloadBlock
	{
		public byte Flags;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] Payload;
	}
}
