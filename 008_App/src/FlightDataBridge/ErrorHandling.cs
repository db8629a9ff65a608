/*
 * Chooses whether a problem is ignored (0, the default) or treated as an error (1).
 */
namespace FlightDataBridge;

internal enum ErrorHandling
{
	Ignore = 0,
	Error = 1
}
