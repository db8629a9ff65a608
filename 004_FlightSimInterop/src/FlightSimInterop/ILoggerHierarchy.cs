/*
 * Looks up and lists loggers, routes log4net events, lists appenders, and resets or shuts down the
 * hierarchy.
 */
namespace FlightSimInterop;

internal interface ILoggerHierarchy
{
	ILogSink Exists(string name);

	ILogSink[] GetCurrentLoggers();

	ILogSink GetLogger(string name);

	void Shutdown();

	void ResetConfiguration();

	void Log(log4net.Core.LoggingEvent logEvent);

	ILogAppender[] GetAppenders();
}
