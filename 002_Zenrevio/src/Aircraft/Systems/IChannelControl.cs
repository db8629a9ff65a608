/*
 * Minimal contract to ask whether a channel is open and to reset it.
 */
namespace Aircraft_Systems
{
    internal interface IChannelControl
    {
        bool IsOpen();

        void Reset();
    }
}
