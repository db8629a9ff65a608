/*
 * Public enum choosing None, DateTime or DateTimeOffset; None is zero.
 */
namespace FlightSimBridge
{
    public enum DateParseHandling
	{
        None,
        DateTime,
        DateTimeOffset
    }
}
