/*
 * Turns a log4net LoggingEvent into an object; the attribute names LogEventFormatter as its
 * implementation.
 */
using log4net.Core;

namespace AircraftSystems
{
	[ImplementedBy(typeof(LogEventFormatter))]
	internal interface ILogEventFormatter
	{
		object FormatEvent(LoggingEvent loggingEvent);
	}
}
