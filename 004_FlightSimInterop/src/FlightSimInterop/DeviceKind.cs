/*
 * Two device kinds, attached over USB or over a network; USBDevice is 0.
 */
namespace FlightSimInterop
{
    enum DeviceKind
    {
	USBDevice,
	NetworkDevice
    };
}
