/*
 * Five rates valued 0 to 4, from NEVER up to SECOND.
 */
namespace AircraftSystems
{
	internal enum UpdateRate
	{
		NEVER,
		ONCE,
		VISUAL_FRAME,
		SIM_FRAME,
		SECOND
	}
}
