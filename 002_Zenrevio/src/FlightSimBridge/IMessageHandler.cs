/*
 * Public contract for objects that consume one InboundMessage per Handle call.
 */
namespace FlightSimBridge
{
    public interface IMessageHandler
    {
        void Handle(InboundMessage request);
    }
}
