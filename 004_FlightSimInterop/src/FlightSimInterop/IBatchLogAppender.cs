/*
 * Extends ILogAppender with a method that takes a whole array of log4net LoggingEvent objects in
 * one call.
 */
using log4net.Core;

namespace FlightSimInterop
{
    internal interface IBatchLogAppender : ILogAppender
    {
        void AppendBatch(LoggingEvent[] events);
    }
}
