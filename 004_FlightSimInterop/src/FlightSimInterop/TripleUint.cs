/*
 * Three unsigned 32-bit values packed back to back into twelve bytes with no padding.
 */
using System;
using System.Runtime.InteropServices;
namespace FlightSimInterop
{
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct TripleUint
	{
		public UInt32 First;
		public UInt32 Second;
		public UInt32 Third;
	}
}
