/*
 * Lets callers ask whether a connection is open and whether it is ready.
 */
namespace Dispatch
{
    public interface IConnectionState
    {
        bool IsOpen();

        bool IsReady();
    }
}
