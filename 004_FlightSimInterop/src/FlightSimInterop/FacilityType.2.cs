/*
 * Eleven values numbered 0 to 10; NONE is zero and the default.
 */
namespace FlightSimInterop;

internal enum FacilityType
{
	NONE,
	ATIS,
	CLEARANCEDELIVERY,
	GROUND,
	TOWER,
	CENTER,
	APPROACH,
	DEPARTURE,
	FSS,
	CTAF,
	ASOS
}
