/*
 * Log target that takes either the caller type, level, message and exception, or a ready log4net
 * LoggingEvent, and offers a level check.
 */
using System;
using log4net.Core;

namespace App.Codec
{
    internal interface ILogSink
    {
        void Report(Type callerType, LogLevel level, object message, Exception exception);
        void Report(LoggingEvent loggingEvent);
        bool IsEnabledFor(LogLevel level);
    }
}
