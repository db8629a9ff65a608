/*
 * Green 1 through None 4; a zero-initialised value matches no member.
 */
namespace AircraftSystems
{
	internal enum SignalState
	{
		Green = 1,
		Amber,
		Red,
		None
	}
}
