/*
 * Element that connects to a panel and client, disconnects, and manages its enabled state;
 * TryToggle returns a nullable bool.
 */
using AlteLin;
interface ISwitchable
{
    void Connect(AutopilotPanel panel, RemoteClient client);
    void Disconnect(ConnectionContext context);
    void Enable();
    void Disable();
    bool IsEnabled();
    void SetEnabled(bool enabled);
    bool? TryToggle(bool value);
}
