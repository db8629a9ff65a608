/*
 * Source of a single long timestamp. The unit is left to the implementer.
 */
namespace FlightSimBridge;

internal interface IElapsedTimeSource
{
	long GetTimestamp();
}
