/*
 * Logging contract with one method per severity, each taking a message plus params arguments, and
 * overloads that also carry an exception.
 */
using System;

namespace AircraftSystems
{
    internal interface ILogWriter
    {
        void Error(string message, params object[] args);

        void Error(Exception exception, string message, params object[] args);

        void Debug(string message, params object[] args);

        void Info(string message, params object[] args);

        void Warn(string message, params object[] args);

        void Warn(Exception exception, string message, params object[] args);

        void Fatal(string message, params object[] args);

        void Fatal(Exception exception, string message, params object[] args);

        /// <summary>
        /// Unlike the severity methods, Log takes an explicit LogContext, with or without an
        /// exception.
        /// </summary>
        void Log(LogContext context, string message, params object[] args);

        void Log(LogContext context, Exception exception, string message, params object[] args);
    }
}
