/*
 * Chooses how drawing is clipped: not at all, by a rectangle or by a path.
 */
namespace FlightSimInterop;

internal enum ClipRegionType
{
	None,
	Rectangle,
	Path
}
