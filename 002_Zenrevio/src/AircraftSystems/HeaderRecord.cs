/*
 * Packed 8-byte native header: two bytes, two ushorts, then two bytes, with no padding between
 * fields.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct HeaderRecord
	{
		public byte Command;

		public byte Address;

		public ushort Length;

		public ushort Checksum;

		public byte Sequence;

		public byte Terminator;
	}
}
