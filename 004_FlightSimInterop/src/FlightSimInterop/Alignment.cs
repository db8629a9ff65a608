/*
 * Seven values numbered from zero, so NONE is the default value.
 */
namespace FlightSimInterop;

internal enum Alignment
{
	NONE,
	LEFT,
	RIGHT,
	CENTER,
	WATER,
	A,
	B
}
