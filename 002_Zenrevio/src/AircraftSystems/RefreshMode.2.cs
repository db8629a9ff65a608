/*
 * Five refresh modes; the default value 0 is NEVER, and SECOND is 4.
 */
namespace AircraftSystems
{
	internal enum RefreshMode
	{
		NEVER,
		ONCE,
		VISUAL_FRAME,
		ON_SET,
		SECOND
	}
}
