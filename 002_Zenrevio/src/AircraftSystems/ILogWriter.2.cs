/*
 * Write takes one log4net event at a time, and Flush is a separate call.
 */
using log4net.Core;

namespace AircraftSystems
{
	internal interface ILogWriter
	{																					void
	Flush();																			void
	Write(
			LoggingEvent loggingEvent);												}
}
