/*
 * Contract for log outputs that receive log4net logging events and can be flushed.
 */
namespace Aircraft_Systems
{
    internal interface ILogSink
    {
        void Flush();
        void Log(log4net.Core.LoggingEvent loggingEvent);
    }
}
