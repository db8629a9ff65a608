using System;

namespace AircraftSystems
{
    /// <summary>
    /// Offers both a prebuilt log4net event and a level-based call; IsEnabledFor lets callers skip
    /// building messages.
    /// </summary>
    internal interface ILogWriter2
    {
        void Log(Type sourceType, LogRecord level, object message, Exception exception);

        void Log(log4net.Core.LoggingEvent loggingEvent);

        bool IsEnabledFor(LogRecord level);
    }
}
