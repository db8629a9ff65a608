/*
 * Writes one log4net LoggingEvent as text to a TextWriter.
 */
using log4net.Core;
using System.IO;

namespace FlightSimBridge
{
    interface ILogLineFormatter
    {
        void Format(TextWriter writer, LoggingEvent loggingEvent);
    }
}
