/*
 * A repository of named ILogSink2 loggers and appenders, taking log4net logging events.
 */
namespace Interop
{
	internal interface ILoggerRepository
	{
		ILogSink2 Exists(string name);

		ILogSink2[] GetCurrentLoggers();

		ILogSink2 GetLogger(string name);

		void Shutdown();

		void Flush();

		/// <summary>
		/// Log accepts a log4net LoggingEvent directly instead of a message.
		/// </summary>
		void Log(log4net.Core.LoggingEvent logEvent);

		ILogAppender[] GetAppenders();
	}
}
