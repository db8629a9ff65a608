/*
 * Flight stages in declared order, from PreFlight (0) to Done (7).
 */
namespace Aviation.Simulation
{
	internal enum FlightPhase
	{
		PreFlight,
		Takeoff,
		Climb,
		Cruise,
		Descent,
		Approach,
		GA,
		Done
	}
}
