/*
 * Kind of ground position: NONE (the zero default), PARKING or RUNWAY.
 */
namespace Aviation.Simulation
{
	internal enum PositionKind
	{
		NONE,
		PARKING,
		RUNWAY
	}
}
