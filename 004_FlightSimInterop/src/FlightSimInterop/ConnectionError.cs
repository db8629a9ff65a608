/*
 * Error categories; Unknown is zero, so an uninitialised value reads as Unknown.
 */
namespace FlightSimInterop;

internal enum ConnectionError
{
	Unknown,
	Timeout,
	ProtocolMismatch
}
