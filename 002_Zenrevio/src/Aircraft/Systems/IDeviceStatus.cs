/*
 * Minimal device contract with a connection check and a string identifier.
 */
namespace Aircraft_Systems
{
    public interface IDeviceStatus
    {
        bool IsConnected();
        string GetIdentifier();
    }
}
