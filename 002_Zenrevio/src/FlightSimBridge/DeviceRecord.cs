/*
 * Packed 1-byte record of seven uint words followed by two long values, 28 + 16 = 44 bytes when
 * marshalled.
 */
using System.Runtime.InteropServices;

namespace FlightSimBridge
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct DeviceRecord
	{
		public uint Word0;

		public uint Word1;

		public uint Word2;

		public uint Word3;

		public uint Word4;

		public uint Word5;

		public uint Word6;

		public long Quad0;

		public long Quad1;
	}
}
