/*
 * Default alignment places Counter at offset 8, giving 12 bytes rather than 11.
 */
namespace AircraftSystems
{
	internal struct PacketHeader
	{
		public byte Byte1;

		public byte Byte2;

		public byte Byte3;

		public byte Byte4;

		public byte Byte5;

		public byte Byte6;

		public byte Byte7;

		public int Counter;
	}
}
