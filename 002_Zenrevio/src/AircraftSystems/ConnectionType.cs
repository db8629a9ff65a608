/*
 * Two connection kinds; USBDevice is zero and so the default value.
 */
namespace AircraftSystems
{
    internal enum ConnectionType
    {
        USBDevice,
        NetworkDevice
    }
}
