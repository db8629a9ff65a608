/*
 * Callback contract notified when an ICommandSink is added or removed.
 */
namespace FlightSimInterop
{
    internal interface IRecordListener
    {
        void OnAdded(ICommandSink p0);

        void OnRemoved(ICommandSink p0);
    }
}
