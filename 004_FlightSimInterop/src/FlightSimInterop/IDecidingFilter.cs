/*
 * Log filter contract that maps a log4net LoggingEvent to a Decision value.
 */
using log4net.Core;
namespace FlightSimInterop
{
	internal interface IDecidingFilter : IEventFilterBase
	{
		Decision Decide(LoggingEvent loggingEvent);
	}
}
