/*
 * Stored in one byte; the NONE, ANALOG and TACHOMETER modes map to 0, 1 and 2.
 */
namespace FlightSimInterop
{
    internal enum FeedbackMode : byte
    {
        FEEDBACK_MODE_NONE,
        FEEDBACK_MODE_ANALOG,
        FEEDBACK_MODE_TACHOMETER
    }
}
