/*
 * Log sink contract that adds writing a whole array of log4net events.
 */
using log4net.Core;

namespace FlightSimBridge
{
	internal interface IBatchLogSink : ILogEventSink
	{
		void WriteBatch(LoggingEvent[] events);
	}
}
