/*
 * Provides a logging API where every member except the constructor and Level fetches a delegate
 * from Module1.Invoke by a numeric key, casts it to a private handler type and calls it. Instance
 * methods pass this Logger along as the handler's first argument. How messages are formatted,
 * written to files or raised to LogMessage subscribers is decided inside those handlers. Each call
 * sits in a try with a bare rethrow, so a failed lookup, a wrong cast or a handler exception
 * reaches the caller with its stack trace intact.
 */
using System;
using System.Windows.Forms;

namespace AlteLin {
#region Classes
public class Logger {
    #region "Internals"

    /// <summary>
    /// _logMessage, _level and _current are static and so shared by every Logger, and _level is the
    /// only one of them read or written directly by this class's members.
    /// </summary>
    private static LogMessageDelegate _logMessage;
    private static LogLevelEnum _level;
    /// <summary>
    /// _maxFileSize starts at 1024 * 1024 = 1,048,576 and _maxFileCount at 5. Unlike the static
    /// fields, these belong to each instance, and no member of this class reads them directly.
    /// </summary>
    private int _maxFileSize = (1024 * 1024);
    private int _maxFileCount = 5;
    private string _name;
    private static Logger _current;

    #endregion
    /// <summary>
    /// Subscribers to LogMessage must match this signature, which takes the same node, message and
    /// alert arguments that AddNode takes.
    /// </summary>
    public delegate void LogMessageDelegate(TreeNode node, string message, bool alert);
    public enum LogLevelEnum {
        Normal=0,
        Verbose=1
    }
    /// <summary>
    /// The event has no backing field here. Both add and remove hand the subscriber to a handler,
    /// so what a null or duplicate subscription does is decided there.
    /// </summary>
    public static event LogMessageDelegate LogMessage {
        add { try { ((SubscribeHandler)Module1.Invoke.Invoke(16725)).Invoke(value); return; } catch { throw; } }
        remove { try { ((UnsubscribeHandler)Module1.Invoke.Invoke(16726)).Invoke(value); return; } catch { throw; } }
    }
    /// <summary>
    /// Level is a plain static get/set with no validation, and it starts as Normal (0), the default
    /// of the enum.
    /// </summary>
    public static LogLevelEnum Level {
        get => _level; set => _level = value;
    }
    /// <summary>
    /// Current creates nothing in this class; the instance comes wholly from the handler.
    /// </summary>
    public static Logger Current {
        get { try { return ((GetInstanceHandler)Module1.Invoke.Invoke(16727)).Invoke(); } catch { throw; } }
    }

    #region "Logging"

    public void Log(string source, Exception ex) {
        try { ((LogExceptionHandler)Module1.Invoke.Invoke(16728)).Invoke(this, source, ex); return; } catch { throw; } }
    /// <summary>
    /// This method always passes noInfo and sendFile explicitly, so the false defaults on
    /// LogDetailedHandler never take effect.
    /// </summary>
    public void Log(string source, string message, Exception ex, bool alert, bool noInfo = false, bool sendFile = false) {
        try { ((LogDetailedHandler)Module1.Invoke.Invoke(16729)).Invoke(this, source, message, ex, alert, noInfo, sendFile); return; } catch { throw; } }

    public void Log(string source, string message, bool alert) {
        try { ((LogStatusHandler)Module1.Invoke.Invoke(16730)).Invoke(this, source, message, alert); return; } catch { throw; } }

    /// <summary>
    /// The message comes before the source here, the opposite of Log(source, message, alert), so
    /// swapped string arguments still compile.
    /// </summary>
    public void Log(TreeNode node, string message, string source, bool alert, bool noInfo=false) {
        try { ((LogNodeHandler)Module1.Invoke.Invoke(16731)).Invoke(this, node, message, source, alert, noInfo); return; } catch { throw; } }

    /// <summary>
    /// Only stores the name and runs no handler, so constructing a Logger cannot fail on a lookup.
    /// </summary>
    public Logger(string name) {
        _name = name;
    }

    public void Log(String message) {
        try { ((LogTextHandler)Module1.Invoke.Invoke(16732)).Invoke(this, message); return; } catch { throw; } }
    /// <summary>
    /// Both Write overloads are static and pass no Logger instance to their handlers.
    /// </summary>
    public static void Write(String source, bool bSend, bool schedule, string sInclusive) {
        try { ((WriteFileHandler)Module1.Invoke.Invoke(16733)).Invoke(source, bSend, schedule, sInclusive); return; } catch { throw; } }
    /// <summary>
    /// This method forwards size as its own argument next to data, without comparing it to
    /// data.Length.
    /// </summary>
    public static void Write(String source, bool bSend, byte[] data, int size) {
        try { ((WriteBytesHandler)Module1.Invoke.Invoke(16734)).Invoke(source, bSend, data, size); return; } catch { throw; } }

    public void Log(string message, bool alert, bool schedule = false) {
        try { ((LogFlagHandler)Module1.Invoke.Invoke(16735)).Invoke(this, message, alert, schedule); return; } catch { throw; } }

    #endregion
    /// <summary>
    /// Forwards the UploadResult, a class with no members of its own, to its handler unchanged.
    /// </summary>
    private static void HandleUploadResult(UploadResult result) {
        try { ((ConfigureHandler)Module1.Invoke.Invoke(16736)).Invoke(result); return; } catch { throw; } }
    public static void AddNode(TreeNode node, string message, bool alert) {
        try { ((AddNodeHandler)Module1.Invoke.Invoke(16737)).Invoke(node, message, alert); return; } catch { throw; } }

    /// <summary>
    /// Each handler type repeats one member's parameters, with the Logger prepended as p0 for
    /// instance members. The optional false defaults repeat those of the public overloads.
    /// </summary>
    private delegate void SubscribeHandler(LogMessageDelegate p0);
    private delegate void UnsubscribeHandler(LogMessageDelegate p0);
    private delegate Logger GetInstanceHandler();
    private delegate void LogExceptionHandler(Logger p0, string p1, Exception p2);
    private delegate void LogDetailedHandler(Logger p0, string p1, string p2, Exception p3, bool p4, bool p5 = false, bool p6 = false);
    private delegate void LogStatusHandler(Logger p0, string p1, string p2, bool p3);
    private delegate void LogNodeHandler(Logger p0, TreeNode p1, string p2, string p3, bool p4, bool p5 = false);
    private delegate void LogTextHandler(Logger p0, string p1);
    private delegate void WriteFileHandler(string p0, bool p1, bool p2, string p3);
    private delegate void WriteBytesHandler(string p0, bool p1, byte[] p2, int p3);
    private delegate void LogFlagHandler(Logger p0, string p1, bool p2, bool p3 = false);
    private delegate void ConfigureHandler(UploadResult p0);
    private delegate void AddNodeHandler(TreeNode p0, string p1, bool p2);
}
#endregion

/// <summary>The outcome of a log upload, which the hidden HandleUploadResult takes.</summary>
public class UploadResult
{
}
}
