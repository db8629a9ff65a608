/*
 * Public enum of three conflict policies; Replace is the zero default.
 */
namespace FlightSimBridge
{
    public enum ConflictPolicy
	{
        Replace,
        Ignore,
        Error
    }
}
