/*
 * Log writer that also accepts a batch of log4net events at once.
 */
namespace AircraftSystems {
    internal interface IEventAppender : ILogEventWriter {
        void AppendEvents(log4net.Core.LoggingEvent[] loggingEvents);
    }
}
