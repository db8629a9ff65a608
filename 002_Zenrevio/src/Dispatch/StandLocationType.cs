/*
 * Stand location kinds numbered 0 to 2: none, parking or runway.
 */
namespace Dispatch
{
	internal enum StandLocationType
	{
		NONE,
		PARKING,
		RUNWAY
	}
}
