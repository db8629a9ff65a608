/*
 * Registers log event writers one at a time or several together.
 */
namespace AircraftSystems {
    internal interface IMessageSink {
        void AddWriter(ILogEventWriter writer);
        void AddWriter(params ILogEventWriter[] writers);
    }
}
