/*
 * Auto and Pipe share the value 1, so they compare equal, and IPv4 is 2.
 */
namespace AircraftSystems
{
	internal enum ConnectionKind
	{
		Auto = 1,
		Pipe = 1,
		IPv4,
		IPv6 = 23
	}
}
