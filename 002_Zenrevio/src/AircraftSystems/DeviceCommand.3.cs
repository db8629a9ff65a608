/*
 * Lists device command codes, each a distinct single bit, so no two codes share a bit.
 */
namespace AircraftSystems
{
    enum DeviceCommand
    {
        GetDeviceConfiguration = 0x1,
        GetDeviceInputStatus = 0x400,
        SetDeviceOutputStatus = 0x100000,
        SetLEDPWMduty = 0x40000000,
        ReadLightSensor = 0x100
    }
}
