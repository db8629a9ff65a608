/*
 * Lists air traffic facility kinds; NONE is the zero default value.
 */
namespace Dispatch
{
	internal enum AtcFacilityType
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
}
