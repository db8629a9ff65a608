/*
 * Registers and unregisters IMessageHandler2 instances through paired Attach and Detach calls.
 */
namespace AircraftSystems
{
    public interface IEventSubscriber
    {
        void Attach(IMessageHandler2 p0);
        void Detach(IMessageHandler2 p0);
    }
}
