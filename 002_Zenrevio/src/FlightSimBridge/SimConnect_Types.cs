/*
 * Declares a delegate that builds a logger base from a log sink.
 */
namespace FlightSimBridge {
    internal delegate ILoggerBase LogSinkFactory(ILogSink logger);
}
