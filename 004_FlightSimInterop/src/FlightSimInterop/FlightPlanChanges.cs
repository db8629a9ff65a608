/*
 * Each value is a separate bit from 1 to 0x200, so changes combine with bitwise OR.
 */
namespace FlightSimInterop;

internal enum FlightPlanChanges
{
	IFR = 1,
	CHANGED_ALT = 2,
	CHANGED_HDG = 4,
	LEFTTURN = 8,
	ATCLEAREDALT = 0x10,
	ASSIGNALTONMISSED = 0x20,
	INFLIGHTIFRREQUEST = 0x40,
	FIRSTAPPROACHASSIGNMENT = 0x80,
	DECLAREDPUBLISHEDMISSED = 0x100,
	ARRIVALDESCENT = 0x200
}
