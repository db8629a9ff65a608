/*
 * Logging contract over log4net that logs by caller type and level, forwards prebuilt events, and
 * checks whether levels are enabled.
 */
using System;
using log4net.Core;

namespace Aircraft_Systems
{
    interface ILogDispatcher
    {
        void Log(System.Type callerType, LogLevel level, object message, System.Exception exception);
        void Log(LoggingEvent loggingEvent);
        bool IsEnabled(LogLevel level);
    }
}
