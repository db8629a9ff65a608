/*
 * An ILogAppender that can also take a batch of log4net events in one call.
 */
using log4net.Core;

namespace FlightSimInterop;

internal interface IAppenderSink : ILogAppender
{
	void AppendEvents(LoggingEvent[] p0);
}
