/*
 * Filter contract that reports whether a given log4net event is accepted.
 */
using log4net.Core;

namespace Dispatch
{
	internal interface ILoggingAppender
	{
		bool IsAccepted(LoggingEvent loggingEvent);
	}
}
