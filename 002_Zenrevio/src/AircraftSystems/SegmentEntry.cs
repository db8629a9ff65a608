/*
 * Uses the default sequential layout with natural alignment: Int1 sits at offset 4 and Byte5 at 8,
 * and three padding bytes place Int2 at 12.
 */
namespace AircraftSystems
{
	internal struct SegmentEntry
	{
		public byte Byte1;

		public byte Byte2;

		public byte Byte3;

		public byte Byte4;

		public int Int1;

		public byte Byte5;

		public int Int2;

		public int Int3;

		public byte Byte6;

		public byte Byte7;

		public byte Byte8;

		public byte Byte9;

		public byte Byte10;

		public byte Byte11;

		public byte Byte12;
	}
}
