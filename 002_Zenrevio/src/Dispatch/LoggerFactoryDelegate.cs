/*
 * Factory delegate that produces a LogWriter from a LogSink.
 */
namespace Dispatch
{
    internal delegate LogWriter LoggerFactoryDelegate(LogSink logger);
}
