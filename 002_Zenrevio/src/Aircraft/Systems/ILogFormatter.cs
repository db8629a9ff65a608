/*
 * Formats a log4net LoggingEvent into the TextWriter it is given.
 */
using System.Runtime.CompilerServices;
using log4net.Core;

namespace Aircraft_Systems
{
    internal interface ILogFormatter
    {
        void Format(System.IO.TextWriter writer, LoggingEvent loggingEvent);
    }
}
