/*
 * Filter for log4net events, where Accept returns true to let an event through.
 */
using log4net.Core;

namespace AircraftSystems
{
	internal interface ILogFilter
	{
		bool Accept(LoggingEvent loggingEvent);
	}
}
