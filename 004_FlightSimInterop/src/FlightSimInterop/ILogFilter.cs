/*
 * Log filter that judges each LoggingEvent and returns Deny as -1, Neutral as 0 or Accept as 1.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    using log4net.Core;

    internal interface ILogFilter : IEventSink
    {
        FilterDecision Decide(LoggingEvent loggingEvent);
    }
}
