/*
 * Command codes for a device, each a distinct power of two, so codes can be OR-ed into one mask;
 * because the enum has no Flags attribute, ToString on a combined value prints only the number.
 */
namespace AircraftSystems
{
	internal enum DeviceCommand
	{
		/// <summary>
		/// GetDeviceData is bit 0, and bits 1 through 4 have no code.
		/// </summary>
		GetDeviceData = 1,
		GetPinConfiguration = 32,
		SetPinConfiguration = 64,
		GetPeripheralConfiguration = 128,
		SetPeripheralConfiguration = 256,
		GetDigitalPinValues = 1024,
		SetDigitalPinValues = 2048,
		GetAnalogPinValues = 32768,
		GetEncoderValues = 65536,
		GetDigitalCounterValues = 131072,
		SetPWMOutputs = 262144,
		SetEncoderValues = 524288,
		GetMatrixKeyboardConfiguration = 1048576,
		SetMatrixKeyboardConfiguration = 2097152,
		GetMatrixKeyboardKeysStatus = 4194304,
		SetMatrixLEDconf = 8388608,
		SetMatrixLEDstat = 16777216,
		LCD = 33554432,
		poExtBusSet = 67108864
	}
}
