/*
 * Turns a log4net LoggingEvent into an object; the Converter attribute names
 * LoggingEventFormatter.
 */
using log4net.Core;

namespace FlightSimInterop;

[Converter(typeof(LoggingEventFormatter))]
internal interface ILoggingEventFormatter
{
	object Format(LoggingEvent p0);
}
