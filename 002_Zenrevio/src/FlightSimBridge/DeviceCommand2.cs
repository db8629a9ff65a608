/*
 * Command codes for a device protocol, grouped mostly as get/set pairs per feature; every member
 * is a distinct power of two from 0x1 up to 0x4000000, so no two codes share a bit.
 */
namespace FlightSimBridge;

internal enum DeviceCommand2
{
  GetDeviceData = 0x00000001,
  GetPinConfiguration = 0x00000020,
  SetPinConfiguration = 0x00000040,

  GetPeripheralConfiguration = 0x00000080,
  SetPeripheralConfiguration = 0x00000100,

  GetDigitalPinValues = 0x00000400,
  SetDigitalPinValues = 0x00000800,

  GetAnalogPinValues = 0x00008000,

  GetEncoderValues = 0x00010000,

  GetDigitalCounterValues = 0x00020000,

  SetPWMOutputs = 0x00040000,

  SetEncoderValues = 0x00080000,

  GetMatrixKeyboardConfiguration = 0x00100000,
  SetMatrixKeyboardConfiguration = 0x00200000,

  GetMatrixKeyboardKeysStatus = 0x00400000,

  SetMatrixLEDconf = 0x00800000,
  SetMatrixLEDstat = 0x01000000,

  LCD = 0x02000000,

  poExtBusSet = 0x04000000,
}
