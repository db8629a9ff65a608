/*
 * Command codes for an I/O device. Each code is a single bit, from 2^0 for GetDeviceData up to
 * 2^26 for poExtBusSet, with unused bits in between.
 */
namespace FlightSimInterop;

internal enum DeviceCommand
{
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
