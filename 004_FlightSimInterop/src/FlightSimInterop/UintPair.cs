/*
 * Two unsigned 32-bit values, Low then High, packed into eight bytes.
 */
using System;
using System.Runtime.InteropServices;
namespace FlightSimInterop
{
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct UintPair
	{
		public UInt32 Low;
		public UInt32 High;
	}
}
