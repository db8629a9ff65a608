/*
 * Two-position switch in which OFF is pinned to zero, which makes ON equal to one.
 */
namespace AircraftSystems
{
	public enum SwitchState
	{
		OFF = 0,
		ON
	}
}
