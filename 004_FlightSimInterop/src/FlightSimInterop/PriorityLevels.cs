/*
 * Integer priorities from 0 to 4; Maximum equals Highest, so both are 4.
 */
namespace FlightSimInterop
{
	internal static class PriorityLevels
	{
		public const int Lowest = 0;

		public const int Low = 1;

		public const int Normal = 2;

		public const int High = 3;

		public const int Highest = 4;

		public const int Maximum = 4;
	}
}
