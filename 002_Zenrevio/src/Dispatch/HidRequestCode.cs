/*
 * Request codes, each a distinct power of two, from 1 up to 2^30.
 */
namespace Dispatch
{
	internal enum HidRequestCode
	{
		GetDeviceConfiguration = 1,
		GetDeviceInputStatus = 1024,
		SetDeviceOutputStatus = 1048576,
		SetLEDPWMduty = 1073741824,
		ReadLightSensor = 256
	}
}
