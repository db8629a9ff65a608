/*
 * Device command codes stored as int. Each value has exactly one bit set, at bits 0, 10, 20, 30
 * and 8.
 */
namespace FlightSimBridge;

internal enum DeviceCommand : int
{
	GetDeviceConfiguration = 1,
	GetDeviceInputStatus = 1024,
	SetDeviceOutputStatus = 0x100000,
	SetLEDPWMduty = 0x40000000,
	ReadLightSensor = 0x100
}
