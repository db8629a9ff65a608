/*
 * Leveled logging contract extending ILogCore with five severity levels, Verbose through Error.
 * Each level offers the same seven overloads: a message, a message with an exception, and five
 * format variants, so callers can switch levels without changing the shape of their arguments.
 */
using System;

namespace FlightSimInterop {
  internal interface ILeveledLogger : ILogCore {
    /// <summary>
    /// The message is an object, so non-string values can be passed directly.
    /// </summary>
    void Verbose(object message);
    /// <summary>
    /// Pairs the message with an exception to be logged alongside it.
    /// </summary>
    void Verbose(object message, Exception exception);
    /// <summary>
    /// The args fill the numbered placeholders of the format string.
    /// </summary>
    void VerboseFormat(string format, params object[] args);
    /// <summary>
    /// Fixed one- to three-argument overloads let common calls skip building a params array.
    /// </summary>
    void VerboseFormat(string format, object arg0);
    void VerboseFormat(string format, object arg0, object arg1);
    void VerboseFormat(string format, object arg0, object arg1, object arg2);
    /// <summary>
    /// The provider controls culture-specific formatting of numbers and dates in the arguments.
    /// </summary>
    void VerboseFormat(IFormatProvider provider, string format, params object[] args);
    void Debug(object message);
    void Debug(object message, Exception exception);
    void DebugFormat(string format, params object[] args);
    void DebugFormat(string format, object arg0);
    void DebugFormat(string format, object arg0, object arg1);
    void DebugFormat(string format, object arg0, object arg1, object arg2);
    void DebugFormat(IFormatProvider provider, string format, params object[] args);
    void Information(object message);
    void Information(object message, Exception exception);
    void InformationFormat(string format, params object[] args);
    void InformationFormat(string format, object arg0);
    void InformationFormat(string format, object arg0, object arg1);
    void InformationFormat(string format, object arg0, object arg1, object arg2);
    void InformationFormat(IFormatProvider provider, string format, params object[] args);
    void Warning(object message);
    void Warning(object message, Exception exception);
    void WarningFormat(string format, params object[] args);
    void WarningFormat(string format, object arg0);
    void WarningFormat(string format, object arg0, object arg1);
    void WarningFormat(string format, object arg0, object arg1, object arg2);
    void WarningFormat(IFormatProvider provider, string format, params object[] args);
    void Error(object message);
    void Error(object message, Exception exception);
    void ErrorFormat(string format, params object[] args);
    void ErrorFormat(string format, object arg0);
    void ErrorFormat(string format, object arg0, object arg1);
    void ErrorFormat(string format, object arg0, object arg1, object arg2);
    void ErrorFormat(IFormatProvider provider, string format, params object[] args);
  }
}
