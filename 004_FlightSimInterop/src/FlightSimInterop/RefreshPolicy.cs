/*
 * Says how often a value is refreshed; NEVER is zero and so the default.
 */
namespace FlightSimInterop
{
	internal enum RefreshPolicy
	{
		NEVER,
		ONCE,
		VISUAL_FRAME,
		ON_SET,
		SECOND
	}
}
