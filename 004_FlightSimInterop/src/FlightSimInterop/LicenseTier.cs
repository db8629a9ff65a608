/*
 * Four tiers; ACADEMIC is zero and the default, UNKNOWN is last at 3.
 */
namespace FlightSimInterop;

internal enum LicenseTier
{
	ACADEMIC,
	PROFESSIONAL,
	PROFESSIONAL_PLUS,
	UNKNOWN
}
