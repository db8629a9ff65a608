/*
 * Packed without padding: eight bytes for Word1 to Word4, six for the shorts and two single bytes,
 * so Word5 lands at offset 16, for 22 bytes in all.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct ProfileData
	{
		public ushort Word1;

		public ushort Word2;

		public ushort Word3;

		public ushort Word4;

		public short Short1;

		public short Short2;

		public short Short3;

		public byte Byte1;

		public byte Byte2;

		public ushort Word5;

		public ushort Word6;

		public ushort Word7;
	}
}
