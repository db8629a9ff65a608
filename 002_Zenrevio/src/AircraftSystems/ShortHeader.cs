/*
 * Four consecutive bytes packed without padding, four bytes when marshaled.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct ShortHeader
	{
		public byte Byte1;

		public byte Byte2;

		public byte Byte3;

		public byte Byte4;
	}
}
