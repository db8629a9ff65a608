/*
 * Writes a given DateTime to a text writer as a timestamp.
 */
namespace AircraftSystems {
    internal interface ILogTimestampWriter {
        void WriteTimestamp(System.DateTime dateTime, System.IO.TextWriter writer);
    }
}
