/*
 * Receives diagnostic reports, each made of a TraceLevel severity, a message and an exception.
 */
using System;
using System.Diagnostics;

namespace AircraftSystems
{
    public interface IDiagnosticSink
    {
        void Report(TraceLevel level, string message, Exception exception);
    }
}
