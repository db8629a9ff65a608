/*
 * Struct of two int fields followed by four short fields.
 */
namespace FlightSimBridge
{
	internal struct Sample
	{
		public int Timestamp;

		public int Duration;

		public short Channel;

		public short Bits;

		public short Rate;

		public short Gain;
	}
}
