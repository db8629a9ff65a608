/*
 * Auto and Pipe both have the value 1, so IPv4 follows at 2, and IPv6 is set to 23.
 */
namespace FlightSimInterop;

internal enum ListenerProtocol
{
	Auto = 1,
	Pipe = 1,
	IPv4,
	IPv6 = 23
}
