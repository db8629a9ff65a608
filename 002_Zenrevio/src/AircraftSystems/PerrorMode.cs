/*
 * A byte-sized mode: advanced update is 0, basic update is 1, period is 2.
 */
namespace AircraftSystems
{
	internal enum PerrorMode : byte
	{
		PERROR_ADVANCED_UPDATE,
		PERROR_BASIC_UPDATE,
		PERROR_PERIOD
	}
}
