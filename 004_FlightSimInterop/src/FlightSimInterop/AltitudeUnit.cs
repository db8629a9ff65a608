/*
 * Selects meters or feet for altitudes; METERS is the zero default.
 */
namespace FlightSimInterop;

internal enum AltitudeUnit
{
	METERS,
	FEET
}
