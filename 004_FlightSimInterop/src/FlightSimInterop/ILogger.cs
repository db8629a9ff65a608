/*
 * Logging contract extending ILogWriter with five severity levels: Error, Warning, Information,
 * Debug and Trace. Each level offers the same seven overload shapes, so an implementer must supply
 * 35 members besides ILogWriter's.
 */
namespace FlightSimInterop
{
    using System;

    internal interface ILogger : ILogWriter
    {
        /// <summary>
        /// Object overloads take any message, optionally with an exception recorded alongside it.
        /// </summary>
        void Error(object message);
        void Error(object message, Exception exception);
        /// <summary>
        /// The one-, two- and three-argument forms let calls with few arguments avoid allocating
        /// the params array.
        /// </summary>
        void Error(string format, params object[] args);
        void Error(string format, object arg0);
        void Error(string format, object arg0, object arg1);
        void Error(string format, object arg0, object arg1, object arg2);
        /// <summary>
        /// Takes an IFormatProvider so callers can choose the culture used for formatting.
        /// </summary>
        void Error(IFormatProvider provider, string format, params object[] args);
        void Trace(string format, params object[] args);
        void Trace(string format, object arg0);
        void Trace(string format, object arg0, object arg1);
        void Trace(string format, object arg0, object arg1, object arg2);
        void Trace(IFormatProvider provider, string format, params object[] args);
        void Warning(object message);
        void Warning(object message, Exception exception);
        void Warning(string format, params object[] args);
        void Warning(string format, object arg0);
        void Warning(string format, object arg0, object arg1);
        void Warning(string format, object arg0, object arg1, object arg2);
        void Warning(IFormatProvider provider, string format, params object[] args);
        /// <summary>
        /// Trace's object and exception overloads are declared here, apart from its format
        /// overloads; member order has no effect on implementers.
        /// </summary>
        void Trace(object message);
        void Trace(object message, Exception exception);
        void Debug(object message);
        void Debug(object message, Exception exception);
        void Debug(string format, params object[] args);
        void Debug(string format, object arg0);
        void Debug(string format, object arg0, object arg1);
        void Debug(string format, object arg0, object arg1, object arg2);
        void Debug(IFormatProvider provider, string format, params object[] args);
        void Information(object message);
        void Information(object message, Exception exception);
        void Information(string format, params object[] args);
        void Information(string format, object arg0);
        void Information(string format, object arg0, object arg1);
        void Information(string format, object arg0, object arg1, object arg2);
        void Information(IFormatProvider provider, string format, params object[] args);
    }
}
