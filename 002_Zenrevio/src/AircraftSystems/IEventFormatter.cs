/*
 * Formats a single log4net event onto a supplied text writer.
 */
namespace AircraftSystems {
    internal interface IEventFormatter {
        void Format(System.IO.TextWriter writer, log4net.Core.LoggingEvent loggingEvent);
    }
}
