/*
 * Seven kinds numbered 0 to 6; NONE is zero and the default.
 */
namespace FlightSimInterop;

internal enum NavaidType2
{
	NONE,
	AIRPORT,
	INTERSECTION,
	VOR,
	NDB,
	USER,
	ATC
}
