/*
 * Zone kinds; the default value 0 is NONE, followed by PARKING and RUNWAY.
 */
namespace AircraftSystems
{
	internal enum ZoneKind
	{
		NONE,
		PARKING,
		RUNWAY
	}
}
