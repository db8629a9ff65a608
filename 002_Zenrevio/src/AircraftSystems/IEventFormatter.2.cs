/*
 * Writes one log4net LoggingEvent as text to a supplied TextWriter.
 */
using System.IO;
using log4net.Core;

namespace AircraftSystems
{
	internal interface IEventFormatter
	{
		void Format(TextWriter writer, LoggingEvent loggingEvent);
	}
}
