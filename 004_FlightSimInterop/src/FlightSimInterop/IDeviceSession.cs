/*
 * Declares a device session that resets, sends a state with a string value, flushes, and reports
 * its connection and channel count; force defaults to false.
 */
namespace FlightSimInterop
{
    internal interface IDeviceSession
    {
        void Reset();
        void Send(TrafficLightState state, string value, bool force = false);
        void Flush(bool force = false);

        bool IsConnected { get; }

        int ChannelCount { get; }
    }
}
