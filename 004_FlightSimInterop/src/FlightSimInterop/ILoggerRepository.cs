/*
 * Logger repository contract that finds and lists loggers, lists appenders, accepts a log4net
 * LoggingEvent, and resets or shuts down.
 */
namespace FlightSimInterop
{
    internal interface ILoggerRepository
    {
        ILogSink2 Exists(string name);

        ILogSink2[] GetCurrentLoggers();

        ILogSink2 GetLogger(string name);

        void Shutdown();

        void ResetConfiguration();

        void Log(log4net.Core.LoggingEvent logEvent);

        _h5qkXX7Pos0a1XII93J6aUUERtR[] GetAppenders();
    }
}
