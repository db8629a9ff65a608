/*
 * Extends IOptionActivator with a Decide call that returns an AcceptanceDecision for each log4net
 * event.
 */
using log4net.Core;

namespace Dispatch
{
    internal interface ILogEventFilter : IOptionActivator
    {
        AcceptanceDecision Decide(LoggingEvent loggingEvent);
    }
}
