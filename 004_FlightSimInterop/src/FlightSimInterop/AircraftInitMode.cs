/*
 * Two aircraft initialization modes: INIT_PARKED is 0 and the default, INIT_ENROUTE is 1.
 */
namespace FlightSimInterop
{
	internal enum AircraftInitMode
	{
		INIT_PARKED,
		INIT_ENROUTE
	}
}
