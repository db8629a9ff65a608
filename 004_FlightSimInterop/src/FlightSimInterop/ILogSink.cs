/*
 * Logging target that takes either a caller type, level, message and exception, or a prebuilt
 * log4net LoggingEvent.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    using System;
    using log4net.Core;

    internal interface ILogSink
    {
        void Log(Type callerType, LogLevel level, object message, Exception exception);

        void Log(LoggingEvent loggingEvent);
        /// <summary>
        /// Lets a caller test a level before it builds a message.
        /// </summary>
        bool IsEnabledFor(LogLevel level);
    }
}
