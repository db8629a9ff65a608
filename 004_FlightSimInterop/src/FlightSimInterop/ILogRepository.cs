/*
 * Logger registry contract: find loggers by name through Exists or GetLogger, list current loggers
 * and appenders, log a log4net event, flush, and shut down.
 */
namespace FlightSimInterop
{
    internal interface ILogRepository
    {
        ILogSink Exists(string name);

        ILogSink[] GetCurrentLoggers();

        ILogSink GetLogger(string name);

        void Shutdown();

        void Flush();

        void Log(log4net.Core.LoggingEvent logEvent);

        ILogAppender[] GetAppenders();
    }
}
