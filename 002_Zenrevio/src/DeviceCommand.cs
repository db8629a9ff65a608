/// <summary>
/// Device command codes, each a distinct power of two: 1, 256, 1024, 2^20 and 2^30.
/// </summary>
internal enum DeviceCommand

{
    GetDeviceConfiguration = 1,

    GetDeviceInputStatus = 1024,

    SetDeviceOutputStatus = 1048576,

    SetLEDPWMduty = 1073741824,

    ReadLightSensor = 256
}
