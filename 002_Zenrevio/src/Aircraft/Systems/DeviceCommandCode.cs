/*
 * Device command codes; each value is a distinct power of two: 2^0, 2^8, 2^10, 2^20 and 2^30.
 */
namespace Aircraft_Systems
{
    enum DeviceCommandCode
    {

        GetDeviceConfiguration = 1,

        GetDeviceInputStatus = 1024,

        SetDeviceOutputStatus = 1048576,

        SetLEDPWMduty = 1073741824,

        ReadLightSensor = 256,
    }
}
