/*
 * Connected-state query and disconnect for a device session.
 */
namespace AircraftSystems
{
	public interface IDeviceSession
	{
		bool IsConnected();

		void Disconnect();
	}
}
