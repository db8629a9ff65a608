/*
 * Header of two bytes, two ushort lengths and two bytes, eight bytes in total.
 */
namespace FlightSimBridge {
	internal struct PacketHeader {
		public byte HeaderByteA;
		public byte HeaderByteB;
		public ushort HeaderLengthA;
		public ushort HeaderLengthB;
		public byte HeaderByteC;
		public byte HeaderByteD;
	}
}
