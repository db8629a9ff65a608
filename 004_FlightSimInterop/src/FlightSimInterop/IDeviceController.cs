/*
 * Contract for connecting, starting and stopping a device, exposing its running state and a retry
 * limit.
 */
namespace FlightSimInterop
{
    internal interface IDeviceController
    {
        bool IsRunning {
            get;
        }

        int RetryLimit {
            get;
        }

        void Stop(bool force = false);

        void Connect(ConnectionOptions options, string target, bool reconnect = false);
        void Start();
    }
}
