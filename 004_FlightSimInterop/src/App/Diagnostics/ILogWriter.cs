using System;
using log4net.Core;
namespace App.Diagnostics
{
    /// <summary>
    /// Routes log output through a level-based check, so callers can test IsEnabledFor before
    /// building costly messages.
    /// </summary>
    internal interface ILogWriter
    {
        void Log(Type sourceType, LogLevel level, object message, Exception exception);
        void Log(LoggingEvent loggingEvent);
        bool IsEnabledFor(LogLevel level);
    }
    public enum ConstructorHandling
    {
        /// <summary>
        /// Default is 0, so an unset ConstructorHandling value means Default.
        /// </summary>
        Default,
        AllowNonPublicDefaultConstructor,
    }
    /// <summary>
    /// Supplies the current tick count as a long.
    /// </summary>
    internal interface ITickSource
    {
        long GetTicks();
    }
}
