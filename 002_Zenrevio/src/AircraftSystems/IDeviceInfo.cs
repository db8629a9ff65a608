namespace AircraftSystems
{
	/// <summary>
	/// Reports whether a device is available and the name to display for it.
	/// </summary>
	public interface IDeviceInfo
	{
		bool IsAvailable();

		string GetDisplayName();
	}
}
