/*
 * A repository of named loggers and appenders: it looks up loggers by name, lists them, routes
 * events, resets configuration, and shuts down.
 */
using log4net.Core;

namespace AircraftSystems
{
	internal interface ILoggerRepository
	{
		ILogWriter2 Exists(string name);

		ILogWriter2[] GetCurrentLoggers();

		ILogWriter2 GetLogger(string name);

		void Shutdown();

		void ResetConfiguration();

		void Log(LoggingEvent logEvent);

		IAppender[] GetAppenders();
	}
}
