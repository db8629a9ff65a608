/*
 * Contract for a device that is initialized per phase with an autopilot proxy, configured with
 * port settings, then connected, enabled and queried.
 */
namespace App.Sequences
{
    internal interface DeviceBase
    {
        void Initialize(DevicePhase phase, AutopilotProxy autopilot);
        void Configure(PortConfig config);
        void Flush();
        void Refresh();
        bool TryConnect();
        void SetEnabled(bool enabled);
        bool? QueryState(bool force);
    }
}
