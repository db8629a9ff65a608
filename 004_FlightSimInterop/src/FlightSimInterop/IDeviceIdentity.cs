/*
 * Read-only identity of a device: identifier, display name and enabled flag.
 */
namespace FlightSimInterop
{
	internal interface IDeviceIdentity
	{
		string Identifier { get; }

		bool IsEnabled { get; }

		string DisplayName { get; }
	}
}
