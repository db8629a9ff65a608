/*
 * A single boolean query reporting connection status.
 */
namespace AircraftSystems
{
	public interface IConnectionCheck
	{
		bool IsConnected();
	}
}
