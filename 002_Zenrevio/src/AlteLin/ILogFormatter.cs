/*
 * Writes one log4net LoggingEvent as text to the given TextWriter.
 */
using System.IO;
using log4net.Core;

namespace AlteLin
{
    interface ILogFormatter
    {
        void Format(TextWriter writer, LoggingEvent loggingEvent);
    }
}
