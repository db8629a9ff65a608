/*
 * Channel contract with Receive, which takes a PluginType, and Close.
 */
namespace FlightSimBridge
{
    interface IMessageChannel
    {
        void Receive(PluginType plugin);

        void Close();
    }
}
