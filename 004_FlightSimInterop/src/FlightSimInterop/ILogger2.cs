/*
 * Logging contract with one method per severity, each taking a format message and arguments, plus
 * overloads that also carry an exception.
 */
using System;

namespace FlightSimInterop
{
    // Generic interface for logging.
    internal interface ILogger2
    {
        /// <summary>Log a message instance.</summary>
        /// <param name="message">message to be logged</param>
        /// <param name="args">format paramaters</param>
        void LogDebug(string message, params object[] args);
        /// <summary>
        /// Exception overloads exist only for Debug, Warning and Error; Trace and Information take
        /// a message alone.
        /// </summary>
        void LogDebug(Exception exception, string message, params object[] args);
        void LogTrace(string message, params object[] args);
        void LogInformation(string message, params object[] args);
        void LogWarning(string message, params object[] args);
        void LogWarning(Exception exception, string message, params object[] args);
        void LogError(string message, params object[] args);
        void LogError(Exception exception, string message, params object[] args);
        /// <summary>
        /// These forms take a LogCategory argument instead of a fixed named method, with or without
        /// an exception.
        /// </summary>
        void Log(LogCategory category, string message, params object[] args);
        void Log(LogCategory category, Exception exception, string message, params object[] args);
    }
}
