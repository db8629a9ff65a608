/*
 * Decides for each log4net logging event whether it is accepted.
 */
namespace FlightSimBridge
{
    internal interface ILogEventFilter
    {
        bool Accepts(log4net.Core.LoggingEvent p0);
    }
}
