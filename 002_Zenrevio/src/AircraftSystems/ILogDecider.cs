/*
 * Extends IActivatable with Decide, which maps a log4net LoggingEvent to a
 * _53gdU9e4NhA1iUiT3RGPp1CPlag result.
 */
namespace AircraftSystems
{
    internal interface ILogDecider : IActivatable
    {
        _53gdU9e4NhA1iUiT3RGPp1CPlag Decide(log4net.Core.LoggingEvent loggingEvent);
    }
}
