/*
 * Disconnected is implicitly 0, Connecting is explicitly 1, and Connected follows as 2.
 */
namespace Dispatch
{
    internal enum ConnectionState
    {
        Disconnected,
        Connecting = 1,
        Connected
    }
}
