/*
 * Formats a log record, with caller-supplied state, onto a text writer.
 */
namespace AircraftSystems {
    internal interface IRecordFormatter {
        void FormatRecord(LogRecord record, object state, System.IO.TextWriter writer);
    }
}
