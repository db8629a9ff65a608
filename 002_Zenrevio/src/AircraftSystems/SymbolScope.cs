/*
 * Logger-repository contract over log4net types: look up or list loggers, configure and shut down,
 * dispatch a LoggingEvent, and list appenders.
 */
namespace AircraftSystems
{
    using log4net.Core;

    internal interface SymbolScope
    {
        /// <summary>
        /// Exists returns the RepositoryLogger itself rather than a bool.
        /// </summary>
        RepositoryLogger Exists(string name);
        RepositoryLogger[] GetCurrentLoggers();
        RepositoryLogger GetLogger(string name);
        void Configure();
        void Shutdown();
        void Log(LoggingEvent logEvent);
        RepositoryAppender[] GetAppenders();
    }
}
