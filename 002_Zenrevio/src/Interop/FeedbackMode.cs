/*
 * Feedback modes stored as a single byte, with values 0, 1 and 2.
 */
namespace Interop
{
	internal enum FeedbackMode : byte
	{
		FEEDBACK_MODE_NONE,
		FEEDBACK_MODE_ANALOG,
		FEEDBACK_MODE_TACHOMETER
	}
}
