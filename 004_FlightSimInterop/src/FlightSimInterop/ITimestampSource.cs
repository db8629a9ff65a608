/*
 * Contract returning a timestamp as a 64-bit long.
 */
namespace FlightSimInterop;

internal interface ITimestampSource
{
	long GetTimestamp();
}
