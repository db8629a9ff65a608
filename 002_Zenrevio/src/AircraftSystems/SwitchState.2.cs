/*
 * Two-state switch where OFF is 0, the default, and ON is 1.
 */
namespace AircraftSystems
{
	internal enum SwitchState
	{
		OFF,
		ON
	}
}
