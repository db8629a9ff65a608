/*
 * Gives Deny, Neutral or Accept for each log4net LoggingEvent; it is also an IOptionActivator.
 */
using log4net.Core;
namespace App.Codec
{
    interface ILogFilter
        : IOptionActivator
    {
        FilterDecision
        Decide(
            LoggingEvent loggingEvent
        );
    }
}
