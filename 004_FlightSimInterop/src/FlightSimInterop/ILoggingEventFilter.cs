/*
 * Yes-or-no filter over log4net LoggingEvent values, where true means the event is accepted.
 */
using log4net.Core;
namespace FlightSimInterop
{
	internal interface ILoggingEventFilter
	{
		bool Accepts(LoggingEvent loggingEvent);
	}
}
