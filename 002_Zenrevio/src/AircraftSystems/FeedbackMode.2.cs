/*
 * A byte-sized feedback mode: none is 0, analog is 1, tachometer is 2.
 */
namespace AircraftSystems
{
	internal enum FeedbackMode : byte
	{
		FEEDBACK_MODE_NONE,
		FEEDBACK_MODE_ANALOG,
		FEEDBACK_MODE_TACHOMETER
	}
}
