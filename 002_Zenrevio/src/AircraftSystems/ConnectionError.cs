/*
 * Connection failure reasons, with Unknown as the default value 0.
 */
namespace AircraftSystems
{
	internal enum ConnectionError
	{
		Unknown,
		Timeout,
		VersionMismatch
	}
}
