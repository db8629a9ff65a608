/*
 * Startup presets, with ColdAndDark as the zero default, followed by Ready and then ApuStarted.
 */
namespace AircraftSystems
{
	public enum StartupState
	{
		ColdAndDark,
		Ready,
		ApuStarted,
	}
}
