/*
 * Six categories valued 0 to 5; USER is zero and the default.
 */
namespace AircraftSystems
{
	internal enum VehicleCategory
	{
		USER,
		ALL,
		AIRCRAFT,
		HELICOPTER,
		BOAT,
		GROUND
	}
}
