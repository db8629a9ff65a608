/*
 * License tiers numbered 0 to 3; UNKNOWN is last, and the default 0 is ACADEMIC.
 */
namespace AircraftSystems
{
	internal enum LicenseTier
	{
		ACADEMIC,
		PROFESSIONAL,
		PROFESSIONAL_PLUS,
		UNKNOWN
	}
}
