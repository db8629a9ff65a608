/*
 * Read-only display name, enabled state and description for one simulator entry.
 */
namespace FlightDataBridge {
    internal interface ISimInfo {
        string DisplayName { get; }
        bool IsEnabled { get; }
        string Description { get; }
    }
}
