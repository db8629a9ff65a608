/*
 * Extends ILogAppender with one call that takes an array of log4net logging events.
 */
namespace FlightSimInterop
{
    internal interface IBatchAppender : ILogAppender
    {
        void AppendBatch(log4net.Core.LoggingEvent[] loggingEvents);
    }
}
