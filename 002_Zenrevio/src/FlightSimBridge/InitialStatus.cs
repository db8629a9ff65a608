/*
 * Two initial states: INIT_PARKED is 0 and INIT_ENROUTE is 1.
 */
namespace FlightSimBridge
{
	internal enum InitialStatus
	{
		INIT_PARKED,
		INIT_ENROUTE
	}
}
