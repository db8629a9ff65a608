/*
 * Feedback source choices stored in one byte, numbered 0 to 2.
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
