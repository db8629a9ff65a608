/*
 * Public integer constants 0 through 4; ConstFour and ConstFourAlias both equal 4.
 */
namespace FlightSimBridge
{
	public static class ProtocolConstants
	{
		public const int ConstZero = 0;

		public const int ConstOne = 1;

		public const int ConstTwo = 2;

		public const int ConstThree = 3;

		public const int ConstFour = 4;

		public const int ConstFourAlias = 4;
	}
}
