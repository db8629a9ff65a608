/*
 * Read-only device description: a name, an id and an enabled flag, each exposed only through a
 * getter.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    internal interface IDeviceInfo
    {
        string DeviceName
        {
            get;
        }

        bool IsEnabled
        {
            get;
        }

        string DeviceId
        {
            get;
        }

    }
}
