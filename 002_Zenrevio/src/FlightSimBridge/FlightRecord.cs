/*
 * Seven byte fields and an int; under default sequential layout the int is aligned to offset 8.
 */
namespace FlightSimBridge
{
	internal struct FlightRecord
	{
		public byte Byte0;

		public byte Byte1;

		public byte Byte2;

		public byte Byte3;

		public byte Byte4;

		public byte Byte5;

		public byte Byte6;

		public int Value;
	}
}
