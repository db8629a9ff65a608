/*
 * Receives log4net LoggingEvent objects one at a time, with a separate Flush call.
 */
using log4net.Core;

namespace FlightSimBridge
{
	internal interface ILogEventSink
	{
		void Flush();

		void AppendEvent(LoggingEvent loggingEvent);
	}
}
