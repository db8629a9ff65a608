/*
 * Formats a log4net LoggingEvent into an object; UseConverter names LoggingLayoutConverter for
 * this interface.
 */
namespace AircraftSystems
{
    [UseConverter(typeof(LoggingLayoutConverter))]
    internal interface ILogLayout
    {
        object Format(log4net.Core.LoggingEvent p0);
    }
}
