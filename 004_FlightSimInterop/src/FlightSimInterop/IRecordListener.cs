/*
 * Listener notified with a RecordChange when a record is added or removed.
 */
namespace FlightSimInterop
{
    internal interface IRecordListener
    {
        void OnRecordAdded(RecordChange change);
        void OnRecordRemoved(RecordChange change);
    }
}
