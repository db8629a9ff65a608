/*
 * Extends LogWriter with five severity levels: Debug, Info, Warn, Error and Fatal. Each level
 * offers the same seven overload shapes: a message object, a message with an exception, a params
 * format string, fixed one-, two- and three-argument format strings, and a format string with an
 * IFormatProvider.
 */
using System;

namespace Dispatch
{
    internal interface ILogger2 : LogWriter
    {
        void Debug(object message);
        void Debug(object message, Exception exception);
        void Debug(string format, params object[] args);
        /// <summary>
        /// With exactly one, two or three arguments, C# picks these fixed-arity forms over the
        /// params form, so those calls allocate no argument array.
        /// </summary>
        void Debug(string format, object arg0);
        void Debug(string format, object arg0, object arg1);
        void Debug(string format, object arg0, object arg1, object arg2);
        /// <summary>
        /// Of all the overloads, only this shape lets the caller choose the culture used to format
        /// the arguments.
        /// </summary>
        void Debug(IFormatProvider provider, string format, params object[] args);

        void Info(object message);
        void Info(object message, Exception exception);
        void Info(string format, params object[] args);
        void Info(string format, object arg0);
        void Info(string format, object arg0, object arg1);
        void Info(string format, object arg0, object arg1, object arg2);
        void Info(IFormatProvider provider, string format, params object[] args);

        void Warn(object message);
        void Warn(object message, Exception exception);
        void Warn(string format, params object[] args);
        void Warn(string format, object arg0);
        void Warn(string format, object arg0, object arg1);
        void Warn(string format, object arg0, object arg1, object arg2);
        void Warn(IFormatProvider provider, string format, params object[] args);

        void Error(object message);
        void Error(object message, Exception exception);
        void Error(string format, params object[] args);
        void Error(string format, object arg0);
        void Error(string format, object arg0, object arg1);
        void Error(string format, object arg0, object arg1, object arg2);
        void Error(IFormatProvider provider, string format, params object[] args);

        /// <summary>
        /// All five levels repeat the same seven signatures. A new overload shape has to be added
        /// to every group to keep them matching.
        /// </summary>
        void Fatal(object message);
        void Fatal(object message, Exception exception);
        void Fatal(string format, params object[] args);
        void Fatal(string format, object arg0);
        void Fatal(string format, object arg0, object arg1);
        void Fatal(string format, object arg0, object arg1, object arg2);
        void Fatal(IFormatProvider provider, string format, params object[] args);
    }
}
