/*
 * Connection outcomes; the default value 0 is Success, so an unset result reads as success.
 */
namespace AircraftSystems
{
	internal enum ConnectResult
	{
		Success,
		Failed,
		NotASerial
	}
}
